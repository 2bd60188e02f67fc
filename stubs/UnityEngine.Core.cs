// Stand-in of the Unity engine (objects, components, coroutines and the frame loop): a plain host
// that lets the game's scripts run, with only the members that they and the other stand-ins call.
// Unity itself can't be had here; see README.md. Engine is the host's entry, not a Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object pA, Object pB)
		{
			bool aNull = (object)pA == null || pA.destroyed;
			bool bNull = (object)pB == null || pB.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(pA, pB);
		}

		public static bool operator !=(Object pA, Object pB)
		{
			return !(pA == pB);
		}

		public override bool Equals(object pOther)
		{
			return pOther is Object && this == (Object)pOther;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Destroys the object at the end of the frame, as Unity does.
		/// </summary>
		public static void Destroy(Object pObject)
		{
			// Removal here sends no OnDisable or OnDestroy, unlike Unity, which calls both on the
			// destroyed scripts.
			Engine.destroying.Add(pObject);
		}

		public static void DestroyImmediate(Object pObject)
		{
			Engine.Remove(pObject);
		}

		public static void DontDestroyOnLoad(Object pTarget)
		{
			GameObject gameObject = pTarget as GameObject;
			(gameObject ?? ((Component)pTarget).gameObject).dontDestroyOnLoad = true;
		}

		public static Object FindObjectOfType(Type pType)
		{
			foreach (Component component in FindObjectsOfType<Component>())
			{
				if (pType.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in Engine.objects)
			{
				if (gameObject.activeInHierarchy)
				{
					found.AddRange(gameObject.components.FindAll(pComponent => pComponent is T).ConvertAll(pComponent => (T)pComponent));
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		public int layer;
		private bool active = true;
		internal bool dontDestroyOnLoad;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string pName)
		{
			this.name = pName;
			this.AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return this.active; }
		}

		public bool activeInHierarchy
		{
			get { return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Calls OnEnable or OnDisable on the woken scripts of this object and its active children.
		/// </summary>
		public void SetActive(bool pValue)
		{
			bool wasActive = this.activeInHierarchy;
			this.active = pValue;
			if (wasActive != this.activeInHierarchy)
			{
				Engine.Switched(this, pValue ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>
		/// A script added here gets Awake, OnEnable and Start at the next Engine.Step.
		/// </summary>
		public T AddComponent<T>() where T : Component
		{
			// Unity calls Awake and OnEnable inside AddComponent on an active object; this stub
			// defers them, so fields set right after the call are already in place when they run.
			T component = Activator.CreateInstance<T>();
			component.gameObject = this;
			Transform newTransform = component as Transform;
			if (newTransform != null)
			{
				Transform old = this.transform;
				this.transform = newTransform;
				if (old != null)
				{
					this.components.Remove(old);
					newTransform.SetParent(old.parent);
					newTransform.localPosition = old.localPosition;
					newTransform.localRotation = old.localRotation;
					old.SetParent(null);
					while (old.childCount > 0)
					{
						old.GetChild(0).SetParent(newTransform);
					}
				}
			}
			this.components.Add(component);
			if (component is MonoBehaviour)
			{
				Engine.waking.Add(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in this.components)
			{
				if (component is T)
				{
					return (T)(object)component;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Calls the named method, whatever its access, on every script of this object.
		/// </summary>
		public void SendMessage(string pMethodName, object pValue = null)
		{
			// Unlike Unity, this stub also sends to inactive objects and stays silent when no
			// script has the method, where Unity's default logs an error.
			foreach (Component component in this.components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Engine.Send((MonoBehaviour)component, pMethodName, pValue);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;

		/// <summary>
		/// Runs the routine to its first yield now; Engine.Step resumes it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator pRoutine)
		{
			// Unity refuses to start a coroutine on an inactive object; this stub starts it
			// anyway.
			Coroutine coroutine = new Coroutine(this, pRoutine);
			if (coroutine.Advance())
			{
				Engine.coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public Coroutine StartCoroutine(string pMethodName)
		{
			return this.StartCoroutine((IEnumerator)Engine.Send(this, pMethodName, null));
		}

		public void StopCoroutine(Coroutine pRoutine)
		{
			Engine.coroutines.Remove(pRoutine);
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private int frame;
		private float time;

		internal Coroutine(MonoBehaviour pOwner, IEnumerator pRoutine)
		{
			this.owner = pOwner;
			this.routine = pRoutine;
		}

		internal bool Ready
		{
			get { return Engine.frame >= this.frame && Time.time >= this.time; }
		}

		internal bool Advance()
		{
			if (!this.routine.MoveNext())
			{
				return false;
			}
			WaitForSeconds wait = this.routine.Current as WaitForSeconds;
			this.frame = Engine.frame + 1;
			this.time = wait == null ? 0f : Time.time + wait.seconds;
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float pSeconds)
		{
			this.seconds = pSeconds;
		}
	}

	/// <summary>
	/// The host's frame loop: not a Unity API.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> waking = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static int frame;
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// One frame: Awake, OnEnable and Start for the scripts added since the last one, then
		/// FixedUpdate, the physics move, coroutines, Update and LateUpdate, then the frame's Destroy.
		/// </summary>
		public static void Step(float pDeltaTime)
		{
			frame++;
			Time.deltaTime = pDeltaTime;
			// Unlike Unity, smoothDeltaTime gets no smoothing and equals the raw step.
			Time.smoothDeltaTime = pDeltaTime;
			Time.time += pDeltaTime;
			for (List<MonoBehaviour> woken = waking.FindAll(Runs); woken.Count > 0; woken = waking.FindAll(Runs))
			{
				waking.RemoveAll(woken.Contains);
				foreach (MonoBehaviour behaviour in woken)
				{
					behaviour.awake = true;
					Send(behaviour, "Awake", null);
					if (behaviour.gameObject.activeInHierarchy)
					{
						Send(behaviour, "OnEnable", null);
					}
				}
				foreach (MonoBehaviour behaviour in woken)
				{
					if (Runs(behaviour))
					{
						// A Start that returns IEnumerator is only called here, so its body never
						// runs, whereas Unity runs it as a coroutine.
						Send(behaviour, "Start", null);
					}
				}
			}
			// FixedUpdate runs once per step with the step's time, not at Unity's fixed timestep,
			// which can run it zero or several times in a frame.
			Broadcast("FixedUpdate");
			if (Application.isPlaying)
			{
				Array.ForEach(Object.FindObjectsOfType<Rigidbody>(), pBody => pBody.Simulate(pDeltaTime));
			}
			// Coroutines resume before Update here, while Unity resumes yield null and
			// WaitForSeconds after Update.
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutines.Contains(coroutine) && (!Runs(coroutine.owner) || (coroutine.Ready && !coroutine.Advance())))
				{
					coroutines.Remove(coroutine);
				}
			}
			Broadcast("Update");
			Broadcast("LateUpdate");
			foreach (Object destroyed in destroying.ToArray())
			{
				Remove(destroyed);
			}
			destroying.Clear();
		}

		/// <summary>
		/// A new scene: destroys every object but those given to DontDestroyOnLoad.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.transform.parent == null && !gameObject.dontDestroyOnLoad)
				{
					Remove(gameObject);
				}
			}
			waking.RemoveAll(pBehaviour => pBehaviour == null);
			coroutines.RemoveAll(pCoroutine => pCoroutine.owner == null);
			destroying.Clear();
		}

		internal static void Remove(Object pObject)
		{
			GameObject gameObject = pObject as GameObject;
			pObject.destroyed = true;
			if ((object)gameObject != null)
			{
				objects.Remove(gameObject);
				gameObject.transform.SetParent(null);
				gameObject.components.ForEach(pComponent => pComponent.destroyed = true);
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					Remove(child.gameObject);
				}
			}
			else if (pObject is Component)
			{
				((Component)pObject).gameObject.components.Remove((Component)pObject);
			}
		}

		internal static void Switched(GameObject pGameObject, string pMessage)
		{
			foreach (Component component in pGameObject.components.ToArray())
			{
				if (component is MonoBehaviour && ((MonoBehaviour)component).awake && Plays((MonoBehaviour)component))
				{
					Send((MonoBehaviour)component, pMessage, null);
				}
			}
			foreach (Transform child in pGameObject.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
				{
					Switched(child.gameObject, pMessage);
				}
			}
		}

		/// <summary>
		/// Out of play mode only [ExecuteInEditMode] scripts run, as in the editor.
		/// </summary>
		private static bool Plays(MonoBehaviour pBehaviour)
		{
			return Application.isPlaying || pBehaviour.GetType().IsDefined(typeof(ExecuteInEditMode), true);
		}

		private static bool Runs(MonoBehaviour pBehaviour)
		{
			return pBehaviour != null && pBehaviour.gameObject.activeInHierarchy && Plays(pBehaviour);
		}

		private static void Broadcast(string pMessage)
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.awake && Runs(behaviour))
					{
						Send(behaviour, pMessage, null);
					}
				}
			}
		}

		/// <summary>
		/// Calls a message by name, whatever its access, on the script's class or its bases.
		/// </summary>
		internal static object Send(MonoBehaviour pBehaviour, string pMessage, object pValue)
		{
			string key = pBehaviour.GetType().FullName + "." + pMessage;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = pBehaviour.GetType(); type != null && method == null; type = type.BaseType)
				{
					method = Array.Find(type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), pMethod => pMethod.Name == pMessage && pMethod.GetParameters().Length <= 1);
				}
				methods[key] = method;
			}
			if (method == null)
			{
				return null;
			}
			object[] arguments = method.GetParameters().Length == 1 ? new object[] { pValue } : null;
			return method.Invoke(pBehaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float smoothDeltaTime;
		public static float time;
	}

	public static class Application
	{
		/// <summary>
		/// The host sets it false to act as the editor.
		/// </summary>
		public static bool isPlaying = true;
	}

	public static class Debug
	{
		public static void LogError(object pMessage)
		{
			Console.Error.WriteLine(pMessage);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this run, unlike Unity, which saves them between
		/// sessions.
		/// </summary>
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string pKey, int pDefaultValue)
		{
			int value;
			return values.TryGetValue(pKey, out value) ? value : pDefaultValue;
		}

		public static void SetInt(string pKey, int pValue)
		{
			values[pKey] = pValue;
		}
	}

	/// <summary>
	/// Unity's ShadowQuality has HardOnly between these two, so All is 2 there and 1 here.
	/// </summary>
	public enum ShadowQuality
	{
		Disable,
		All
	}

	public static class QualitySettings
	{
		private static int level;
		public static ShadowQuality shadows = ShadowQuality.All;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int pIndex)
		{
			level = pIndex;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public bool isStopped
		{
			get { return !this.isPlaying; }
		}

		public void Play()
		{
			// isPlaying stays true until Stop, whereas Unity's turns false once a non-looping
			// system has finished.
			this.isPlaying = true;
		}

		public void Stop()
		{
			this.isPlaying = false;
		}
	}

	public class AudioSource : Component
	{
		public float pitch = 1f;
		public float volume = 1f;
	}

	/// <summary>
	/// The editor's drawing: there is no renderer here, so nothing is drawn.
	/// </summary>
	public static class Gizmos
	{
		public static Color color;

		public static void DrawLine(Vector3 pFrom, Vector3 pTo)
		{
		}

		public static void DrawWireCube(Vector3 pCenter, Vector3 pSize)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// The limits are dropped here; Unity keeps them in the attribute's min and max fields.
		/// </summary>
		public RangeAttribute(float pMin, float pMax)
		{
		}
	}
}
