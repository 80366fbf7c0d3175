// Stand-in for iTween (a third-party tween library): a small working replacement that moves or rotates its object on the named axes.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInElastic, easeOutBounce }
	public enum LoopType { none, pingPong }

	Hashtable args;
	bool rotate, begun;
	float elapsed;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
			hash [args [i]] = args [i + 1];
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, false); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, true); }

	static void Launch (GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.rotate = rotate;
	}

	/// <summary>
	/// A key that is absent reads as 0 in this stub, so a missing time or delay counts as zero
	/// seconds, unlike iTween, whose default time is one second.
	/// </summary>
	float Number (string key) { return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : 0; }

	Vector3 current {
		get { return rotate ? transform.eulerAngles : transform.position; }
		set { if (rotate) transform.eulerAngles = value; else transform.position = value; }
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < Number ("delay"))
			return;
		if (!begun) {
			begun = true;
			from = to = current;
			if (args.ContainsKey ("x")) to.x = Number ("x");
			if (args.ContainsKey ("y")) to.y = Number ("y");
			if (args.ContainsKey ("z")) to.z = Number ("z");
		}
		float time = Number ("time"), t = Math.Min (1, (elapsed - Number ("delay")) / time);
		if (t < 1) {
			current = from + (to - from) * Ease ((EaseType)args ["easetype"], t);
			return;
		}
		current = to;
		if (args.ContainsKey ("looptype") && (LoopType)args ["looptype"] == LoopType.pingPong) {
			to = from;
			from = current;
			elapsed = Number ("delay");
			return;
		}
		Destroy (this);
		if (args.ContainsKey ("oncomplete"))
			((GameObject)(args ["oncompletetarget"] ?? gameObject)).SendMessage ((string)args ["oncomplete"]);
	}

	static float Ease (EaseType ease, float t)
	{
		if (ease == EaseType.easeInElastic)
			return (float)(-Math.Pow (2, 10 * (t - 1)) * Math.Sin ((t - 1.075) * 2 * Math.PI / 0.3));
		if (ease == EaseType.easeOutBounce) {
			float[] ends = { 1 / 2.75f, 2 / 2.75f, 2.5f / 2.75f, 1 }, lows = { 0, 0.75f, 0.9375f, 0.984375f };
			int i = Array.FindIndex (ends, e => t < e || e == 1);
			float middle = i == 0 ? 0 : (ends [i - 1] + ends [i]) / 2;
			return 7.5625f * (t - middle) * (t - middle) + lows [i];
		}
		return t;
	}
}
