/*
 * Keeps the current race mode in a static field shared by all callers. It starts as TIME_TYPE
 * until SetCurrentRaceType changes it.
 */
using UnityEngine;

public class RaceType : MonoBehaviour {
    public enum RACETYPE
        {
            RACING_TYPE = 0,
			TIME_TYPE = 1,
			SURVIVAL_TYPE = 2,
			ELIMINATE_TYPE = 3,
			MOTION_TYPE = 4,
        };

	public static RACETYPE currentRaceType = RaceType.RACETYPE.TIME_TYPE;

	public static void SetCurrentRaceType(RACETYPE type) {
		currentRaceType = type;
	}

	public static RACETYPE GetCurrentRaceType() {
		return currentRaceType;
	}
}
