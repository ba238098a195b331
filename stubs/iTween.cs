// Stand-in for the iTween tween library: each tween runs on game time as a component on its target,
// starts from the values the object has when its delay ends, and stops with its object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuint, easeInOutSine, easeInExpo, easeOutCirc }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	float time, delay, elapsed, fromValue, toValue;
	Vector3 from, to;
	bool begun, back;

	// Keys are read case-insensitively; keys no tween reads are ignored.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args) => Launch(target, "value", args);
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "position", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotation", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);

	// A new tween of a kind replaces the one of that kind still running on the object.
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = tween.Number("time", 1);
		tween.delay = tween.Number("delay", 0);
	}

	float Number(string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

	Vector3 Current
	{
		get => kind == "position" ? transform.position : kind == "rotation" ? transform.eulerAngles : transform.localScale;
		set
		{
			if (kind == "position") transform.position = value;
			else if (kind == "rotation") transform.eulerAngles = value;
			else transform.localScale = value;
		}
	}

	void Begin()
	{
		if (kind == "value") { fromValue = Number("from", 0); toValue = Number("to", 0); return; }
		from = Current;
		to = args[kind] is Vector3 v ? v : new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		if (kind == "rotation")
			to = new Vector3(from.x + Turn(from.x, to.x), from.y + Turn(from.y, to.y), from.z + Turn(from.z, to.z));
	}

	// The shortest turn from one angle to another, in degrees.
	static float Turn(float a, float b) { float d = ((b - a) % 360 + 540) % 360 - 180; return d; }

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) { begun = true; Begin(); }
		float p = time <= 0 ? 1 : Math.Min((elapsed - delay) / time, 1);
		float e = Ease(back ? 1 - p : p);
		if (kind == "value")
			((args["onupdatetarget"] as GameObject) ?? gameObject).SendMessage(args["onupdate"] as string ?? "", fromValue + (toValue - fromValue) * e);
		else
			Current = from + (to - from) * e;
		if (p < 1) return;
		if (args["looptype"] is LoopType loop && loop != LoopType.none)
		{
			back = loop == LoopType.pingPong && !back;
			elapsed = delay;
			return;
		}
		Destroy(this);
		if (args["oncomplete"] is string method) ((args["oncompletetarget"] as GameObject) ?? gameObject).SendMessage(method);
	}

	float Ease(float t)
	{
		switch (args["easetype"] is EaseType e ? e : (EaseType)(-1))
		{
			case EaseType.linear: return t;
			case EaseType.easeInQuint: return t * t * t * t * t;
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(Math.PI * t)) / 2;
			case EaseType.easeInExpo: return (float)Math.Pow(2, 10 * (t - 1));
			case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			default: return (float)(1 - Math.Pow(2, -10 * t));  // iTween's default, easeOutExpo
		}
	}
}
