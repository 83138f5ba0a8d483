// Replacement for the iTween tween library (outside code that cannot be had here), written from the
// game's calls: MoveBy and PunchPosition with the arguments the game passes. It runs in scaled time
// as a component on the moved object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeOutBack }

	Hashtable args;
	bool punch;
	bool begun;
	float elapsed;
	Vector3 start;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Moves by "x"/"y"/"z" over "time" after "delay", then sends "oncomplete" to "oncompletetarget".
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false); }

	// Punches along "x"/"y"/"z" and back over "time" after "delay"; again and again for looptype "loop".
	public static void PunchPosition(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool punch)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.punch = punch;
	}

	float Number(string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0);
		if (elapsed < delay)
			return;
		if (!begun)
		{
			begun = true;
			start = transform.position;
		}
		float t = Math.Min(1, (elapsed - delay) / Number("time", 1));
		Vector3 amount = new Vector3(Number("x", 0), Number("y", 0), Number("z", 0));
		transform.position = start + amount * (punch ? Punch(t) : Ease(t));
		if (t < 1)
			return;
		if (punch && "loop".Equals(args["looptype"]))
		{
			elapsed = delay;
			return;
		}
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
		{
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
		}
	}

	float Ease(float t)
	{
		float u = t - 1;
		if (EaseType.easeOutBack.Equals(args["easetype"]))
			return 1 + 2.70158f * u * u * u + 1.70158f * u * u;
		return 1 - u * u;
	}

	// Out and back with a fading shake; zero at both ends.
	static float Punch(float t)
	{
		return (float)(Math.Sin(t * Math.PI * 4) * (1 - t));
	}
}
