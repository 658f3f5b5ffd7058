/*
 * Holds one entry's lap progress and orders entries for ranking: higher lap first, then higher
 * checkpoint, then smaller distance.
 */
using System;
using UnityEngine;

public class MotorLapInfo : IComparable{
	public int currentLap;		//current lap
	public int alreadyRecordTimeLap;
	
	public int currentPoint;	//current checkpoint
	public float distance = -1;			//Distance from currentPoint

    public float showdistance = -1;
    public float halfPointsDistance = -1;

	//-------------------------------------
	public int motorId = -1;
	public int index  = -1;

	public MotorLapInfo() {
		currentLap  = 0;
		// Starting at int.MaxValue replaces the field's -1, so an entry with no measured distance
		// sorts behind others on the same lap and checkpoint.
		distance = int.MaxValue;
		motorId = -1;
		index = -1;
		alreadyRecordTimeLap = -1;
	}
	
	public int CompareTo(object other) {
		// Any object that is not a MotorLapInfo compares as equal.
		if(other is MotorLapInfo == false)
			return 0;

		MotorLapInfo temp = other as MotorLapInfo;

		int result = -currentLap.CompareTo(temp.currentLap);
		if(result == 0) {
			result = -currentPoint.CompareTo(temp.currentPoint);
			if(result == 0) {
				result = distance.CompareTo(temp.distance);
			}
		}

		return result;
	}
}
