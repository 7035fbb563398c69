/*
 * An app request is either pending (0) or deleted (1).
 */
using UnityEngine;

public enum FBAppRequestState {
	Pending = 0,
	Deleted = 1
}
