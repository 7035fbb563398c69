/*
 * Profile image size names, numbered 0 to 3: large, normal, small, square.
 */
using UnityEngine;

public enum FacebookProfileImageSize {
	large = 0,
	normal = 1,
	small = 2,
	square = 3
}
