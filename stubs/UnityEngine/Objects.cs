// Stand-in for the Unity engine's objects and components (not Unity): a scene of GameObjects, each
// holding its components, with only the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideAndDontSave = 61 }

	public class Object
	{
		string objectName = "";
		internal bool destroyed;
		public HideFlags hideFlags;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// False for null and for an object that was destroyed, as in Unity.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>
		/// Removal is immediate here, sending OnDisable and OnDestroy at once, while Unity destroys
		/// after the current Update loop; a destroyed component also stays in its object's list, so
		/// GetComponent can still return it, though it tests false.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if (go != null) Host.Remove(go);
			obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject;
			if (go == null) go = ((Component)target).gameObject;
			go.keepOnLoad = true;
		}

		// Clones a GameObject, or the GameObject of a component and then returns the clone's
		// matching component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject copy = source.Clone(position, rotation);
			if (component != null)
				return copy.components[source.components.IndexOf(component)];
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

		public Component GetComponent(Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// The new script is woken only on the next Host.Frame, with Awake, Main and Start in turn;
		/// Unity calls Awake during AddComponent itself.
		/// </summary>
		public Component AddComponent(Type type) {
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Any tag is accepted and an unknown one just gives an empty array; Unity throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Host.objects.FindAll(go => go.tag == tag).ToArray();
		}

		internal GameObject Clone(Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = transform.localScale;
			for (int i = 1; i < components.Count; i++)
				copy.components.Add(components[i].Copy());
			// References to this object or its components now point to the copy's.
			foreach (Component component in copy.components)
				for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(component);
						Component other = value as Component;
						if (value == this)
							field.SetValue(component, copy);
						else if (other != null && other.gameObject == this)
							field.SetValue(component, copy.components[components.IndexOf(other)]);
					}
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

		internal Component Copy() {
			Component copy = (Component)MemberwiseClone();
			copy.awoken = false;
			return copy;
		}
	}

	// Transforms have no parents here: local and world space are the same.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public Vector3 TransformPoint(float x, float y, float z) {
			return position + rotation * Vector3.Scale(localScale, new Vector3(x, y, z));
		}

		public void LookAt(Transform target) { LookAt(target, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Invoke { target = this, method = methodName, due = Host.time + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
