// Stand-in for the Unity engine (the host, not rebuilt): the frame loop that runs the scripts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> m_Objects = new List<GameObject>();
		internal static List<(MonoBehaviour behaviour, string method, float due, float rate)> m_Invokes = new List<(MonoBehaviour, string, float, float)>();
		internal static List<(GameObject obj, float due)> m_Destroys = new List<(GameObject, float)>();
		internal static float m_Now;
		private static HashSet<MonoBehaviour> m_Started = new HashSet<MonoBehaviour>();

		// loading a scene anew clears the old one
		public static void Clear()
		{
			m_Objects.Clear();
			m_Invokes.Clear();
			m_Destroys.Clear();
			m_Started.Clear();
			m_Now = 0;
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			m_Now += deltaTime;
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (b.gameObject.activeInHierarchy && m_Started.Add(b))
					b.Call("Start");
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				foreach (MonoBehaviour b in hit.collider.gameObject.GetComponents<MonoBehaviour>())
					b.Call("OnMouseDown");
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
				if (m_Started.Contains(b))
					b.Call("Update");
			for (int i = 0; i < m_Invokes.Count; i++)
			{
				var invoke = m_Invokes[i];
				if (invoke.due <= m_Now)
				{
					m_Invokes[i] = (invoke.behaviour, invoke.method, invoke.due + invoke.rate, invoke.rate);
					invoke.behaviour.Call(invoke.method);
				}
			}
			foreach (var destroy in m_Destroys.Where(d => d.due <= m_Now).ToList())
			{
				m_Destroys.Remove(destroy);
				// Removing the object and everything below it from the list calls no OnDestroy,
				// unlike Unity.
				m_Objects.RemoveAll(o => o.Below(destroy.obj));
			}
		}
	}
}
