using UnityEngine;

public class SkyBoxChange : MonoBehaviour {
	
	public Material shareMaterial;
	public float speed = 0.01f;
	
	private float x;
	
	// Use this for initialization
	void Start () {
		
		if(shareMaterial == null) {
			// Falls back to this renderer's shared material, so every user of it scrolls.
			shareMaterial = renderer.sharedMaterial;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Offset grows without bound; the texture wraps as it scrolls.
		x += Time.deltaTime*speed;
		shareMaterial.mainTextureOffset = new Vector2(x,0);
	}
}
