// Stand-in for the Unity engine, which no registry serves: a plain in-memory scene with only the
// members the game's scripts call and the few a host or a test reads back. It draws, plays and
// simulates nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity copies the original with its components and rotation; this makes an empty
			// object named original.name plus (Clone) and ignores the rotation.
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			return clone;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new();

		private readonly List<Component> components = new();

		public string tag = "Untagged";

		public Transform transform;

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SendMessage(string methodName)
		{
			// Silent when no component has the method, and only public parameterless methods are
			// found; Unity logs an error by default and also reaches non-public methods.
			foreach (Component component in components.ToList())
			{
				component.GetType().GetMethod(methodName, Type.EmptyTypes)?.Invoke(component, null);
			}
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position;
	}

	public record struct Vector3(float x, float y, float z);

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public static class Resources
	{
		// The prefabs' art is missing: a blank placeholder named path.
		public static Object Load(string path) => new Object { name = path };
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> ints = new();

		public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => ints[key] = value;

		public static void Save() { }

		public static void DeleteAll() => ints.Clear();
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animation : Component
	{
		private string playing;

		public bool isPlaying => playing != null;

		public void Play() => playing = "";

		public void Play(string animation) => playing = animation;

		public bool IsPlaying(string animation) => playing == animation;
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Collider2D : Component { }

	public enum RigidbodyType2D { Dynamic, Kinematic }

	public class Rigidbody2D : Component
	{
		public RigidbodyType2D bodyType;
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		private static Scene active;

		public static void LoadScene(int sceneBuildIndex)
		{
			// Empties the scene at once, where Unity swaps scenes on the next frame.
			GameObject.scene.Clear();
			active = new Scene { buildIndex = sceneBuildIndex };
		}

		public static Scene GetActiveScene() => active;
	}
}
