/*
 * On odd-numbered scenes, turns every active descendant 180 degrees about its own up axis and
 * leaves this object itself unrotated.
 */
using UnityEngine;

public class RotationProp : MonoBehaviour {

	void Start () {
		if(GameManager.currentScence%2==1) {
			RotateChildren(gameObject.transform);
		}
	}
	
	void RotateChildren(Transform parent) {
		Transform[] childTransforms = parent.GetComponentsInChildren<Transform>(); 
        for (int I=0; I<childTransforms.Length; I++) {
			if(childTransforms[I]!=parent) {
	            childTransforms[I].Rotate(Vector3.up*180);
			}
        }
	}
}
