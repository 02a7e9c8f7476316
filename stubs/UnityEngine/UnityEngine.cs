// A plain stand-in for the Unity engine, which is the host of these scripts and is not on these
// machines. It holds only what the scripts call, plus the little a host needs to build a scene and
// give it input; it renders nothing. Its source compiles into the game's assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component { }

	/// <summary>
	/// The objects of the loaded level; loading another level removes them.
	/// </summary>
	public class GameObject
	{
		internal static List<GameObject> _scene = new List<GameObject>();

		public string name;
		public string tag = "Untagged";
		public Transform transform;
		private List<Component> _components = new List<Component>();

		public GameObject(string _name)
		{
			name = _name;
			transform = AddComponent<Transform>();
			_scene.Add(this);
		}

		/// <summary>
		/// Runs the new component's Awake, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T _component = new T();
			_component.gameObject = this;
			_components.Add(_component);
			Invoke(_component, "Awake");
			return _component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component _component in _components)
				if (_component is T)
					return (T)_component;
			return null;
		}

		/// <summary>
		/// Calls the method of that name, private ones too, on every component that has it.
		/// </summary>
		public void SendMessage(string _methodName)
		{
			foreach (Component _component in _components.ToArray())
				Invoke(_component, _methodName);
		}

		public static GameObject FindGameObjectWithTag(string _tag)
		{
			return _scene.Find(o => o.tag == _tag);
		}

		private static void Invoke(Component _component, string _methodName)
		{
			MethodInfo _method = _component.GetType().GetMethod(_methodName,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (_method != null)
				_method.Invoke(_component, null);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float _x, float _y, float _width, float _height)
		{
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);

		/// <summary>
		/// The camera of the object tagged "MainCamera".
		/// </summary>
		public static Camera mainCamera
		{
			get
			{
				GameObject _object = GameObject.FindGameObjectWithTag("MainCamera");
				return _object == null ? null : _object.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 _position)
		{
			Ray _ray = new Ray();
			_ray.origin = _position;
			return _ray;
		}
	}

	/// <summary>
	/// A rectangle in screen pixels that Physics.Raycast can hit.
	/// </summary>
	public class Collider : Component
	{
		public Rect rect;
	}

	public static class Physics
	{
		public static bool Raycast(Ray _ray, out RaycastHit _hit, float _maxDistance)
		{
			_hit = new RaycastHit();
			foreach (GameObject _object in GameObject._scene)
			{
				Collider _collider = _object.GetComponent<Collider>();
				if (_collider != null
					&& _ray.origin.x >= _collider.rect.x && _ray.origin.x < _collider.rect.x + _collider.rect.width
					&& _ray.origin.y >= _collider.rect.y && _ray.origin.y < _collider.rect.y + _collider.rect.height)
				{
					_hit.transform = _object.transform;
					return true;
				}
			}
			return false;
		}
	}

	/// <summary>
	/// The host sets the mouse state before each frame.
	/// </summary>
	public static class Input
	{
		public static bool buttonDown, buttonUp;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int _button)
		{
			return _button == 0 && buttonDown;
		}

		public static bool GetMouseButtonUp(int _button)
		{
			return _button == 0 && buttonUp;
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName = "";
		public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayScene")).FullName;

		/// <summary>
		/// The objects of the current level go, as the engine unloads them.
		/// </summary>
		public static void LoadLevel(string _name)
		{
			GameObject._scene.Clear();
			loadedLevelName = _name;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Random
	{
		private static System.Random _random = new System.Random();

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range(int _min, int _max)
		{
			return _random.Next(_min, _max);
		}
	}

	public class Sprite
	{
		public string name;
	}

	public class Material { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// The state of the last CrossFade, for the host to read.
		/// </summary>
		public string crossFadedState;
		private Dictionary<string, int> _integers = new Dictionary<string, int>();

		public void CrossFade(string _stateName, float _transitionDuration)
		{
			crossFadedState = _stateName;
		}

		public void SetInteger(string _name, int _value)
		{
			_integers[_name] = _value;
		}

		public int GetInteger(string _name)
		{
			int _value;
			_integers.TryGetValue(_name, out _value);
			return _value;
		}
	}

	public class GUIStyle { }

	public struct Color { }

	public static class Debug
	{
		public static void Log(object _message)
		{
			Console.WriteLine(_message);
		}
	}

	public class TextAsset
	{
		public string text;
	}

	/// <summary>
	/// Loads from the Resources folder beside the running program.
	/// </summary>
	public static class Resources
	{
		public static object Load(string _path, Type _type)
		{
			string _folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string[] _files = Directory.Exists(_folder) ? Directory.GetFiles(_folder, _path + ".*") : new string[0];
			if (_files.Length == 0 || _type != typeof(TextAsset))
				return null;
			TextAsset _asset = new TextAsset();
			_asset.text = File.ReadAllText(_files[0]);
			return _asset;
		}
	}
}

namespace UnityEngine.UI { }
