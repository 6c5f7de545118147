// A stand-in for the Unity engine: only the members that the scripts in src/ call,
// and the few that the host in example/ needs to drive them, each doing its plain work.
using System.Collections.Generic;

namespace UnityEngine {
	
	public class Object {
		public string name;
		
		// a live copy of a GameObject
		public static Object Instantiate(Object original) {
			// This stub copies only the name and position; Unity clones every component and child
			// too.
			GameObject o = (GameObject)original;
			GameObject copy = new GameObject(o.name+"(Clone)");
			copy.transform.position = o.transform.position;
			return copy;
		}
		
		public static void Destroy(Object obj) {
			// This stub removes the object at once; Unity destroys it after the current frame's
			// updates.
			GameObject.live.Remove((GameObject)obj);
		}
	}
	
	public class GameObject : Object {
		public static List<GameObject> live = new List<GameObject>(); // the objects of the loaded level
		public List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		public Animation animation = new Animation();
		public Renderer renderer = new Renderer();
		
		public GameObject(string name) {
			this.name = name;
			live.Add(this);
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}
	
	public class Behaviour : Component {}
	
	public class MonoBehaviour : Behaviour {}
	
	public class TextMesh : Component {
		public string text;
	}
	
	public class Transform {
		public Vector3 position;
	}
	
	public class Animation {
		public string clip; // the clip that plays
		float fade; // how long it has faded to another clip
		
		public void Play(string name) {
			clip = name;
			fade = 0;
		}
		
		// the clip plays once the fade of 0.3 seconds is over
		public void CrossFade(string name) {
			if(clip == null || clip != name && (fade += Time.deltaTime) >= 0.3f) {
				Play(name);
			}
		}
	}
	
	public class Renderer {
		public Material material = new Material();
	}
	
	public class Material {
		public Color color;
		
		public void SetColor(string name, Color color) {
			this.color = color;
		}
	}
	
	// a blank placeholder
	public class Texture : Object {
		public Texture(string name) {
			this.name = name;
		}
	}
	
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0,0,0);
		public static readonly Vector3 up = new Vector3(0,1,0);
		public static readonly Vector3 right = new Vector3(1,0,0);
		
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
		}
		
		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x*d,a.y*d,a.z*d);
		}
		
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = System.Math.Clamp(t,0f,1f);
			return new Vector3(a.x+(b.x-a.x)*t,a.y+(b.y-a.y)*t,a.z+(b.z-a.z)*t);
		}
	}
	
	public struct Vector2 {
		public static readonly Vector2 zero = new Vector2();
	}
	
	public struct Rect {
		public float x, y, width, height;
		
		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
	
	public struct Color {
		public float r, g, b;
	}
	
	public static class Input {
		public static List<string> keys = new List<string>(); // the keys down in this frame, set by the host
		
		public static bool GetKey(string name) {
			return keys.Contains(name);
		}
		
		/// <summary>
		/// This stub gives true on every frame the key is listed, unlike Unity, which gives true
		/// only in the frame it goes down.
		/// </summary>
		public static bool GetKeyDown(string name) {
			return keys.Contains(name);
		}
	}
	
	public static class GUI {
		public static List<string> screen = new List<string>(); // a line for each thing drawn in this frame
		public static string click; // the text of the button that the host clicks in this frame
		
		// draws a line; true when the host clicks its text
		internal static bool Draw(string what, string text) {
			screen.Add(what+": "+string.Join(" ",text.Split('\n',System.StringSplitOptions.RemoveEmptyEntries)));
			return click != null && text.Contains(click);
		}
		
		public static void DrawTexture(Rect position, Texture image) {
			Draw("texture",image.name);
		}
		
		public static bool Button(Rect position, string text) {
			return Draw("button",text);
		}
		
		public static void Box(Rect position, string text) {
			Draw("box",text);
		}
		
		public static void Label(Rect position, string text) {
			Draw("label",text);
		}
		
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
			return scrollPosition;
		}
		
		public static void EndScrollView() {}
	}
	
	public static class GUILayout {
		public static void Label(string text) {
			GUI.Draw("label",text);
		}
		
		public static bool Button(string text) {
			return GUI.Draw("button",text);
		}
	}
	
	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}
	
	public static class Time {
		public static float deltaTime = 1/60f; // a fixed frame time
	}
	
	public static class Random {
		static System.Random random = new System.Random();
		
		// max left out
		public static int Range(int min, int max) {
			return random.Next(min,max);
		}
		
		public static float Range(float min, float max) {
			return min+(float)random.NextDouble()*(max-min);
		}
	}
	
	// records what the host does once the frame ends
	public static class Application {
		public static string[] levels; // the levels in build order, set by the host
		public static int load = -1;
		public static bool quit;
		
		public static void LoadLevel(string name) {
			load = System.Array.IndexOf(levels,name);
		}
		
		public static void LoadLevel(int index) {
			load = index;
		}
		
		public static void Quit() {
			quit = true;
		}
	}
	
}
