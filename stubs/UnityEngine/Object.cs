// Stand-in for the Unity engine, which can't run here and is not rebuilt: only the members
// that the game's scripts call, written from those calls. Objects, components and the hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Quaternion = System.Numerics.Quaternion;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Unity's `if (obj)` and `if (!obj)`
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Animation animation => GetComponent(typeof(Animation)) as Animation;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		// Sends a message (OnTriggerStay, OnCollisionEnter...) to the scripts that have it
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList())
				c.GetType().GetMethod(methodName)?.Invoke(c, new[] { value });
		}

		// An active object by name, or by a "Parent/Child" path
		public static GameObject Find(string name) => Find(name, false);

		// The host's look-up, which also finds inactive objects
		public static GameObject Find(string path, bool includeInactive)
		{
			string[] names = path.Split('/');
			IEnumerable<GameObject> found = Engine.objects.Where(o => o.name == names[0]);
			foreach (string name in names.Skip(1))
				found = found.SelectMany(o => o.transform.children).Select(t => t.gameObject).Where(o => o.name == name);
			return found.FirstOrDefault(o => includeInactive || o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public GUITexture guiTexture => gameObject.GetComponent(typeof(GUITexture)) as GUITexture;
		public GUIText guiText => gameObject.GetComponent(typeof(GUIText)) as GUIText;
		public Rigidbody rigidbody => gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
		public AudioSource audio => gameObject.GetComponent(typeof(AudioSource)) as AudioSource;
		public Collider collider => gameObject.GetComponent(typeof(Collider)) as Collider;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	// Position and rotation, local to the parent; rotations compose as Unity's do (left-handed, Y up)
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.Identity;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root => parent == null ? this : parent.root;

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + Turn(parent.rotation, localPosition);
			set => localPosition = parent == null ? value : Turn(Quaternion.Inverse(parent.rotation), value - parent.position);
		}

		public Vector3 forward => Turn(rotation, new Vector3(0, 0, 1));

		public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

		// In local space: about Z, then X, then Y, as Unity's Euler angles
		public void Rotate(float x, float y, float z) =>
			localRotation *= Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);

		public void Translate(float x, float y, float z) => position = position + Turn(rotation, new Vector3(x, y, z));

		// Forward towards the target, up as near the world's up as it can be
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = Mathf.Atan2(d.x, d.z), pitch = -Mathf.Atan2(d.y, (float)Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.CreateFromYawPitchRoll(yaw, pitch, 0);
		}

		static Vector3 Turn(Quaternion q, Vector3 v)
		{
			System.Numerics.Vector3 t = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), q);
			return new Vector3(t.X, t.Y, t.Z);
		}
	}
}
