// Stand-in for the Unity engine (see Object.cs): the components and assets that the scripts use.
// No physics and no rendering: wheel rpm and a body's velocity are values that the host sets.
using System;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public static class Resources
	{
		// The game's art is missing: a blank placeholder named after the path
		public static Object Load(string path) => new Texture2D { name = path };
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset; // on the screen, in pixels

		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float rpm, motorTorque, brakeTorque, steerAngle;
	}

	public class Collision
	{
		public Collider collider;

		public Collision(Collider collider) { this.collider = collider; }
	}

	public class ConfigurableJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("PlayOneShot " + clip);
	}

	public class Animation : Behaviour
	{
		public string clip; // the clip playing, none once stopped

		public void Play(string animation) => clip = animation;
		public void Stop() => clip = null;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
