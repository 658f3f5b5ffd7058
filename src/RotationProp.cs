using UnityEngine;

public class RotationProp : MonoBehaviour {

	void Start () {
		// Odd scene numbers are mirrored tracks, so props there are turned round.
		if(GameManager.currentScence%2==1) {
			GetAllObject(gameObject.transform);
		}
	}
	
	void GetAllObject(Transform trsform) {
		Transform[] childTransforms = trsform.GetComponentsInChildren<Transform>(); 
        for (int I=0; I<childTransforms.Length; I++) {
			// The parent is skipped; every nested child is turned by 180 degrees on its own axis.
			if(childTransforms[I]!=trsform) {
	            childTransforms[I].Rotate(Vector3.up*180);
			}
        }
	}
}
