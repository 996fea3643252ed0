// Stand-in for the Unity engine's objects (Object, GameObject, components): not Unity. Objects stay
// live until destroyed; adding a component does what Unity does when it adds one to an active object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int lastId;
		private static readonly List<Object> live = new List<Object>();
		private readonly int id = ++lastId;

		public Object()
		{
			live.Add(this);
		}

		public int GetInstanceID()
		{
			return id;
		}

		/// <summary>
		/// Unity destroys at the end of the frame; here there are no frames, so at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			DestroyImmediate(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			live.Remove(obj);
			GameObject go = obj as GameObject;
			if (go != null)
			{
				live.Remove(go.transform);
				go.components.ForEach(c => live.Remove(c));
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return live.FindAll(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool active = true;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
		}

		/// <summary>
		/// As Unity does, the new component's serialized strings are empty rather than null, then its
		/// OnEnable runs.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (FieldInfo field in typeof(T).GetFields(all))
			{
				if (field.FieldType == typeof(string) && field.IsDefined(typeof(SerializeField)) && field.GetValue(component) == null)
				{
					field.SetValue(component, "");
				}
			}
			MethodInfo onEnable = typeof(T).GetMethod("OnEnable", all);
			if (onEnable != null)
			{
				onEnable.Invoke(component, null);
			}
			return component;
		}

		/// <summary>
		/// "/name" finds the root object of that name; every object here is a root.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in FindObjectsOfType(typeof(GameObject)))
			{
				if ("/" + go.name == name)
				{
					return go;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Vector3 TransformPoint(Vector3 point)
		{
			return point + position;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			return new T();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
