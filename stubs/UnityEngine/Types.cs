// Stand-in for the Unity engine (the host, not rebuilt): values, input, time, raycasts and plain components, only the members that the scripts call.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		/// <summary>
		/// A zero vector gives NaN components here, unlike Unity, which returns the zero vector
		/// when the length is near zero.
		/// </summary>
		public Vector3 normalized => this * (1 / MathF.Sqrt(Dot(this, this)));
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public static Color red => new Color();
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		// the nearest active collider on the ray, each a sphere around its position
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				Vector3 to = c.transform.position - ray.origin;
				float along = Vector3.Dot(to, ray.direction);
				// NaN where the ray passes the sphere by
				float distance = along - MathF.Sqrt(c.radius * c.radius - Vector3.Dot(to, to) + along * along);
				if (distance >= 0 && distance < nearest)
				{
					nearest = distance;
					hit.point = ray.origin + ray.direction * distance;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Component
	{
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		// orthographic along +z, one screen unit to one world unit
		public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, transform.position.z), direction = new Vector3(0, 0, 1) };
	}

	// set by the host
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool leftButtonDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && leftButtonDown;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		private static System.Random m_Random = new System.Random();
		public static int Range(int min, int max) => m_Random.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * m_Random.Next(1000001) / 1000000f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		// editor-only drawing: nothing to do here
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop is called, while in Unity it turns false when a
		/// non-looping clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class LineRenderer : Component
	{
		private Vector3[] m_Positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;
		public Vector3 GetPosition(int index) => m_Positions[index];
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class Rigidbody : Component
	{
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
	}
}
