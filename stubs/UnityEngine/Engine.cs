// Stand-in for Unity's engine, not the engine: its frame loop, clock, mouse axes, random numbers and
// vectors, with only the members that The Goal's scripts and its example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// the host's side: what Unity does by itself, started by the example
	public static class Engine
	{
		static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		static float time;

		// a new, empty scene
		public static void Reset()
		{
			GameObject.scene.Clear();
			destroys.Clear();
			Input.axes.Clear();
			time = 0;
		}

		// one frame: Start once and Update on the enabled scripts of active objects, then the destroys that are due
		public static void RunFrame(float deltaTime)
		{
			time += deltaTime;
			Time.deltaTime = deltaTime;
			MonoBehaviour[] scripts = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach(MonoBehaviour script in scripts)
			{
				if(script && script.enabled && !script.started)
				{
					script.started = true;
					script.Call("Start",null);
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(script && script.enabled)
					script.Call("Update",null);
			}
			foreach(KeyValuePair<float, Object> due in destroys.Where(d => d.Key <= time).ToArray())
			{
				destroys.Remove(due);
				due.Value.destroyed = true;
				if(due.Value is GameObject gameObject)
				{
					gameObject.components.ForEach(c => c.destroyed = true);
					GameObject.scene.Remove(gameObject);
				}
			}
		}

		internal static void Schedule(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<float, Object>(time+t,obj));
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName,out value);
			return value;
		}

		// the host's mouse
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		// the maximum left out, as in Unity
		public static int Range(int min, int max)
		{
			return generator.Next(min,max);
		}
	}

	public static class Mathf
	{
		public static int Abs(int value)
		{
			return Math.Abs(value);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0,0,0); } }
		public static Vector3 forward { get { return new Vector3(0,0,1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		}

		public static Vector3 operator -(Vector3 a)
		{
			return new Vector3(-a.x,-a.y,-a.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x*d,a.y*d,a.z*d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x-b.x)*(a.x-b.x)+(a.y-b.y)*(a.y-b.y)+(a.z-b.z)*(a.z-b.z));
		}

		public override string ToString()
		{
			return "("+x.ToString("0.00")+", "+y.ToString("0.00")+", "+z.ToString("0.00")+")";
		}
	}
}
