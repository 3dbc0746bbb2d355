// Stand-in for Unity's engine, not the engine: the scene's objects and components, with only the
// members that The Goal's scripts and its example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		// false once destroyed, as in Unity
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj,0);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.Schedule(obj,t);
		}
	}

//=============================================================================================================

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public string tag;
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		// Unity wakes a script when it is added
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			component.Call("Awake",null);
			return component;
		}

		// calls the named method, public or private, on each component: the host's events come this way
		public void SendMessage(string methodName, object value = null)
		{
			// A name that no component has is skipped silently here, while Unity by default logs
			// an error.
			foreach(Component component in components.ToArray())
				component.Call(methodName,value);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.activeSelf && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that was never defined gives null in this stub, unlike Unity, which throws.
			return scene.Find(g => g.activeSelf && g.tag == tag);
		}
	}

//=============================================================================================================

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal void Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName,BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
				method.Invoke(this,BindingFlags.DoNotWrapExceptions,null,method.GetParameters().Length == 0 ? null : new[] { value },null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// runs the coroutine to its end, nested ones included
		public void StartCoroutine(IEnumerator routine)
		{
			// Runs the routine to its end within this call, while Unity resumes it frame by frame.
			while(routine.MoveNext())
			{
				if(routine.Current is IEnumerator inner)
					StartCoroutine(inner);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;

		// the stand-in has no rotation
		public Vector3 TransformDirection(Vector3 direction)
		{
			// Returns the direction unchanged, while Unity rotates it by the transform's rotation.
			return direction;
		}
	}
}
