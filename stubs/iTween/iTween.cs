// Stands in for the iTween tween library. ValueTo / ScaleTo / MoveTo add an iTween component to
// the target object; after "delay" seconds it eases over "time" seconds (default 1) of scaled time
// ("easetype", default easeOutExpo) from the current value to the given x / y / z (int or float;
// missing axes stay; MoveTo in local space with "islocal") or from "from" to "to" (ValueTo, which
// sends "onupdate" with the value). At the end it sends "oncomplete" (with "oncompleteparams") and
// removes itself. Callbacks go to "<name>target", by default the tweened object. As in iTween, a
// scale or move tween starting on an object replaces the running one of its kind, unless both have
// the same arguments, in which case the new one is dropped.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeOutExpo }

	string kind;
	Hashtable args;
	bool running;
	float waited, elapsed, from, to;
	Vector3 start, end;

	public static Hashtable Hash(params object[] keysAndValues)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
			h[keysAndValues[i]] = keysAndValues[i + 1];
		return h;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, "value", args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = args;
	}

	float Get(string key, float fallback)
	{
		return args.Contains(key) ? System.Convert.ToSingle(args[key]) : fallback;
	}

	bool Local
	{
		get { return args.Contains("islocal") && (bool)args["islocal"]; }
	}

	void Update()
	{
		if (!running && !Begin())
			return;
		elapsed += Time.deltaTime;
		float time = Get("time", 1f);
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		object ease = args["easetype"];
		float e = p >= 1f ? 1f : (ease != null && (EaseType)ease == EaseType.easeOutQuad) ? p * (2f - p) : 1f - Mathf.Pow(2f, -10f * p);
		if (kind == "value")
			Call("onupdate", Mathf.Lerp(from, to, e));
		else if (kind == "scale")
			transform.localScale = Vector3.Lerp(start, end, e);
		else if (Local)
			transform.localPosition = Vector3.Lerp(start, end, e);
		else
			transform.position = Vector3.Lerp(start, end, e);
		if (p < 1f)
			return;
		enabled = false;
		Call("oncomplete", args["oncompleteparams"]);
		Destroy(this);
	}

	bool Begin()
	{
		if ((waited += Time.deltaTime) < Get("delay", 0f))
			return false;
		if (kind != "value")
			foreach (iTween other in GetComponentsInChildren<iTween>())
			{
				if (other == this || other.gameObject != gameObject || !other.running || !other.enabled || other.kind != kind)
					continue;
				if (SameArgs(other.args))
				{
					enabled = false;
					Destroy(this);
					return false;
				}
				other.enabled = false;
				Destroy(other);
			}
		running = true;
		from = Get("from", 0f);
		to = Get("to", 0f);
		start = kind == "scale" ? transform.localScale : Local ? transform.localPosition : transform.position;
		end = new Vector3(Get("x", start.x), Get("y", start.y), Get("z", start.z));
		return true;
	}

	bool SameArgs(Hashtable other)
	{
		if (other.Count != args.Count)
			return false;
		foreach (DictionaryEntry entry in args)
			if (!other.Contains(entry.Key) || !object.Equals(other[entry.Key], entry.Value))
				return false;
		return true;
	}

	void Call(string key, object value)
	{
		if (!args.Contains(key))
			return;
		object given = args[key + "target"];
		GameObject target = given != null ? (GameObject)given : gameObject;
		if (target)
			target.SendMessage((string)args[key], value, SendMessageOptions.DontRequireReceiver);
	}
}
