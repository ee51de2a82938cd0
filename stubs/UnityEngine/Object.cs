// Stand-in for the Unity engine (the host, not rebuilt): the scene's objects and components, only the members that the scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// a live copy at the root, its scripts not yet started
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The copy keeps the original's name and the rotation argument is ignored, unlike
			// Unity, which appends "(Clone)" to the name and applies the rotation.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Passing a Component throws an InvalidCastException in this stub, unlike Unity, which
		/// destroys just that component.
		/// </summary>
		public static void Destroy(Object obj, float t) => Engine.m_Destroys.Add(((GameObject)obj, Engine.m_Now + t));

		public static T[] FindObjectsOfType<T>() where T : Component => Engine.m_Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		private List<Component> m_Components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.m_Objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => GetComponents<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => m_Components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			m_Components.Add(component);
			return component;
		}

		// active objects only
		public static GameObject Find(string name) => Engine.m_Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.m_Components = m_Components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform.parent = parent;
			foreach (GameObject child in Children())
				child.Copy(copy.transform);
			return copy;
		}

		internal List<GameObject> Children() => Engine.m_Objects.Where(o => o.transform.parent == transform).ToList();
		internal bool Below(GameObject root) => this == root || transform.parent != null && transform.parent.gameObject.Below(root);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		// this object's and all below it
		public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponents<T>().Concat(gameObject.Children().SelectMany(o => o.transform.GetComponentsInChildren<T>())).ToArray();

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.m_Invokes.Add((this, methodName, Engine.m_Now + time, repeatRate));
		public void CancelInvoke() => Engine.m_Invokes.RemoveAll(i => i.behaviour == this);

		// the scripts' messages are private, so they are called by name
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	// positions only, no rotation or scale
	public class Transform : Component
	{
		public Transform parent { get; internal set; }
		public Vector3 localPosition;
		public Vector3 forward = new Vector3(0, 0, 1);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		// keeps the world position
		public void SetParent(Transform parent)
		{
			Vector3 world = position;
			this.parent = parent;
			position = world;
		}

		public Transform FindChild(string name) => gameObject.Children().FirstOrDefault(o => o.name == name)?.transform;
		public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;
	}
}
