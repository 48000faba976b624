// Replacement for the iTween plug-in: Hash and ScaleUpdate, the calls Gauge makes.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// one step a call toward "x"/"y"/"z", so that a change of 1 takes about "time" seconds
	public static void ScaleUpdate(GameObject target, Hashtable args)
	{
		float step = Time.deltaTime / (args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f);
		Vector3 s = target.transform.localScale;
		if (args.ContainsKey("x")) s.x = Mathf.MoveTowards(s.x, Convert.ToSingle(args["x"]), step);
		if (args.ContainsKey("y")) s.y = Mathf.MoveTowards(s.y, Convert.ToSingle(args["y"]), step);
		if (args.ContainsKey("z")) s.z = Mathf.MoveTowards(s.z, Convert.ToSingle(args["z"]), step);
		target.transform.localScale = s;
	}
}
