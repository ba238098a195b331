// Stand-in for the Unity engine's modules that the game's scripts use: input, saved preferences,
// physics queries, cameras, particles, audio, UI, pointer events and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Input
	{
		static bool held, wasHeld;
		static Vector3 mouse, lastMouse;
		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
		// The mouse's move this frame, at the engine's default sensitivity of 0.1 a pixel.
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? (mouse.x - lastMouse.x) * 0.1f : 0;
		// The host feeds the mouse only, so there are no touches.
		public static Touch[] touches => new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];

		// Host hook: the mouse button's state and the pointer's place for the coming frame.
		public static void SetMouse(bool down, Vector3 position) { held = down; mouse = position; }
		internal static void EndFrame() { wasHeld = held; lastMouse = mouse; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	// Keeps its keys in memory, and in a JSON file once a host names one in File.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static string File
		{
			get => file;
			set
			{
				file = value;
				prefs = new Dictionary<string, object>();
				if (file == null || !System.IO.File.Exists(file)) return;
				foreach (JsonProperty p in JsonDocument.Parse(System.IO.File.ReadAllText(file)).RootElement.EnumerateObject())
					prefs[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
			}
		}

		public static IEnumerable<KeyValuePair<string, object>> All => prefs.OrderBy(p => p.Key).ToList();
		public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static void DeleteAll() { prefs.Clear(); Set(null, null); }

		static void Set(string key, object value)
		{
			if (key != null) prefs[key] = value;
			if (file != null) System.IO.File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

	public static class Application
	{
		// The game is built for Android, so its Android-only paths run.
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		// Tests the ray against each active collider's box, unrotated, around its object's position.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (BoxCollider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()))
			{
				if (!c.enabled) continue;
				Vector3 min = c.transform.position + c.center - c.size / 2, max = min + c.size;
				float near = 0, far = float.MaxValue;
				bool hit = Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far);
				if (hit && near < best) { best = near; hitInfo = new RaycastHit { collider = c, distance = near }; }
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(d) < 1e-8f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
			return near <= far;
		}
	}

	public class Camera : Behaviour
	{
		public const int ScreenWidth = 1280, ScreenHeight = 720;
		public float fieldOfView = 60;
		public static Camera main =>
			Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 d = new Vector3((pos.x / ScreenWidth * 2 - 1) * h * ScreenWidth / ScreenHeight, (pos.y / ScreenHeight * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class ParticleSystem : Component
	{
		internal bool playing;
		internal double started;
		// Plays when its object is switched on, for this many seconds.
		public float duration = 1;
		public bool IsAlive(bool withChildren) => playing && Engine.now - started < duration;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("[sound] " + clip?.name + " at volume " + AudioListener.volume);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
	}

	public class Sprite : Object { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The switch happens at the start of the next frame; an asynchronous load lets the scene that
		// asked for it run one more frame with its progress at 0.
		public static void LoadScene(string sceneName)
		{
			Engine.pending = sceneName;
			Engine.pendingFrame = Engine.frame;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			LoadScene(sceneName);
			Engine.pendingFrame++;
			return Engine.pendingOp = new AsyncOperation();
		}
	}
}
