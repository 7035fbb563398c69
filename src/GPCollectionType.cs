/*
 * Leaderboard collection scope: global (0) or friends only (1).
 */
using UnityEngine;

public enum GPCollectionType : int {

	GLOBAL = 0,
	FRIENDS = 1
}
