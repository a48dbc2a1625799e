// Stand-in for the Unity engine (UnityEngine), not the engine: the components and assets that the
// game's scripts use. They hold their settings; no sound, animation, physics or drawing runs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class Texture2D : Object
	{
		public int width, height;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioRolloffMode rolloffMode;
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AnimationState
	{
		public int layer;
		public float length;
	}

	/// <summary>
	/// Legacy animation: clips are named states; the host sets their lengths.
	/// </summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get { return playing != null; } }

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void CrossFade(string animation, float fadeLength) { playing = animation; }
		public void Blend(string animation, float targetWeight, float fadeLength) { playing = animation; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	/// <summary>
	/// Moves its object by the motion given; there is no ground or wall to stop it.
	/// </summary>
	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public float mass = 1, drag;
		public bool isKinematic;
	}

	public class Camera : Behaviour
	{
		public static Camera[] allCameras
		{
			get { return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Camera>()).Where(c => c.enabled).ToArray(); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.forward);
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}
}
