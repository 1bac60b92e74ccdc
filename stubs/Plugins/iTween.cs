// Stand-in for the iTween library's iTween: a component per running tween, added by the static calls and advanced in Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
		easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack,
		easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch }
	public enum LoopType { none, loop, pingPong }
	enum Kind { Move, MoveBy, Scale, Rotate, Value, Audio, PunchPosition, PunchRotation }

	Kind kind;
	Hashtable args;
	float time = 1f, delay, elapsed, lastReal, f0, f1, p0, p1, value;
	bool begun, done, reverse, local, realTime;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	Vector3 v0, v1, applied;
	Quaternion q0;
	Vector3[] path;
	AudioSource source;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// With an odd count the last item is silently dropped here; iTween logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, Kind.MoveBy, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, Kind.PunchPosition, args); }
	public static void PunchRotation(GameObject target, Hashtable args) { Launch(target, Kind.PunchRotation, args); }
	public static void AudioTo(GameObject target, float volume, float pitch, float time) { Launch(target, Kind.Audio, Hash("volume", volume, "pitch", pitch, "time", time)); }

	public static void Pause(GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween>()) t.enabled = false;
	}

	static void Launch(GameObject go, Kind kind, Hashtable args)
	{
		// A new tween of the same kind replaces a running one on the object.
		foreach (iTween old in go.GetComponents<iTween>()) {
			if (old.kind == kind && !old.done) { old.done = true; Destroy(old); }
		}
		iTween t = go.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
		if (args.Contains("time")) t.time = F(args["time"]);
		if (args.Contains("delay")) t.delay = F(args["delay"]);
		// A string value fails these casts, while iTween also accepts ease and loop type names
		// given as strings.
		if (args.Contains("easetype")) t.ease = (EaseType)args["easetype"];
		if (args.Contains("looptype")) t.loop = (LoopType)args["looptype"];
		t.local = args.Contains("islocal") && (bool)args["islocal"];
		t.realTime = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		t.lastReal = Time.realtimeSinceStartup;
	}

	static float F(object o) { return Convert.ToSingle(o); }

	Vector3 Target(string key, Vector3 v)
	{
		if (args[key] is Vector3) v = (Vector3)args[key];
		if (args.Contains("x")) v.x = F(args["x"]);
		if (args.Contains("y")) v.y = F(args["y"]);
		if (args.Contains("z")) v.z = F(args["z"]);
		return v;
	}

	Vector3 Position { get { return local ? transform.localPosition : transform.position; } set { if (local) transform.localPosition = value; else transform.position = value; } }

	void Begin()
	{
		switch (kind) {
		case Kind.Move:
			v0 = Position;
			if (args["path"] is Vector3[]) {
				Vector3[] p = (Vector3[])args["path"];
				bool toPath = !args.Contains("movetopath") || (bool)args["movetopath"];
				path = new Vector3[p.Length + (toPath ? 1 : 0)];
				if (toPath) path[0] = v0;
				p.CopyTo(path, toPath ? 1 : 0);
			}
			else v1 = Target("position", v0);
			if (args.Contains("speed")) time = PathLength(path != null ? path : new Vector3[] { v0, v1 }) / F(args["speed"]);
			break;
		case Kind.MoveBy:
		case Kind.PunchPosition:
			// The amount is always taken along the object's own axes as they were at the start;
			// iTween's space argument, which can choose world axes, is not read.
			q0 = transform.rotation; v1 = Target("amount", Vector3.zero);
			break;
		case Kind.PunchRotation:
			v1 = Target("amount", Vector3.zero);
			break;
		case Kind.Scale:
			v0 = transform.localScale; v1 = Target("scale", v0);
			break;
		case Kind.Rotate:
			v0 = local ? transform.localEulerAngles : transform.eulerAngles;
			Vector3 to = Target("rotation", v0);
			v1 = v0 + new Vector3(Mathf.DeltaAngle(v0.x, to.x), Mathf.DeltaAngle(v0.y, to.y), Mathf.DeltaAngle(v0.z, to.z));
			break;
		case Kind.Value:
			f0 = F(args["from"]); f1 = F(args["to"]);
			break;
		case Kind.Audio:
			source = GetComponent<AudioSource>();
			f0 = source.volume; f1 = F(args["volume"]); p0 = source.pitch; p1 = F(args["pitch"]);
			break;
		}
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float dt = realTime ? now - lastReal : Time.deltaTime;
		lastReal = now;
		if (delay > 0f) {
			delay -= dt;
			if (delay > 0f) return;
			dt = -delay;
		}
		if (!begun) { begun = true; Begin(); }
		elapsed += dt;
		float t = time <= 0f ? 1f : Mathf.Clamp01(elapsed / time);
		Apply(reverse ? 1f - t : t);
		Send("onupdate", kind == Kind.Value ? value : args["onupdateparams"]);
		if (t < 1f) return;
		if (loop == LoopType.none) done = true;
		Send("oncomplete", args["oncompleteparams"]);
		if (loop == LoopType.none) Destroy(this);
		else { elapsed = 0f; if (loop == LoopType.pingPong) reverse = !reverse; }
	}

	void Apply(float t)
	{
		float e = Ease(ease, t);
		switch (kind) {
		case Kind.Move:
			Vector3 from = transform.position;
			Position = path != null ? OnPath(e) : v0 + (v1 - v0) * e;
			if (args.Contains("orienttopath") && (bool)args["orienttopath"] && transform.position != from) transform.rotation = Quaternion.LookRotation(transform.position - from);
			break;
		case Kind.MoveBy: transform.position += Offset(q0 * (v1 * e)); break;
		case Kind.PunchPosition: transform.position += Offset(q0 * (v1 * Punch(t))); break;
		case Kind.PunchRotation: transform.localEulerAngles += Offset(v1 * Punch(t)); break;
		case Kind.Scale: transform.localScale = v0 + (v1 - v0) * e; break;
		case Kind.Rotate:
			if (local) transform.localEulerAngles = v0 + (v1 - v0) * e; else transform.eulerAngles = v0 + (v1 - v0) * e;
			break;
		case Kind.Value: value = f0 + (f1 - f0) * e; break;
		case Kind.Audio: source.volume = f0 + (f1 - f0) * e; source.pitch = p0 + (p1 - p0) * e; break;
		}
	}

	// Relative tweens move by the change since the last frame, so they add up with other movement.
	Vector3 Offset(Vector3 now)
	{
		Vector3 d = now - applied;
		applied = now;
		return d;
	}

	void Send(string key, object param)
	{
		string method = args[key] as string;
		if (method == null) return;
		GameObject target = args[key + "target"] as GameObject;
		if (target == null) target = gameObject;
		if (param == null) target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
		else target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
	}

	static float PathLength(Vector3[] p)
	{
		float d = 0f;
		for (int i = 0; i + 1 < p.Length; i++) d += Vector3.Distance(p[i], p[i + 1]);
		return d;
	}

	/// <summary>
	/// The point moves along straight segments between the path points at constant speed, while
	/// iTween's paths follow a Catmull-Rom curve through them.
	/// </summary>
	Vector3 OnPath(float e)
	{
		float d = e * PathLength(path);
		for (int i = 0; i + 1 < path.Length; i++) {
			float l = Vector3.Distance(path[i], path[i + 1]);
			if (d <= l || i + 2 == path.Length) return l > 0f ? path[i] + (path[i + 1] - path[i]) * (d / l) : path[i + 1];
			d -= l;
		}
		return path[path.Length - 1];
	}

	static float Punch(float t)
	{
		return t <= 0f || t >= 1f ? 0f : Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * 2f * Mathf.PI / 0.3f);
	}

	/// <summary>
	/// Bounce and Elastic names fall to In's quadratic default, spring eases out like easeOutQuad,
	/// and punch is linear; iTween has its own curves for each of these.
	/// </summary>
	static float Ease(EaseType type, float t)
	{
		string n = type.ToString();
		if (n.StartsWith("easeInOut")) return t < 0.5f ? In(n.Substring(9), 2f * t) / 2f : 1f - In(n.Substring(9), 2f - 2f * t) / 2f;
		if (n.StartsWith("easeIn")) return In(n.Substring(6), t);
		if (n.StartsWith("easeOut")) return 1f - In(n.Substring(7), 1f - t);
		return type == EaseType.spring ? 1f - In("Quad", 1f - t) : t;
	}

	static float In(string curve, float t)
	{
		switch (curve) {
		case "Cubic": return t * t * t;
		case "Quart": return t * t * t * t;
		case "Quint": return t * t * t * t * t;
		case "Sine": return 1f - Mathf.Cos(t * Mathf.PI / 2f);
		case "Expo": return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
		case "Circ": return 1f - Mathf.Sqrt(1f - t * t);
		case "Back": return t * t * (2.70158f * t - 1.70158f);
		default: return t * t;
		}
	}
}
