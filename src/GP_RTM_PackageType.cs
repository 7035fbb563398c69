using UnityEngine;

/// <summary>
/// Real-time package delivery mode, with upper-case names: reliable 0, unreliable 1.
/// </summary>
public enum GP_RTM_PackageType : int {
	
	RELIABLE = 0,
	UNRELIABLE = 1,
}
