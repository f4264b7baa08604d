// Stand-in for the iTween animation library: a tween ends at once, setting the x, y and z it is given.
using System;
using System.Collections;
using UnityEngine;

public static class iTween
{
	public static void scaleTo(GameObject target, Hashtable args) => target.transform.localScale = To(target.transform.localScale, args);

	public static void moveTo(GameObject target, Hashtable args) => target.transform.position = To(target.transform.position, args);

	public static void rotateTo(GameObject target, Hashtable args)
	{
		Vector3 angles = To(new Vector3(0f, 0f, 0f), args);
		target.transform.rotation = Quaternion.Euler(angles.x, angles.y, angles.z);
	}

	private static Vector3 To(Vector3 from, Hashtable args) => new Vector3(
		args.ContainsKey("x") ? Convert.ToSingle(args["x"]) : from.x,
		args.ContainsKey("y") ? Convert.ToSingle(args["y"]) : from.y,
		args.ContainsKey("z") ? Convert.ToSingle(args["z"]) : from.z);
}
