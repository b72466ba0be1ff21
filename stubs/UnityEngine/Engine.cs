// Stand-in for the Unity engine's running part (see Object.cs): scene loading and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action<string> sceneBuilder; // the host builds the named scene's objects
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static int loads; // a frame stops where a script loads another scene

		internal static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			objects.Clear();
			coroutines.Clear();
			awoken.Clear();
			started.Clear();
			loads++;
			Application.loadedLevelName = name;
			sceneBuilder?.Invoke(name);
		}

		// One frame: Awake, then Start, once each; FixedUpdate, Update, the coroutines due, LateUpdate
		public static void Frame()
		{
			int load = loads;
			_ = Send("Awake", awoken, load) && Send("Start", started, load) && Send("FixedUpdate", null, load)
				&& Send("Update", null, load) && Resume(load) && Send("LateUpdate", null, load);
			Input.mouseButtonBefore = Input.mouseButton;
			Time.time += Time.deltaTime;
		}

		static bool Send(string message, HashSet<MonoBehaviour> once, int load)
		{
			foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
			{
				if (load != loads)
					return false;
				if (b.gameObject.activeInHierarchy && b.enabled && (once == null || once.Add(b)))
					b.GetType().GetMethod(message)?.Invoke(b, null);
			}
			return load == loads;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static bool Resume(int load)
		{
			foreach (var c in coroutines.Where(c => c.due <= Time.time).ToList())
			{
				coroutines.Remove(c);
				if (c.owner.gameObject.activeInHierarchy)
					StartCoroutine(c.owner, c.routine);
				if (load != loads)
					return false;
			}
			return true;
		}
	}
}
