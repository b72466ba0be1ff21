// The host's part: starts the game in "main_menu" and plays the player's hands, from commands
// read one a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Start();
		Run(Console.In);
	}

	public static void Start()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.platform = default;
		Engine.sceneBuilder = Scenes.Build;
		Application.LoadLevel("main_menu");
	}

	public static void Run(TextReader input)
	{
		for (string line; (line = input.ReadLine()) != null;)
		{
			try
			{
				Do(line.Split('#')[0]);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// The numbers at the end are the command's values; the words before them, a name
		int count = words.Skip(1).Reverse().TakeWhile(w => float.TryParse(w, out _)).Count();
		float[] n = words.Skip(words.Length - count).Select(float.Parse).ToArray();
		string name = string.Join(" ", words.Skip(1).Take(words.Length - 1 - count));
		switch (words[0])
		{
			case "load":
				Application.LoadLevel(name);
				Engine.Frame(); // the scene's first frame
				break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(name); break;
			case "click":
			case "hold":
			case "touch": Press(name, words[0] == "touch", n); break;
			case "frames": Frames((int)n[0]); break;
			case "rpm": Truck().FrontLeftWheel.rpm = Truck().FrontRightWheel.rpm = n[0]; break;
			case "speed": Truck().rigidbody.velocity = new Vector3(0, 0, n[0]); break;
			case "trigger": Send(words, "OnTriggerStay", o => o); break;
			case "exit": Send(words, "OnTriggerExit", o => o); break;
			case "collide": Send(words, "OnCollisionEnter", o => new Collision(o)); break;
			case "show": Show(Find(name)); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	static GameObject Find(string name) => GameObject.Find(name, true) ?? throw new ArgumentException("no object " + name);

	static CamionManejo Truck() => (CamionManejo)Find("Truck").GetComponent(typeof(CamionManejo));

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	// The mouse button, or one finger, on the centre of NAME's texture moved by DX DY: held for
	// N frames (one, unless a count comes first), then released for one frame
	static void Press(string name, bool touch, float[] n)
	{
		int frames = n.Length % 2 == 1 ? (int)n[0] : 1;
		Vector2 centre = ((GUITexture)Find(name).GetComponent(typeof(GUITexture))).pixelInset.center;
		Vector2 at = n.Length >= 2 ? new Vector2(centre.x + n[^2], centre.y + n[^1]) : centre;
		for (int i = 0; i < frames; i++)
		{
			if (touch)
				Input.touches = new[] { new Touch { position = at, phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary } };
			else
				(Input.mousePosition, Input.mouseButton) = (at, true);
			Engine.Frame();
		}
		(Input.touches, Input.mouseButton) = (new Touch[0], false);
		Engine.Frame();
	}

	// A physics message to NAME's scripts with OTHER's collider, then one frame
	static void Send(string[] words, string message, Func<Collider, object> value)
	{
		Find(words[1]).SendMessage(message, value((Collider)Find(words[2]).GetComponent(typeof(Collider))));
		Engine.Frame();
	}

	// Whether it is active, and what each of its components declares
	static void Show(GameObject o)
	{
		Console.WriteLine(o.name + " active = " + o.activeInHierarchy);
		foreach (Component c in o.components)
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (MemberInfo m in t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
				{
					object value = m is FieldInfo f ? f.GetValue(c) : (m as PropertyInfo)?.GetValue(c);
					if (m is FieldInfo || m is PropertyInfo)
						Console.WriteLine(c.GetType().Name + "." + m.Name + " = " + (value is Array a ? string.Join(", ", a.Cast<object>()) : value ?? "null"));
				}
	}
}
