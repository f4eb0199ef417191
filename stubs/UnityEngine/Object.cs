// Stand-in for the Unity engine, which can't be had here: objects, components and behaviours, with only
// the members that src/ and example/ call. Engine.cs runs their messages.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>Puts a copy of the object, its components and children into the level.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The cast limits this stub to GameObjects, and any other Object throws
			// InvalidCastException; Unity also copies a component passed in, together with its
			// GameObject.
			GameObject copy = Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent) {
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, active = original.active };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component component in original.components) {
				// MemberwiseClone leaves a copied script's fields pointing at the original's
				// objects, children included; Unity points references within the copied hierarchy
				// at their copies.
				if (!(component is Transform)) copy.Add(component.Copy());
			}
			foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>Removes a GameObject and its children at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			// A component passed in is ignored here, while Unity destroys that component.
			if (obj is GameObject gameObject) Engine.destroyed.Add(gameObject);
		}

		public static void DontDestroyOnLoad(Object target) {
			// A component passed in is ignored here, while Unity keeps that component's whole
			// GameObject.
			if (target is GameObject gameObject) Engine.kept.Add(gameObject);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

		public Component AddComponent(Type componentType) => Add((Component)Activator.CreateInstance(componentType));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		internal Component Add(Component component) {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>Setting it keeps the world position and rotation, as the engine does.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) {
			if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
			else rotation = Quaternion.Euler(xAngle, yAngle, zAngle) * rotation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(xAngle, yAngle, zAngle, Space.Self);

		public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z, Space.Self);

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += rotation * translation;

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float toDegrees = 180 / MathF.PI;
			rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		internal List<(IEnumerator routine, float resumeAt)> routines = new List<(IEnumerator, float)>();

		public static void print(object message) => Console.WriteLine(message);

		/// <summary>Runs the routine up to its first yield; Engine resumes it when its wait is over.</summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Guard(() => {
				if (routine.MoveNext()) routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
			});
		}

		public void StopAllCoroutines() => routines.Clear();

		public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));

		IEnumerator Repeat(string methodName, float time, float repeatRate) {
			yield return new WaitForSeconds(time);
			while (true) {
				Engine.Send(this, methodName);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		internal override Component Copy() {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.awoken = copy.started = false;
			copy.routines = new List<(IEnumerator, float)>();
			return copy;
		}
	}

	/// <summary>Counts scaled time, so a timeScale of 0 holds it.</summary>
	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
