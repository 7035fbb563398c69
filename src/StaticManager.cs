/*
 * Holds a static enemyToKill count shared by all objects and scenes.
 */
using UnityEngine;

public class StaticManager : MonoBehaviour {
	
	public static int enemyToKill;
}
