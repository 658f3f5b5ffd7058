/*
 * Plays the trains object's default animation whenever any collider enters this trigger.
 */
using UnityEngine;

public class TrainsControl : MonoBehaviour {

	public GameObject trains;
	void OnTriggerEnter(Collider other)
	{

		trains.animation.Play();
	}
}
