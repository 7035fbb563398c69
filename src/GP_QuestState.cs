/*
 * Quest lifecycle states, numbered from 1 (upcoming) to 6 (failed).
 */
using UnityEngine;

public enum GP_QuestState : int {

	STATE_UPCOMING = 1,
	STATE_OPEN = 2,
	STATE_ACCEPTED = 3,
	STATE_COMPLETED = 4, 
	STATE_EXPIRED = 5,
	STATE_FAILED = 6,
}
