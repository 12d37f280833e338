// Stand-in for the Unity engine (UnityEngine): Unity is not part of this source and is not rebuilt.
// It holds the members that the game's scripts call, and the few that the example host needs to drive a frame.
// The scene is not in the source either: GameObject.Find of a name that no object has makes that object, as the scene would have held it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// as in Unity, a destroyed object equals null
		public static bool operator ==(Object x, Object y){
			return ReferenceEquals(x, y) || ((ReferenceEquals(x, null) || x.destroyed) && (ReferenceEquals(y, null) || y.destroyed));
		}
		public static bool operator !=(Object x, Object y){ return !(x == y); }
		public override bool Equals(object other){ return base.Equals(other); }
		public override int GetHashCode(){ return base.GetHashCode(); }

		// the copy holds the original's components and children
		public static Object Instantiate(Object original){
			GameObject copy = ((GameObject)original).clone(null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		public static void Destroy(Object obj){
			// Only a GameObject can be destroyed here, and at once; Unity also takes a lone
			// component and waits for the end of the frame.
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			go.remove_from_scene();
		}

		// the MonoBehaviours of the scene's active objects (the host runs their Start and Update)
		public static T[] FindObjectsOfType<T>() where T : Component {
			return GameObject.scene.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		// every object of the scene, active or not, until it is destroyed
		public static List<GameObject> scene = new List<GameObject>();

		// scene objects, their clones and Resources.Load's placeholders make a missing component or child on first use
		internal bool from_scene;
		internal List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name) : this(name, false){ scene.Add(this); }
		internal GameObject(string name, bool from_scene){
			this.name = name;
			this.from_scene = from_scene;
			activeSelf = true;
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value){ activeSelf = value; }

		public T GetComponent<T>() where T : Component {
			T found = components.OfType<T>().FirstOrDefault();
			if(found == null && from_scene){ found = AddComponent<T>(); }
			return found;
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name){
			// Inactive objects are found too, unlike Unity's GameObject.Find, which returns only
			// active ones.
			GameObject found = scene.FirstOrDefault(go => go.name == name);
			if(found == null){
				found = new GameObject(name, true);
				scene.Add(found);
			}
			return found;
		}

		// calls the method on each component of the object, as Unity does
		public void SendMessage(string methodName){
			bool received = false;
			foreach(Component component in components.ToArray()){
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if(method == null){ continue; }
				received = true;
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			if(!received){ Debug.LogError("SendMessage " + methodName + ": no receiver on " + name); }
		}

		internal GameObject clone(Transform parent){
			GameObject copy = new GameObject(name, from_scene);
			scene.Add(copy);
			copy.activeSelf = activeSelf;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			copy.transform.parent = parent;
			foreach(Component component in components){
				if(component is Transform){ continue; }
				copy.components.Add(component.copy_to(copy));
			}
			foreach(Transform child in transform.children){
				child.gameObject.clone(copy.transform);
			}
			return copy;
		}

		internal void remove_from_scene(){
			scene.Remove(this);
			destroyed = true;
			foreach(Transform child in transform.children){
				child.gameObject.remove_from_scene();
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal Component copy_to(GameObject go){
			// A shallow copy: a reference into the original's hierarchy still points there; Unity
			// points it into the copy.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = go;
			return copy;
		}
	}

	public class MonoBehaviour : Component {}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal List<Transform> children = new List<Transform>();
		Transform parent_transform;

		public Transform parent {
			get { return parent_transform; }
			set {
				if(parent_transform != null){ parent_transform.children.Remove(this); }
				// The local position, rotation and scale stay as they are; Unity keeps the world
				// ones instead.
				parent_transform = value;
				if(value != null){ value.children.Add(this); }
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index){ return children[index]; }

		public Transform Find(string name){
			// Only a direct child's name matches; Unity's Transform.Find also takes a path such as
			// "a/b".
			Transform found = children.FirstOrDefault(child => child.gameObject.name == name);
			if(found == null && gameObject.from_scene){
				GameObject made = new GameObject(name, true);
				if(GameObject.scene.Contains(gameObject)){ GameObject.scene.Add(made); }
				made.transform.parent = this;
				found = made.transform;
			}
			return found;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString(){ return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z){
			Quaternion rotation = new Quaternion();
			rotation.eulerAngles = new Vector3(x, y, z);
			return rotation;
		}
	}

	public static class Screen {
		public static int width = 720;
		public static int height = 1120;
	}

	public static class Application {
		public static int targetFrameRate = 30;
		// set by Quit: the host ends after the frame
		public static bool quit_requested = false;

		public static void OpenURL(string url){ Debug.Log("Application.OpenURL: " + url); }

		public static void Quit(){
			Debug.Log("Application.Quit");
			quit_requested = true;
		}
	}

	// keys in a text file, written on every change: $PLAYERPREFS, else PlayerPrefs.txt in the working folder
	public static class PlayerPrefs {
		static string loaded_path;
		static Dictionary<string, string> keys;

		static Dictionary<string, string> load(){
			string path = Environment.GetEnvironmentVariable("PLAYERPREFS");
			if(string.IsNullOrEmpty(path)){ path = "PlayerPrefs.txt"; }
			if(path != loaded_path){
				loaded_path = path;
				keys = new Dictionary<string, string>();
				if(File.Exists(path)){
					foreach(string line in File.ReadAllLines(path)){
						string[] pair = line.Split('\t', 2);
						if(pair.Length == 2){ keys[pair[0]] = pair[1]; }
					}
				}
			}
			return keys;
		}

		static void save(){
			File.WriteAllLines(loaded_path, keys.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static int GetInt(string key, int defaultValue){
			int value;
			// An int stored with SetString reads back as an int; Unity gives defaultValue for a
			// key of the other type.
			return int.TryParse(GetString(key, string.Empty), out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value){ SetString(key, value.ToString()); }

		public static string GetString(string key, string defaultValue){
			string value;
			return load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value){
			load()[key] = value;
			save();
		}

		public static void DeleteKey(string key){
			if(load().Remove(key)){ save(); }
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		// the key released in this frame, set by the host
		public static KeyCode released_key = KeyCode.None;

		public static bool GetKeyUp(KeyCode key){ return key == released_key; }
	}

	public static class Time {
		// set by the host each frame
		public static float deltaTime;
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int Range(int min, int max){ return generator.Next(min, max); }
	}

	public static class Resources {
		// the art is not in the source: a blank placeholder, outside the scene; cast to another asset type it is null
		public static Object Load(string path){ return new GameObject(path, true); }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
		public static void LogError(object message){ Console.WriteLine("Error: " + message); }
	}

	public class AudioClip : Object {}
	public class Texture2D : Object {}
	public class Material : Object {}
	public class TextAsset : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		// a missing clip plays nothing
		public void Play(){ isPlaying = clip != null; }
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
	}

	public class BoxCollider : Component {
		public Vector3 size;
	}

	public class AndroidJavaObject {}

	// stands in for the Android plugin's Java class and Unity's player class: calls are logged, static fields are kept
	public class AndroidJavaClass : AndroidJavaObject {
		static Dictionary<string, Dictionary<string, object>> static_fields = new Dictionary<string, Dictionary<string, object>>();
		string class_name;

		public AndroidJavaClass(string className){
			class_name = className;
			if(!static_fields.ContainsKey(className)){ static_fields[className] = new Dictionary<string, object>(); }
		}

		public void CallStatic(string methodName, params object[] args){
			Debug.Log(class_name + "." + methodName + "(" + string.Join(", ", args.Select(arg => arg ?? "null")) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args){
			CallStatic(methodName, args);
			return default(T);
		}

		public void SetStatic<T>(string fieldName, T val){ static_fields[class_name][fieldName] = val; }

		public T GetStatic<T>(string fieldName){
			object value;
			return static_fields[class_name].TryGetValue(fieldName, out value) ? (T)value : default(T);
		}
	}
}
