// Stand-in for Unity's built-in components and physics: Camera, audio, Rigidbody, Collider,
// Renderer and Material hold their values, and audio logs each play and stop; there is no physics
// world, so the casts find nothing.
namespace UnityEngine
{
	public class Camera : Component
	{
		public Color backgroundColor;
		public float nearClipPlane = 0.3f;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool playOnAwake = true;

		/// <summary>
		/// In this stub it stays true after Play until Stop, even for a clip that does not loop; in
		/// Unity it turns false when such a clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("Sound: " + clip?.name + ", volume " + volume.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("Sound: " + clip?.name + " stops");
		}
	}

	public enum AudioVelocityUpdateMode
	{
		Auto,
		Fixed
	}

	public class AudioListener : Component
	{
		public AudioVelocityUpdateMode velocityUpdateMode;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public class Collider : Component
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = { new Material() };
	}

	public struct LayerMask
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			return false;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, LayerMask layerMask)
		{
			hitInfo = default;
			return false;
		}
	}

	public class TooltipAttribute : System.Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public class RangeAttribute : System.Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}
}
