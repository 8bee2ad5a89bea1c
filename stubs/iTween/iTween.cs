// Small working replacement for the tween library: MoveFrom and RotateTo, run on the frame loop,
// then the oncomplete message. Only the arguments the game passes are read.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Hashtable args;
	bool rotate;
	Vector3 start, end;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>The object starts at the given position and moves back to where it was.</summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 now = local ? target.transform.localPosition : target.transform.position;
		Vector3 from = Read(args, now);
		Launch(target, args, false, from, now);
		if (local) target.transform.localPosition = from; else target.transform.position = from;
	}

	/// <summary>Turns the object to the given angles in degrees.</summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 now = target.transform.eulerAngles;
		Launch(target, args, true, now, Read(args, now));
	}

	static Vector3 Read(Hashtable args, Vector3 v)
	{
		if (args.ContainsKey("x")) v.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = System.Convert.ToSingle(args["y"]);
		if (args.ContainsKey("z")) v.z = System.Convert.ToSingle(args["z"]);
		return v;
	}

	static void Launch(GameObject target, Hashtable args, bool rotate, Vector3 start, Vector3 end)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.rotate = rotate;
		tween.start = start;
		tween.end = end;
		tween.elapsed = -(args.ContainsKey("delay") ? System.Convert.ToSingle(args["delay"]) : 0);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < 0) return;
		float time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1;
		Vector3 v = Vector3.Lerp(start, end, time > 0 ? elapsed / time : 1);
		if (rotate) transform.eulerAngles = v;
		else if (args.ContainsKey("islocal") && (bool)args["islocal"]) transform.localPosition = v;
		else transform.position = v;
		if (elapsed < time) return;
		Destroy(this);
		if (!args.ContainsKey("oncomplete")) return;
		GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		receiver.SendMessage((string)args["oncomplete"], args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null);
	}
}
