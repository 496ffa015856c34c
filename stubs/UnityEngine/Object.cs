// Stand-in for the Unity engine (Unity 4 API): objects, components and the transform hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		protected string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy(Object obj)
		{
			// A component passed here fails the cast, unlike Unity, which would remove just that
			// component.
			Engine.destroyed.Add((GameObject)obj);
		}

		// An active copy of a GameObject with its children and its components' field values.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Copy((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			// The clone is always activated here, whereas Unity gives the clone the original's
			// active state.
			copy.SetActive(true);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component component in original.components)
			{
				if (!(component is Transform))
				{
					// Fields are copied shallowly: references to the original or its children
					// still point there, while Unity redirects them into the clone.
					component.CopyTo(copy);
				}
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform);
			}
			return copy;
		}
	}

	// What GameObject and Component share: the component look-up and its shortcuts.
	public abstract class ComponentHolder : Object
	{
		public abstract GameObject gameObject { get; }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in gameObject.components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}

	public class GameObject : ComponentHolder
	{
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { owner = this });
			Engine.objects.Add(this);
		}

		public override GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.owner = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			// Only whole names match; Unity also accepts a path with slashes.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// An undefined tag just gives an empty array here, unlike Unity, which throws.
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : ComponentHolder
	{
		internal GameObject owner;

		public override GameObject gameObject { get { return owner; } }

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		internal virtual void CopyTo(GameObject target)
		{
			Component copy = (Component)MemberwiseClone();
			copy.owner = target;
			target.components.Add(copy);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.Step(this, routine);
		}

		internal override void CopyTo(GameObject target)
		{
			base.CopyTo(target);
			MonoBehaviour copy = (MonoBehaviour)target.components[target.components.Count - 1];
			copy.awoken = copy.started = false;
		}
	}

	public enum Space { World, Self }

	// A child keeps its offset from its parent and follows it; rotations are held as Euler angles
	// and a parent's are added to its children's.
	public class Transform : Component
	{
		public Vector3 localPosition;
		Vector3 localEuler;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Vector3 worldEuler = eulerAngles;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = worldPosition;
				eulerAngles = worldEuler;
			}
		}

		public Vector3 position
		{
			// The offset is not turned by the parent's rotation, unlike Unity, so a turning parent
			// leaves its children in place.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return localEuler; }
			set { localEuler = Wrap(value); }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEuler : Wrap(parentTransform.eulerAngles + localEuler); }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 forward
		{
			get
			{
				Vector3 e = eulerAngles * Mathf.Deg2Rad;
				return new Vector3(Mathf.Sin(e.y) * Mathf.Cos(e.x), -Mathf.Sin(e.x), Mathf.Cos(e.y) * Mathf.Cos(e.x));
			}
		}

		public Transform Find(string name)
		{
			// Searches direct children only, by whole name; Unity also follows slash paths.
			return children.Find(c => c.name == name);
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		// Adds to the Euler angles, which is the same in both spaces for a turn about one axis.
		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			localEulerAngles = localEuler + eulers;
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = Mathf.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-Mathf.Atan2(d.y, flat), Mathf.Atan2(d.x, d.z), 0) * Mathf.Rad2Deg;
		}

		static Vector3 Wrap(Vector3 e)
		{
			return new Vector3(Mathf.Repeat(e.x, 360), Mathf.Repeat(e.y, 360), Mathf.Repeat(e.z, 360));
		}
	}
}
