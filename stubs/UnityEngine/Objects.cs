// Stands in for Unity's engine: the objects and components that the scripts use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var component = original as Component;
			var source = component?.gameObject ?? original as GameObject;
			// The copy keeps the original's name, unlike Unity, which appends "(Clone)".
			var copy = source.Copy ();
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(component == null ? copy : (Object)copy.components[source.components.IndexOf (component)]);
		}

		public static void Destroy (Object obj)
		{
			// Accepts only whole objects: a component passed here throws on the cast, while Unity
			// removes just that component.
			Application.destroyed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();

		// Host side: a prefab is built but kept out of the running level.
		public GameObject (string name, bool prefab = false)
		{
			this.name = name;
			AddComponent<Transform> ();
			if (!prefab)
				Application.objects.Add (this);
		}

		public Transform transform => (Transform)components[0];

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public static GameObject FindWithTag (string tag) => Application.objects.FirstOrDefault (o => o.tag == tag);

		internal GameObject Copy ()
		{
			var copy = (GameObject)MemberwiseClone ();
			copy.components = components.Select (c => c.CopyTo (copy)).ToList ();
			Application.objects.Add (copy);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		/// <summary>
		/// Looks only at this object, because there is no hierarchy here; Unity also searches the
		/// children.
		/// </summary>
		public T GetComponentInChildren<T> () => gameObject.GetComponent<T> ();

		internal Component CopyTo (GameObject owner)
		{
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time)
		{
			Application.invokes.Add ((this, methodName, Time.timeSinceLevelLoad + time));
		}

		internal void Send (string message, object[] args)
		{
			var method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		/// <summary>
		/// Always world x whatever the rotation, unlike Unity.
		/// </summary>
		public Vector3 right => new Vector3 (1, 0, 0);

		/// <summary>
		/// Returns the direction unchanged, where Unity applies the rotation.
		/// </summary>
		public Vector3 TransformDirection (Vector3 direction) => direction;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public Vector3 position { get => transform.position; set => transform.position = value; }
	}

	public class Collider : Component { }

	public class ParticleSystem : Component
	{
		public float startSize = 1;
		public Color startColor = new Color (1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Material
	{
		public Color color;
	}

	public class TextMesh : Component
	{
		public string text;
	}
}
