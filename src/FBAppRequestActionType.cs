/*
 * App request action kinds: send, ask for, turn, or undefined (3).
 */
using UnityEngine;

public enum FBAppRequestActionType {

	Send = 0,
	AskFor = 1,
	Turn = 2,
	Undefined = 3
}
