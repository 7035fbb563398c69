// Stand-in for the iTween animation plugin: only MoveTo and Hash, which the scripts call. MoveTo
// moves the object's position to the given x/y/z (the others kept) over "time" seconds, after
// "delay" seconds of game time; "easetype" is accepted and the move is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	float elapsed;
	Vector3 from;
	bool moving;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		// A new move replaces the one the object is still making.
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.args = args;
		tween.elapsed = 0f;
		tween.moving = false;
	}

	float Value(string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		if (args == null) {
			return;
		}
		elapsed += Time.deltaTime;
		float delay = Value("delay", 0f);
		if (elapsed < delay) {
			return;
		}
		if (!moving) {
			from = transform.position;
			moving = true;
		}
		float time = Value("time", 1f);
		float part = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		Vector3 to = new Vector3(Value("x", from.x), Value("y", from.y), Value("z", from.z));
		transform.position = from + (to - from) * part;
		if (part >= 1f) {
			args = null;
		}
	}
}
