// The engine player's input and the host's commands (see README): frames, touches, keys, UI kit
// clicks and drags, app focus, and a printout of the labels on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Commands
{
	static Vector2 finger;

	/// <summary>Runs one command line; false for quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		Console.WriteLine("> " + line.Trim());
		switch (words[0])
		{
			case "frames":
				Frames(int.Parse(words[1]));
				break;
			case "touch":
			case "move":
				finger = new Vector2(Number(words[1]), Number(words[2]));
				Input.SetTouch(finger, words[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved);
				Frames(1);
				break;
			case "release":
				if (Input.touchCount > 0)
					Input.SetTouch(finger, TouchPhase.Ended);
				Frames(1);
				break;
			case "key":
				Input.PressKey(words[1]);
				Frames(1);
				break;
			case "click":
				Send(words[1], "OnClick", null);
				break;
			case "drag":
				Send(words[1], "OnDrag", new Vector2(Number(words[2]), Number(words[3])));
				break;
			case "appfocus":
				Player.SendToAll("OnApplicationPause", words[1] == "paused");
				break;
			case "screen":
				foreach (string s in Screen())
					Console.WriteLine(s);
				break;
			case "where":
				// Names may hold spaces ("Main Camera").
				string what = string.Join(" ", words, 1, words.Length - 1);
				GameObject go = GameObject.Find(what);
				Vector3 p = go == null ? Vector3.zero : go.transform.position;
				Console.WriteLine(go == null ? what + ": not active" : string.Format(CultureInfo.InvariantCulture, "{0}: ({1:0.##}, {2:0.##}, {3:0.##}) active", what, p.x, p.y, p.z));
				break;
			case "seed":
				UnityEngine.Random.seed = int.Parse(words[1]);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
		return true;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Player.Frame();
	}

	/// <summary>Every active label, in scene order, as "object name: text".</summary>
	public static IEnumerable<string> Screen()
	{
		return Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>().Select(l => l.name + ": " + (l.text ?? "").Replace("\n", "\\n"));
	}

	/// <summary>
	/// As the UI kit's camera does from its Update: a frame runs (so objects shown by the last
	/// command have started), and two after a scene load (its Starts, then the Starts of what they
	/// created); then the message goes to the active object of that name, unless its collider is
	/// off or it is scaled to zero, which the camera cannot hit.
	/// </summary>
	static void Send(string name, string message, object arg)
	{
		do
			Frames(1);
		while (Time.frameCount < Player.loadedFrame + 2);
		GameObject go = GameObject.Find(name);
		Collider collider = go == null ? null : go.GetComponent<Collider>();
		if (go == null)
			Console.WriteLine("no active object named " + name);
		else if ((collider != null && !collider.enabled) || go.transform.lossyScale == Vector3.zero)
			Console.WriteLine(name + " cannot be touched");
		else
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
