/*
 * Preallocates ten inactive DestoryMyself instances under this object and hands them out
 * round-robin for centre and side water effects. Init must run before WaterCenter or WaterSide.
 * Each call takes the next slot whether or not it is still in use, so the eleventh call reuses the
 * first instance.
 */
using UnityEngine;

public class ObjectPooling : MonoBehaviour {
	
	public GameObject ObjectPrefab;
	private int maximumInstanceCount=10;
	private DestoryMyself[] objectPooling;
	/// <summary>
	/// Off-screen parking position for pooled instances until Initialize places them.
	/// </summary>
	Vector3 stackPosition = new Vector3(-9999,-9999,-9999);
	private int current;
	private DestoryMyself tempDestory;
	
	void Start () {
	}
	
	public void Init() {
		objectPooling = new DestoryMyself[maximumInstanceCount];
		for(int i = 0; i < maximumInstanceCount; i++) {
			GameObject go = Instantiate(ObjectPrefab, stackPosition, Quaternion.identity) as GameObject;
			go.transform.parent=transform;
			go.active = false;
			objectPooling[i] = go.GetComponent<DestoryMyself>();
			objectPooling[i].enabled=false;
		}
	}
	
	public void WaterCenter(Vector3 position,Vector3 euler,float speed) {
		tempDestory = GetNextAvailiableInstance();
		if(tempDestory != null) {
			tempDestory.transform.eulerAngles = euler;
			tempDestory.Initialize(position,3.0f,5.0f);
		}
	}
	
	public void WaterSide(Vector3 position,Vector3 euler,float speed,bool isLeft) {
		tempDestory = GetNextAvailiableInstance();
		if(tempDestory != null) {
			tempDestory.transform.eulerAngles = euler;		
			tempDestory.Initialize(position,2.0f,4.0f,isLeft);
		}
	}
	
	DestoryMyself GetNextAvailiableInstance() {
		int temp = current;
		objectPooling[current].enabled=true;
		// Wraps the ring index, so after slot 9 the next call returns slot 0.
		if(++current >= maximumInstanceCount) {
			current -= maximumInstanceCount;
		}
		return objectPooling[temp];
	}
}
