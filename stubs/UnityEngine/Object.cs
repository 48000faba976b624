// Stand-in for the Unity engine (UnityEngine.dll, Unity 4 API): objects, components and behaviours.
// Nothing is drawn; Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";
		internal bool destroyed;

		// Unity: a destroyed object compares equal to null
		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here, because a component passed as the original
			// fails this cast. Unity instead clones the component's whole object and returns the
			// matching component.
			Transform t = ((GameObject)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject src = (GameObject)original;
			GameObject go = new GameObject(src.name + "(Clone)");
			go.tag = src.tag;
			go.transform.position = position;
			go.transform.rotation = rotation;
			go.transform.localScale = src.transform.localScale;
			// Components are copied member by member, so reference fields such as arrays stay
			// shared with the original, and child transforms are not cloned. Unity clones the
			// whole hierarchy and copies serialized data.
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				Component copy = c.Copy();
				copy.gameObject = go;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).started = false;
				go.components.Add(copy);
			}
			Engine.Awaken(new List<GameObject> { go });
			return go;
		}

		public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			if (go != null) go.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.Serialize(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public static GameObject Find(string name)
		{
			// This matches the name only. Unity's Find skips inactive objects and reads a name
			// containing '/' as a path.
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name);
		}

		// calls the method on every MonoBehaviour of the object, public or private
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(b, methodName, value);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
		public override string ToString() { return gameObject.name + " (" + GetType().FullName + ")"; }
	}

	public class Transform : Component
	{
		/// <summary>
		/// Position is always in world space, so unlike Unity, moving a parent does not move its
		/// children.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		Transform _parent;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return _parent; }
			set { if (_parent != null) _parent.children.Remove(this); _parent = value; if (value != null) value.children.Add(this); }
		}

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

		// self space: the move is turned by the rotation
		public void Translate(Vector3 v)
		{
			// Only the z angle turns the move, which matches Unity only for rotations about z
			// alone.
			float r = rotation.eulerAngles.z * Mathf.Deg2Rad;
			position += new Vector3(v.x * Mathf.Cos(r) - v.y * Mathf.Sin(r), v.x * Mathf.Sin(r) + v.y * Mathf.Cos(r), v.z);
		}

		public void Rotate(float x, float y, float z) { rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(x, y, z)); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }
}
