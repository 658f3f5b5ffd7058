/*
 * Switches every listed GameObject and its children off when the performance value is below 70 and
 * on otherwise. It applies the current value at Start and registers with Messenger only while
 * enabled.
 */
using UnityEngine;

public class PerformancceManger : EventState {

	public GameObject[] GameObjects;

	void OnEnable() {
		Messenger.AddListener(this);
	}
	
	void OnDisable() {
		Messenger.RemoveListener(this);
	}
	
	void Start () {
		ChangePerformanceValue(Performance.getPerformanceValue());
	}

	public override void ChangePerformanceValue(int iValue) {
		if(iValue < 70) {
			foreach(GameObject go in GameObjects) {
				go.SetActiveRecursively(false);
			}
		} else {
			foreach(GameObject go in GameObjects) {
				go.SetActiveRecursively(true);
			}
		}
	}
}
