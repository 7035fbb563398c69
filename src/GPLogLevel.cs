/*
 * Log levels rising in severity, from verbose (0) to error (3).
 */
using UnityEngine;

public enum GPLogLevel : int {

	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3, 
}
