/*
 * Leaderboard time spans, declared in reverse: ALL_TIME is 2, TODAY is 0.
 */
using UnityEngine;


public enum GPBoardTimeSpan : int {
	
	ALL_TIME = 2, 
	WEEK  = 1,
	TODAY = 0
	
}
