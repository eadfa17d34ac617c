// Stand-in for the Unity engine, which no registry serves: objects, their components and
// hierarchy, and the messages between them, with only the members that the game's scripts, the
// console player, the tests and the HOTween replacement call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	/// <summary>
	/// Marks a script that the editor runs too; the stand-in has no editor.
	/// </summary>
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>
	/// A named object of the loaded scene, with its components and its place in the hierarchy.
	/// </summary>
	public class GameObject
	{
		/// <summary>
		/// The loaded scene's objects and those kept across loads, in the order they were made.
		/// </summary>
		internal static List<GameObject> loaded = new List<GameObject>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal List<Component> components = new List<Component>();
		internal bool kept;

		public string name;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			loaded.Add(this);
		}

		public static GameObject Find(string name)
		{
			return loaded.FirstOrDefault(o => o.name == name);
		}

		/// <summary>
		/// Adds a component and calls its Awake at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			Call(component, "Awake", null);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>
		/// The object's own components first, then those of its children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>()
		{
			return Tree().SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Deliver(new[] { this }, methodName, value, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Deliver(Tree(), methodName, value, options);
		}

		IEnumerable<GameObject> Tree()
		{
			return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
		}

		/// <summary>
		/// Calls the method on every script of the objects that has it; with RequireReceiver and no
		/// script to take it, logs an error as the engine does.
		/// </summary>
		static void Deliver(IEnumerable<GameObject> objects, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component component in objects.SelectMany(o => o.components).ToArray())
			{
				received |= Call(component, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Calls a script's method by name whatever its access, with the value when it takes one
		/// parameter; false when the component has no such method.
		/// </summary>
		internal static bool Call(Component component, string methodName, object value)
		{
			if (!(component is MonoBehaviour)) return false;
			(Type, string) key = (component.GetType(), methodName);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = method;
			}
			if (method == null) return false;
			object[] arguments = method.GetParameters().Length == 1 ? new[] { value } : null;
			method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			return true;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			gameObject.BroadcastMessage(methodName, options);
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.BroadcastMessage(methodName, value, options);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parent_transform;

		public Vector3 position { get; set; }

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Writes to the log, standard error.
		/// </summary>
		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		/// <summary>
		/// Keeps the object when another scene is loaded.
		/// </summary>
		public static void DontDestroyOnLoad(GameObject target)
		{
			target.kept = true;
		}

		public static T[] FindObjectsOfType<T>()
		{
			return GameObject.loaded.SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}
}
