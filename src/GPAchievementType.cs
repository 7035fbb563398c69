/*
 * Achievement kinds: standard (0) or incremental (1) progress.
 */
using UnityEngine;

public enum GPAchievementType : int{

	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1,
}
