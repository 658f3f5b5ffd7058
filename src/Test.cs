/*
 * While enabled, queues idle then jc every 10 seconds. After 0.8 s it gives the rigidbody a small
 * upward velocity if the object is still active.
 */
using System.Collections;
using UnityEngine;

public class Test : MonoBehaviour {

	void OnEnable(){
		InvokeRepeating("Repeat",0,10);
	}

	void Repeat(){
		StartCoroutine(PlayAnimtion());
	}
	
	IEnumerator PlayAnimtion(){
		animation.PlayQueued("idle");
		animation.PlayQueued("jc");		

		yield return new WaitForSeconds(.8f);
		if(gameObject.active)
			rigidbody.AddForce(0.1f*Vector3.up,ForceMode.VelocityChange);
	}
	
	void OnDisable(){
		CancelInvoke("Repeat");
	}
}
