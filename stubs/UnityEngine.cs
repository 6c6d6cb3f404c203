// Stand-in for the Unity engine: what src/ calls, and Engine, which runs a scene without physics.
using System.Collections;
using System.Reflection;

namespace UnityEngine.UI { class Placeholder { } }

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// A destroyed GameObject still tests true here, unlike Unity, where a destroyed object
		/// compares equal to null.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
		/// <summary>
		/// Only a GameObject leaves the scene here, at once, and a component passed in is ignored;
		/// Unity destroys any Object and defers it until after the current frame's updates.
		/// </summary>
		public static void Destroy(Object o) => Engine.scene.Remove(o as GameObject);
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		List<Component> components = new();

		public GameObject() { transform = AddComponent<Transform>(); Engine.scene.Add(this); }

		public T AddComponent<T>() where T : Component, new()
		{
			components.Add(new T { gameObject = this });
			return (T)components[^1];
		}

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();
		public bool CompareTag(string tag) => this.tag == tag;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
	}

	public class WaitForSeconds(float seconds) { internal float seconds = seconds; }

	public class Transform : Component
	{
		public Vector3 position, forward = new(0, 0, 1);

		public void LookAt(Transform target) => forward = (target.position - position).normalized;

		// Along forward only: src/ moves along no other axis.
		public void Translate(float x, float y, float z) => position += forward * z;
	}

	public record struct Vector3(float x, float y, float z)
	{
		internal Vector3 normalized => this * (1 / MathF.Sqrt(x * x + y * y + z * z));
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	}

	public record struct Color(float r, float g, float b, float a = 1);
	public class Material { public Color color; }
	public class Renderer : Component { public Material[] materials = { }; }
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Collider : Component { }
	public class Light : Behaviour { }
	public class AudioSource : Behaviour { }
	public class NavMeshAgent : Behaviour { }
	public class NavMesh { }
	public enum KeyCode { H }

	public static class Input
	{
		internal static KeyCode[] keysDown;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Time { public static float deltaTime, time; }

	public static class Mathf
	{
		public static float MoveTowards(float current, float target, float maxDelta) =>
			current + Math.Clamp(target - current, -maxDelta, maxDelta);
	}

	public static class Engine
	{
		public static readonly List<GameObject> scene = new();
		static readonly List<(IEnumerator routine, float at)> waiting = new();

		public static void Frame(float deltaTime, params KeyCode[] keysDown)
		{
			Time.time += Time.deltaTime = deltaTime;
			Input.keysDown = keysDown;
			foreach (var script in scene.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
			{
				if (!script.started) Send(script, "Start");
				script.started = true;
				Send(script, "Update");
			}
			foreach (var wait in waiting.Where(w => w.at <= Time.time).ToArray())
			{
				waiting.Remove(wait);
				Resume(wait.routine);
			}
		}

		public static void Trigger(Component obj, Component trigger)
		{
			foreach (var script in obj.gameObject.GetComponents<MonoBehaviour>()) Send(script, "OnTriggerEnter", trigger.GetComponent<Collider>());
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext()) waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		static void Send(MonoBehaviour script, string message, params object[] args) =>
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(script, args);
	}
}
