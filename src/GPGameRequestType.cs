/*
 * Game request kinds, numbered from 1: gift (1) and wish (2).
 */
using UnityEngine;

public enum GPGameRequestType : int {
	TYPE_GIFT  = 1,
	TYPE_WISH = 2,
}
