//  Stand-in for Unity's scene objects (UnityEngine): Object, GameObject, Component,
//  Behaviour, MonoBehaviour, Transform and the coroutines, with the members the game's scripts call.
//  Not the engine: scripts are found and called by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static List<Object> to_destroy = new List<Object>();
		internal bool destroyed;

		public virtual string name { get; set; }

		//  false for null and for a destroyed object
		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		//  takes the object out at the end of the frame
		public static void Destroy(Object obj)
		{
			to_destroy.Add(obj);
		}

		internal static void DestroyPending()
		{
			foreach (Object obj in to_destroy.ToArray()) obj.DestroyNow();
			to_destroy.Clear();
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}
	}

	//  the script runs in the editor too; there is no editor here
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();

		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(obj => obj.name == name);
		}

		//  the components of a type on every object of the scene
		internal static List<T> All<T>() where T : Component
		{
			List<T> all = new List<T>();
			foreach (GameObject obj in scene.ToArray()) foreach (Component component in obj.GetComponents(typeof(T))) all.Add((T)component);
			return all;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(string type)
		{
			return components.Find(component => component.GetType().Name == type);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(component => type.IsInstanceOfType(component));
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(component => type.IsInstanceOfType(component)).ToArray();
		}

		//  calls the method on the scripts of this object and its parents
		public void SendMessageUpwards(string method_name, SendMessageOptions options)
		{
			bool received = false;
			for (Transform t = transform; t; t = t.parent) if (t.gameObject.Send(method_name)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + method_name + " has no receiver!");
		}

		//  calls the method on each script of this object that has it
		internal bool Send(string method_name, params object[] args)
		{
			bool received = false;
			foreach (Component script in GetComponents(typeof(MonoBehaviour))) if (((MonoBehaviour)script).Call(method_name, args)) received = true;
			return received;
		}

		internal override void DestroyNow()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component component in components) component.DestroyNow();
			if (transform.parent) transform.parent.children.Remove(transform);
			scene.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public void SendMessageUpwards(string method_name, SendMessageOptions options)
		{
			gameObject.SendMessageUpwards(method_name, options);
		}
	}

	public class Behaviour : Component
	{
		//  a disabled script gets no Update or OnGUI
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		//  runs the routine at once up to its first yield
		public void StartCoroutine_Auto(IEnumerator routine)
		{
			Coroutine.Start(this, routine);
		}

		//  calls a script method by name, as Unity does; false when the script has none
		internal bool Call(string method_name, params object[] args)
		{
			MethodInfo method;
			if (!methods.TryGetValue((GetType(), method_name), out method))
			{
				method = GetType().GetMethod(method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(GetType(), method_name)] = method;
			}
			if (method == null) return false;
			//  an exception in a script is logged and the frame goes on
			try
			{
				method.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}

	public sealed class Transform : Component
	{
		Transform parent_transform;
		internal List<Transform> children = new List<Transform>();
		Vector3 local_position;
		Quaternion local_rotation = Quaternion.identity;

		public Vector3 localScale = new Vector3(1, 1, 1);

		//  a child keeps its place in the world when it is parented, then moves with its parent
		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				Vector3 world_position = position;
				Quaternion world_rotation = rotation;
				if (parent_transform) parent_transform.children.Remove(this);
				parent_transform = value;
				if (value) value.children.Add(this);
				position = world_position;
				rotation = world_rotation;
			}
		}

		public Vector3 position
		{
			get { return parent_transform ? parent_transform.position + parent_transform.rotation * local_position : local_position; }
			set { local_position = parent_transform ? Quaternion.Inverse(parent_transform.rotation) * (value - parent_transform.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parent_transform ? parent_transform.rotation * local_rotation : local_rotation; }
			set { local_rotation = parent_transform ? Quaternion.Inverse(parent_transform.rotation) * value : value; }
		}

		//  finds a child by its path below this transform, "a/b/c"
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found.children.Find(child => child.name == part);
				if (!found) return null;
			}
			return found;
		}

		//  turns about its own axes, in degrees
		public void Rotate(float x, float y, float z)
		{
			local_rotation = local_rotation * Quaternion.Euler(x, y, z);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	//  a routine started by StartCoroutine_Auto, resumed each frame after Update
	public sealed class Coroutine
	{
		static List<Coroutine> running = new List<Coroutine>();
		MonoBehaviour owner;
		IEnumerator routine;
		float wake_time;
		int step_frame;

		internal static void Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine();
			coroutine.owner = owner;
			coroutine.routine = routine;
			if (coroutine.Step()) running.Add(coroutine);
		}

		//  yield return null resumes next frame; WaitForSeconds once its time has passed
		bool Step()
		{
			step_frame = Time.frameCount;
			if (!routine.MoveNext()) return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wake_time = wait != null ? Time.time + wait.seconds : 0;
			return true;
		}

		//  a destroyed object's coroutines end
		internal static void ResumeAll()
		{
			foreach (Coroutine coroutine in running.ToArray())
			{
				if (!coroutine.owner) running.Remove(coroutine);
				else if (coroutine.step_frame < Time.frameCount && Time.time >= coroutine.wake_time && !coroutine.Step()) running.Remove(coroutine);
			}
		}
	}
}
