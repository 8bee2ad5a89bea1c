// The start: plays the engine's part at a fixed frame step, reading one command a line from
// standard input (see README.md).
using System;
using System.Linq;
using UnityEngine;
using Vuforia;

/// <summary>
/// Runs the game from text input. Main registers the scene and prefab builders and takes an
/// optional player count from the second argument. It loads the scene named by the first argument,
/// or "Prepare" if there is none, then reads standard input until it ends or a line says quit. A
/// line's first word picks the command and its second word is the argument. The key, tap, swipe and
/// click commands end with one engine step of Step seconds, so their effects run before the next
/// line is read; scan, lose, send and show do not step.
/// </summary>
public static class Program
{
	const float Step = 0.02f;

	public static void Main(string[] args)
	{
		Scenes.Register();
		if (args.Length > 1) GameManager.instance.SetPlayers(int.Parse(args[1]));
		EngineHost.LoadScene(args.Length > 0 ? args[0] : "Prepare");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string arg = words.Length > 1 ? words[1] : "";
			switch (words[0])
			{
				case "wait":
					// Converts seconds to a whole number of steps: "wait 1" runs 50 steps of 0.02
					// s and "wait 0.5" runs 25; a zero or negative time runs none.
					for (int i = (int)Math.Round(float.Parse(arg) / Step); i > 0; i--) EngineHost.Step(Step);
					break;
				case "key":
					EngineHost.PressKey(Enum.Parse<KeyCode>(arg));
					EngineHost.Step(Step);
					break;
				case "tap":
					Touch(TouchPhase.Began, new Vector2(0, 0));
					break;
				case "swipe":
					Vector2 delta = arg == "up" ? new Vector2(0, 40) : arg == "down" ? new Vector2(0, -40) : new Vector2(40, 0);
					Touch(TouchPhase.Began, new Vector2(0, 0));
					Touch(TouchPhase.Moved, delta);
					break;
				case "click":
					Find(arg)?.SendMessage("OnClick");
					EngineHost.Step(Step);
					break;
				case "scan":
					ARCamera.Show(arg);
					break;
				case "lose":
					ARCamera.Hide(arg);
					break;
				case "send":
					Find(arg)?.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
					break;
				case "show":
					Console.WriteLine("scene: " + EngineHost.SceneName);
					foreach (UILabel label in (UILabel[])UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
						if (label.text != "") Console.WriteLine(label.name + ": " + label.text);
					break;
				case "quit":
					return;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}

	static void Touch(TouchPhase phase, Vector2 delta)
	{
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		EngineHost.SetTouches(new Touch { phase = phase, position = centre + delta, deltaPosition = delta });
		EngineHost.Step(Step);
	}

	static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null) Console.WriteLine("no active object named " + name);
		return found;
	}
}
