// Stand-in for Unity's engine (UnityEngine): input and screen, only what the game and the example
// host call. Not Unity: the host feeds one pointer and key releases; on Android the pointer is also
// a touch.
namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Input
	{
		static bool held, down, up, moved;
		static KeyCode keyUp;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		public static int touchCount
		{
			get { return Application.platform == RuntimePlatform.Android && (held || up) ? 1 : 0; }
		}

		public static Touch GetTouch(int index)
		{
			TouchPhase phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : moved ? TouchPhase.Moved : TouchPhase.Stationary;
			return new Touch { position = mousePosition, phase = phase };
		}

		// Device input from the host, for the next frame.
		public static void Press(Vector3 position) { mousePosition = position; held = down = true; }
		public static void MoveTo(Vector3 position) { moved = true; mousePosition = position; }
		public static void Release() { held = false; up = true; }
		public static void ReleaseKey(KeyCode key) { keyUp = key; }

		// What lasts one frame only.
		internal static void EndFrame() { down = up = moved = false; keyUp = KeyCode.None; }
	}
}
