/*
 * Invitation type: a real-time (0) or a turn-based (1) match.
 */
using UnityEngine;

public enum GP_InvitationType : int {	
	INVITATION_TYPE_REAL_TIME = 0,
	INVITATION_TYPE_TURN_BASED = 1,
	
}
