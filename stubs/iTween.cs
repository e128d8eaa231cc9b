// Small working replacement for the iTween animation add-on: only the calls the scripts make. Each
// moves a GameObject's GUITexture alpha, its position or its scale frame by frame, on a straight
// line, over "time" seconds (default 1) after "delay" (default 0); "easetype" is accepted and ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween {

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void FadeTo (GameObject target, Hashtable args) { Engine.Run(Tween(target, args, 'a', false)); }
	public static void FadeFrom (GameObject target, Hashtable args) { Engine.Run(Tween(target, args, 'a', true)); }
	public static void MoveTo (GameObject target, Hashtable args) { Engine.Run(Tween(target, args, 'p', false)); }
	public static void MoveFrom (GameObject target, Hashtable args) { Engine.Run(Tween(target, args, 'p', true)); }
	public static void ScaleTo (GameObject target, Hashtable args) { Engine.Run(Tween(target, args, 's', false)); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Engine.Run(Tween(target, args, 's', true)); }

	/// <summary>
	/// Kind 'a' is the alpha (in x), 'p' the position, 's' the scale. To: from where it is to the given
	/// values; From: from the given values back to where it is. Axes not given stay.
	/// </summary>
	static IEnumerator Tween (GameObject target, Hashtable args, char kind, bool from) {
		float time = Number(args, "time", 1), delay = Number(args, "delay", 0);
		if (delay > 0) yield return new WaitForSeconds(delay);
		Vector3 now = kind == 'a' ? new Vector3(target.guiTexture.color.a, 0, 0) : kind == 'p' ? target.transform.position : target.transform.localScale;
		Vector3 given = kind == 'a' ? new Vector3(Number(args, "alpha", now.x), 0, 0) : new Vector3(Number(args, "x", now.x), Number(args, "y", now.y), Number(args, "z", now.z));
		Vector3 start = from ? given : now, end = from ? now : given;
		for (float elapsed = 0; ; elapsed += Time.deltaTime) {
			float t = Math.Min(1, elapsed / time);
			Vector3 v = new Vector3(start.x + (end.x - start.x) * t, start.y + (end.y - start.y) * t, start.z + (end.z - start.z) * t);
			if (kind == 'a') {
				Color color = target.guiTexture.color;
				color.a = v.x;
				target.guiTexture.color = color;
			} else if (kind == 'p') {
				target.transform.position = v;
			} else {
				target.transform.localScale = v;
			}
			if (t >= 1) yield break;
			yield return null;
		}
	}

	static float Number (Hashtable args, string key, float missing) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing;
	}
}
