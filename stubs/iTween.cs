// Working replacement of the iTween tween library, written from its callers in src/ (MoveUpdate,
// PunchPosition, MoveBy, RotateBy, Hash). Each tween is a component on its object, advanced each
// Update, and moves the object by the change since the last frame, so tweens add to physics and
// to each other.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInCubic, easeInOutBack, easeInOutExpo }
	public enum LoopType { none, pingPong }

	string _kind;
	Vector3 _amount, _applied;
	float _time, _delay, _elapsed;
	EaseType _ease;
	LoopType _loop;

	/// <summary>Name/value pairs; names are read case-blind.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Each call moves toward the target by deltaTime / time of what remains.</summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		float k = Time.deltaTime / Number(args, "time", 1);
		if (args.Contains("x"))
			p.x += (Number(args, "x", 0) - p.x) * k;
		if (args.Contains("y"))
			p.y += (Number(args, "y", 0) - p.y) * k;
		if (args.Contains("z"))
			p.z += (Number(args, "z", 0) - p.z) * k;
		target.transform.position = p;
	}

	/// <summary>Offsets by the amount and back over time in a decaying shake; not restarted while one runs.</summary>
	public static void PunchPosition(GameObject target, Hashtable args)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			if (t._kind == "punch")
				return;
		Launch(target, "punch", args, Amount(args));
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		Launch(target, "move", args, Amount(args));
	}

	/// <summary>Amounts are in turns: 1 is 360 degrees.</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args, Amount(args) * 360);
	}

	static void Launch(GameObject target, string kind, Hashtable args, Vector3 amount)
	{
		iTween t = target.AddComponent<iTween>();
		t._kind = kind;
		t._amount = amount;
		t._time = Number(args, "time", 1);
		t._delay = Number(args, "delay", 0);
		if (args.Contains("easetype"))
			t._ease = (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString());
		if (args.Contains("looptype"))
			t._loop = (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString());
	}

	static Vector3 Amount(Hashtable args)
	{
		return new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
	}

	static float Number(Hashtable args, string name, float absent)
	{
		return args.Contains(name) ? Convert.ToSingle(args[name]) : absent;
	}

	void Update()
	{
		if (_delay > 0)
		{
			_delay -= Time.deltaTime;
			return;
		}
		_elapsed += Time.deltaTime;
		float u = _elapsed / _time;
		if (_loop == LoopType.pingPong)
			u = u % 2 > 1 ? 2 - u % 2 : u % 2;
		else
			u = Math.Min(u, 1);
		Vector3 value = _amount * (_kind == "punch" ? Punch(u) : Ease(u));
		Vector3 change = value - _applied;
		_applied = value;
		if (_kind == "rotate")
			transform.eulerAngles = transform.eulerAngles + change;
		else
			transform.position = transform.position + change;
		if (_loop == LoopType.none && _elapsed >= _time)
			Destroy(this);
	}

	/// <summary>A sine of one and a half periods fading to 0; its first crest is the whole amount.</summary>
	static float Punch(float u)
	{
		return (float)(Math.Sin(3 * Math.PI * u) * (1 - u) * 1.2);
	}

	float Ease(float u)
	{
		switch (_ease)
		{
			case EaseType.easeInCubic:
				return u * u * u;
			case EaseType.easeInOutBack:
				float s = 1.70158f * 1.525f;
				u *= 2;
				if (u < 1)
					return u * u * ((s + 1) * u - s) / 2;
				u -= 2;
				return (u * u * ((s + 1) * u + s) + 2) / 2;
			case EaseType.easeInOutExpo:
				if (u <= 0 || u >= 1)
					return u <= 0 ? 0 : 1;
				return u < 0.5f ? (float)Math.Pow(2, 20 * u - 10) / 2 : (2 - (float)Math.Pow(2, 10 - 20 * u)) / 2;
			default:
				return u;
		}
	}
}
