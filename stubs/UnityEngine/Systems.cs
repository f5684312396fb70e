// Stand-in for the Unity engine (not the engine): input, time, screen, the immediate-mode GUI (which
// records what it draws in place of a renderer), logging, levels, saved preferences and web forms.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>
	/// The state of one frame, set by the host. The host has a mouse and keys, no touch screen.
	/// </summary>
	public static class Input {
		static int held, before;
		static string key;
		static Vector3 mouse;

		internal static void Next(Vector2 position, int buttons, string pressed) {
			before = held;
			held = buttons;
			key = pressed;
			mouse = new Vector3(position.x, position.y, 0f);
			Event.current.character = pressed != null && pressed.Length == 1 ? pressed[0] : '\0';
			GUI.click = GetMouseButtonDown(0) ? new Vector2(mouse.x, Screen.height - mouse.y) : (Vector2?)null;
		}

		/// <summary>
		/// Pixels from the bottom-left of the screen.
		/// </summary>
		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return (held & (1 << button)) != 0; }
		public static bool GetMouseButtonDown(int button) { return GetMouseButton(button) && (before & (1 << button)) == 0; }
		public static bool anyKeyDown { get { return key != null || (held & ~before) != 0; } }
		public static bool GetKeyDown(string name) { return key == name; }
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index), "no touch screen"); }
	}

	public static class Time {
		public static float deltaTime { get { return Host.step; } }
	}

	public static class Screen {
		public static int width = 480, height = 800;
	}

	public static class SystemInfo {
		const string product = "/sys/class/dmi/id/product_name";
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string deviceModel { get { return File.Exists(product) ? File.ReadAllText(product).Trim() : RuntimeInformation.OSArchitecture.ToString(); } }
	}

	public class Event {
		public static readonly Event current = new Event();
		public char character;
	}

	/// <summary>
	/// Each call is recorded in Host.drawn with its rect in screen pixels; a Button or Toggle
	/// answers a left click that falls in it in that frame, and the first one to answer takes it.
	/// </summary>
	public static class GUI {
		public static int depth;
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static Vector2? click;
		static GUISkin current;
		static readonly GUISkin standard = new GUISkin { name = "default" };
		static readonly Stack<Matrix4x4> views = new Stack<Matrix4x4>();

		public static GUISkin skin { get { return current ?? standard; } set { current = value; } }

		internal static void Reset() {
			depth = 0;
			color = Color.white;
			matrix = Matrix4x4.identity;
			current = null;
			views.Clear();
		}

		static void Draw(string kind, string text, Rect r) {
			Vector2 a = matrix.Apply(r.x, r.y), b = matrix.Apply(r.x + r.width, r.y + r.height);
			Host.drawn.Add(new Drawn { kind = kind, text = text, rect = new Rect(a.x, a.y, b.x - a.x, b.y - a.y), alpha = color.a, depth = depth,
				angle = (float)(Math.Round(Math.Atan2(matrix.m10, matrix.m00) * 180 / Math.PI, 2)) });
		}

		static bool Clicked(Rect r) {
			if (click == null || !r.Contains(matrix.Unapply(click.Value))) return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", image ? image.name : string.Empty, position); }
		public static void Label(Rect position, string text) { Draw("Label", text, position); }
		public static void Box(Rect position, string text) { Draw("Box", text, position); }

		public static bool Button(Rect position, string text) {
			Draw("Button", text, position);
			return Clicked(position);
		}

		public static bool Button(Rect position, Texture image) {
			Draw("Button", image ? image.name : string.Empty, position);
			return Clicked(position);
		}

		public static bool Toggle(Rect position, bool value, string text) {
			Draw("Toggle", (value ? "[x] " : "[ ] ") + text, position);
			return Clicked(position) ? !value : value;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			Draw("ScrollView", string.Empty, position);
			views.Push(matrix);
			matrix = matrix * Matrix4x4.TRS(new Vector3(position.x - scrollPosition.x, position.y - scrollPosition.y, 0f), Quaternion.identity, new Vector3(1f, 1f, 1f));
			return scrollPosition;
		}

		public static void EndScrollView() { matrix = views.Pop(); }
	}

	public static class GUIUtility {
		/// <summary>
		/// Turns what is drawn next by angle degrees (clockwise on the screen) about the pivot.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
			Vector3 one = new Vector3(1f, 1f, 1f);
			GUI.matrix = GUI.matrix * Matrix4x4.TRS(new Vector3(pivotPoint.x, pivotPoint.y, 0f), Quaternion.Euler(0f, 0f, angle), one)
				* Matrix4x4.TRS(new Vector3(-pivotPoint.x, -pivotPoint.y, 0f), Quaternion.identity, one);
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Host.drawn.Add(new Drawn { kind = "DrawLine", from = start, to = end, color = color }); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { Host.drawn.Add(new Drawn { kind = "DrawRay", from = start, to = start + dir, color = color }); }
	}

	/// <summary>
	/// Handed to the host at the end of the frame.
	/// </summary>
	public static class Application {
		public static void LoadLevel(string name) { Host.levelRequest = name; }
		public static void LoadLevel(int index) { Host.levelRequest = index; }
		public static void Quit() { Host.quitRequest = true; }
		public static void CancelQuit() { Host.quitRequest = false; }
	}

	public static class Resources {
		public static Object Load(string path) { return Host.Resource(path); }
	}

	/// <summary>
	/// Kept in PlayerPrefs.json in the working folder, so a later run sees what an earlier one stored.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.json";

		static Dictionary<string, string> Read() {
			return File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
		}

		static void Write(string key, string value) {
			Dictionary<string, string> all = Read();
			all[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(all));
		}

		public static int GetInt(string key, int defaultValue) {
			string v;
			int i;
			return Read().TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { Write(key, value.ToString()); }
		public static void SetString(string key, string value) { Write(key, value); }
	}

	public class WWWForm {
		internal readonly MultipartFormDataContent content = new MultipartFormDataContent();

		public void AddField(string fieldName, string value) { content.Add(new StringContent(value), fieldName); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) {
			ByteArrayContent part = new ByteArrayContent(contents);
			part.Headers.ContentType = MediaTypeHeaderValue.Parse(mimeType);
			// The file name goes in the encoded form, which takes any text.
			part.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + fieldName + "\"", FileNameStar = fileName };
			content.Add(part);
		}
	}

	/// <summary>
	/// Posts the form as multipart/form-data when made and waits for the answer, so it is done by
	/// the next line.
	/// </summary>
	public class WWW {
		public readonly bool isDone;
		public readonly string error, text = string.Empty;

		public WWW(string url, WWWForm form) {
			try {
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) }) {
					HttpResponseMessage answer = client.PostAsync(url, form.content).GetAwaiter().GetResult();
					text = answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// The game's files import this namespace and use nothing from it.
	/// </summary>
	internal static class Unused { }
}
