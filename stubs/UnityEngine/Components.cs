// Stand-in for Unity's engine, not the engine: its built-in components, which keep what was asked of
// them so that a run can read it. No physics, sound or rendering.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindWithTag("MainCamera");
				return camera ? camera.GetComponent<Camera>() : null;
			}
		}
	}

	public class Animator : Behaviour
	{
		public readonly List<string> triggers = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
		}
	}

	public class AudioSource : Behaviour
	{
		public readonly List<AudioClip> played = new List<AudioClip>();
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool freezeRotation;
		public Vector3 force;

		// the forces added, summed
		public void AddForce(Vector3 force)
		{
			this.force = this.force+force;
		}
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class TrailRenderer : Behaviour
	{
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public class Texture2D : Object
	{
		public byte[] bytes;
	}
}
