// Stand-in for the Unity engine's built-in components and physics queries. Nothing is rendered or
// heard: each sound started and each animation switched to is printed as one line.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public float fieldOfView = 60;

		// The camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(o => o.camera != null);
				return tagged == null ? null : tagged.camera;
			}
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float range = 10;
		public float intensity = 1;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;

		public void Play()
		{
			// isPlaying stays true here until Stop, unlike Unity, where it turns false when the
			// clip ends.
			isPlaying = true;
			Debug.Log(name + " plays " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale = 1)
		{
			Debug.Log(name + " plays " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("sound " + clip.name + " at " + position);
		}
	}

	public class Material : Object
	{
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;
	}

	// A sphere of the given radius around its transform.
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public float radius = 0.5f;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animation : Behaviour
	{
		string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a fresh state here, unlike Unity, which returns null.
				if (!states.ContainsKey(name))
				{
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		public void Play(string name)
		{
			if (playing != name)
			{
				playing = name;
				Debug.Log(this.name + " animates " + name);
			}
		}

		public void CrossFade(string name, float fadeLength)
		{
			// fadeLength is ignored and the switch is immediate, unlike Unity, which blends over
			// that time.
			Play(name);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		// The nearest enabled collider that the segment crosses, skipping any that holds the start.
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = -1)
		{
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			float length = Vector3.Distance(start, end);
			Vector3 direction = (end - start).normalized;
			foreach (Collider collider in Engine.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0).Select(o => o.collider))
			{
				if (collider == null || !collider.enabled)
				{
					continue;
				}
				Vector3 offset = start - collider.transform.position;
				float along = Vector3.Dot(offset, direction);
				float outside = Vector3.Dot(offset, offset) - collider.radius * collider.radius;
				float entry = -along - Mathf.Sqrt(along * along - outside);
				if (outside > 0 && entry >= 0 && entry <= length && entry < hitInfo.distance)
				{
					hitInfo = new RaycastHit { collider = collider, distance = entry };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
