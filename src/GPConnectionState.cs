/*
 * Connection states in order, from unconfigured (0) to connected (3).
 */
using UnityEngine;

public enum GPConnectionState : int{
	
	STATE_UNCONFIGURED = 0, 	
	STATE_DISCONNECTED = 1, 
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3,
}
