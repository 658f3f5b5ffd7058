using UnityEngine;

/// <summary>
/// A pooled spray: shown where it is asked for, it turns itself off after its time and waits in
/// the pool for the next spray.
/// </summary>
public class DestoryMyself : MonoBehaviour {

	private float endTime;

	public void Initialize(Vector3 position,float minTime,float maxTime) {
		Initialize(position,minTime,maxTime,false);
	}

	/// <summary>
	/// Left side sprays are mirrored on x.
	/// </summary>
	public void Initialize(Vector3 position,float minTime,float maxTime,bool isLeft) {
		transform.position = position;
		Vector3 scale = transform.localScale;
		scale.x = isLeft ? -1 : 1;
		transform.localScale = scale;
		gameObject.active = true;
		endTime = Time.time + Random.Range(minTime,maxTime);
	}

	void Update() {
		if(Time.time >= endTime) {
			gameObject.active = false;
			enabled = false;
		}
	}
}
