// Stand-in for the Unity engine's built-in components (camera, GUI, renderer, collider, animation,
// audio): no drawing or sound, only the state that the scripts set and read.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera mainCamera => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public static class GUI
	{
		// The host's side: the label of the button pressed in the next frame.
		public static string pressed;

		public static bool Button(Rect position, string text) => text == pressed;
	}

	public class Texture : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(1f, 1f, 1f);
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class Material
	{
		public Vector2 offset;

		public void SetTextureOffset(string propertyName, Vector2 offset) => this.offset = offset;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	// A box of the given size around the object's position.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal bool Overlaps(Collider o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + o.size.y
				&& System.Math.Abs(a.z - b.z) * 2 < size.z + o.size.z;
		}
	}

	public class Animation : Behaviour
	{
		public string playing;

		public void Play(string animation) => playing = animation;
	}

	// A one-shot sound plays for the frame it starts in (no clip is loaded); a looping one until stopped.
	public class AudioSource : Behaviour
	{
		public bool loop;
		private bool playing;
		private float startTime;

		public bool isPlaying => playing && (loop || Time.time == startTime);

		public void Play()
		{
			playing = true;
			startTime = Time.time;
		}

		public void Stop() => playing = false;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
