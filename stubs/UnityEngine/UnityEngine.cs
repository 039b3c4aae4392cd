// Stands in for the Unity engine, which does not run here: only the members that src/ and example/
// call, each doing what the engine does for them, and PlayerLoop.RunFrame, which runs one frame.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }

		public override string ToString() { return "("+x+", "+y+", "+z+")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x=x; this.y=y; this.z=z; this.w=w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public class Object
	{
		internal static readonly List<GameObject> scene=new List<GameObject>();

		public string name { get; set; }

		/// <summary>
		/// Copies the object, its components and its children as a new root. Fields of the copied
		/// components that point inside the original point at the copies; other references stay shared.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> copies=new Dictionary<Object, Object>();
			GameObject clone=Copy(original, copies);
			foreach(Component copy in copies.Values.OfType<Component>())
				for(Type t=copy.GetType(); t!=typeof(Component); t=t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.DeclaredOnly))
						f.SetValue(copy, Remap(f.GetValue(copy), copies));
			clone.transform.position=position;
			clone.transform.rotation=rotation;
			return clone;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy=new GameObject(original.name);
			Transform from=original.transform, to=copy.transform;
			copy.SetActive(original.activeSelf);
			to.position=from.position;
			to.rotation=from.rotation;
			to.localScale=from.localScale;
			copies[original]=copy;
			copies[from]=to;
			foreach(Component c in original.components.Where(k => k!=from))
			{
				Component cc=(Component)c.MemberwiseClone();
				cc.gameObject=copy;
				copy.components.Add(cc);
				copies[c]=cc;
			}
			foreach(Transform child in from.children)
				Copy(child.gameObject, copies).transform.parent=to;
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			if(value is Object[] list)
			{
				Object[] mapped=(Object[])list.Clone();
				for(int i=0; i<mapped.Length; i++)
					mapped[i]=(Object)Remap(mapped[i], copies);
				return mapped;
			}
			return value is Object o&&copies.TryGetValue(o, out Object copy)?copy:value;
		}

		/// <summary>Takes the object and its children out of the scene.</summary>
		public static void Destroy(GameObject obj)
		{
			scene.Remove(obj);
			foreach(Transform child in obj.transform.children)
				Destroy(child.gameObject);
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType<Component>().FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>The components of that type on the scene's active objects, in the order they were made.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components=new List<Component>();

		public Transform transform { get; private set; }

		public bool activeSelf { get; private set; }=true;

		public bool activeInHierarchy { get { return activeSelf&&(transform.parent==null||transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name=name;
			transform=AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) { activeSelf=value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component=new T();
			component.gameObject=this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children=new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation=Quaternion.identity;
		public Vector3 localScale=new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform=value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) { return children[index]; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object { }

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine to its first yield now; PlayerLoop resumes it when it is due.</summary>
		public void StartCoroutine(IEnumerator routine) { PlayerLoop.Resume(routine); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds=seconds; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints=new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }

		public static void SetInt(string key, int value) { ints[key]=value; }
	}

	/// <summary>
	/// Runs frames as the engine does: the time advances, each new active script's Start runs once,
	/// then the coroutines that are due, then Update.
	/// </summary>
	public static class PlayerLoop
	{
		static double time;
		static int frame;
		static readonly HashSet<MonoBehaviour> started=new HashSet<MonoBehaviour>();
		static readonly List<(IEnumerator routine, int frame, double time)> waiting=new List<(IEnumerator, int, double)>();

		// A yielded WaitForSeconds resumes in the first frame at least that long after; anything
		// else in the next frame.
		internal static void Resume(IEnumerator routine)
		{
			if(routine.MoveNext())
				waiting.Add((routine, frame+1, time+((routine.Current as WaitForSeconds)?.seconds??0)));
		}

		public static void RunFrame(float deltaTime)
		{
			time+=deltaTime;
			frame++;
			foreach(MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
				if(started.Add(script))
					Call(script, "Start");
			foreach(var due in waiting.Where(w => w.frame<=frame&&w.time<=time).ToList())
			{
				waiting.Remove(due);
				Resume(due.routine);
			}
			foreach(MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>().Where(started.Contains))
				Call(script, "Update");
		}

		static void Call(MonoBehaviour script, string method)
		{
			script.GetType().GetMethod(method, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic)?.Invoke(script, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Selectable : Component
	{
		public bool interactable=true;
	}

	public class Button : Selectable { }

	public class Slider : Selectable { }

	public class Text : Component
	{
		public string text;
	}
}
