// Stand-in for the iTween plug-in's calls in src/. Not iTween: nothing draws an animation, so each
// move or fade reaches its end at once.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// Sets the position's x, y or z that the hash gives.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		if (args.Contains("x")) p.x = Convert.ToSingle(args["x"]);
		if (args.Contains("y")) p.y = Convert.ToSingle(args["y"]);
		if (args.Contains("z")) p.z = Convert.ToSingle(args["z"]);
		target.transform.position = p;
	}

	// Sets the alpha of the object's material colour.
	public static void FadeTo(GameObject target, float alpha, float time)
	{
		target.renderer.material.color.a = alpha;
	}
}
