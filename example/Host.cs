// The host's part, as Unity would play it: starts at scene 1, runs the engine's frames and takes the
// player's touches and button presses as typed commands, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Console.Write(Do(line));
	}

	public static void Start()
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(1);
		Engine.Frame();
	}

	public static string Do(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length > 0 ? words[0] : "")
		{
			case "wait":
				Engine.Run(Number(words[1]));
				return "";
			case "touch":
				Engine.Touch(Number(words[1]), Number(words[2]));
				return "";
			case "click":
				return Click(words[1], words[2], words.Length > 3 ? words[3] : null);
			case "type":
				Text text = Find(words[1]).GetComponent<Text>();
				text.text = line.Trim().Split(new[] { ' ' }, 3)[2];
				return "";
			case "screen":
				return Screen();
			default:
				return "commands: wait SECONDS | touch X Y | click COMPONENT METHOD [ARG] | type OBJECT TEXT | screen\n";
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	public static GameObject Find(string name) { return Engine.Live().First(o => o.name == name); }

	// As a Button's OnClick: the public method of the live component of that type, or of the object
	// of that name or its component that has the method. The press takes one frame.
	static string Click(string component, string method, string arg)
	{
		UnityEngine.Object target = Engine.Live().SelectMany(o => o.GetComponents<UnityEngine.Object>().Prepend(o))
			.FirstOrDefault(c => (c.GetType().Name == component || c.name == component) && c.GetType().GetMethod(method) != null);
		if (target == null) return "no live " + component + " with " + method + "\n";
		MethodInfo m = target.GetType().GetMethod(method);
		object[] args = m.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
		string answer = "";
		try
		{
			object result = m.Invoke(target, args);
			if (result is string[] lines) answer = string.Concat(lines.Select(l => l + "\n"));
			else if (result != null) answer = result + "\n";
		}
		catch (TargetInvocationException e)
		{
			Engine.Errors.Add(e.InnerException);
			answer = "error: " + e.InnerException.Message + "\n";
		}
		Engine.Frame();
		return answer;
	}

	// What the player sees: each active Text, each active Slider and the other active UI objects.
	static string Screen()
	{
		var output = new StringBuilder();
		foreach (GameObject go in Engine.Live().Reverse())
		{
			Text text = go.GetComponent<Text>();
			Slider slider = go.GetComponent<Slider>();
			if (text != null) output.AppendLine(go.name + ": " + text.text);
			else if (slider != null) output.AppendLine(go.name + ": " + slider.value + "/" + slider.maxValue);
			else if (go.GetComponent<Image>() != null || go.GetComponent<Button>() != null) output.AppendLine(go.name);
		}
		return output.ToString();
	}
}
