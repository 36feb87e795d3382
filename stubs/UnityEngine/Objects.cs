// Stands in for the Unity engine: objects, components and assets, with only the members the
// scripts, omni and play/ call. Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		/// <summary>
		/// A new object joins the scene being built or played.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public void SetActive(bool value) { activeSelf = value; }
		public void SetActiveRecursively(bool value)
		{
			activeSelf = value;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(value);
		}
		public void SendMessage(string methodName, object value = null) { Engine.send(this, methodName, value); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
		public Component GetComponent(string type) { return gameObject.components.Find(c => c.GetType().Name == type.Replace(" ", "")); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void Invoke(string methodName, float time) { Engine.invoke(this, methodName, time); }
		public void StartCoroutine(IEnumerator routine) { Engine.start_coroutine(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parent_;
		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform parent
		{
			get { return parent_; }
			set { parent_ = value; value.children.Add(this); }
		}
		public int GetChildCount() { return children.Count; }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	/// <summary>
	/// No physics engine: each frame the transform moves by velocity times deltaTime.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
	}

	public class Collider : Component { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main
		{
			get
			{
				GameObject o = Engine.objects.Find(g => g.activeSelf && g.tag == "MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
		public int width = 256, height = 256;
	}

	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class GUIStyle
	{
		public string name;
	}
}
