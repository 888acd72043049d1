// Stand-in for the engine's player loop: it holds the scene, adds components as the engine does,
// runs their messages and coroutines frame by frame, feeds them input and keeps what they draw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> scene = new List<GameObject>();

		// What the frame's OnGUI drew, and every line the engine printed since the reset.
		public static readonly List<string> draws = new List<string>();

		public static readonly List<string> log = new List<string>();

		internal static readonly List<Object> destroyed = new List<Object>();

		internal static KeyCode? key;

		internal static Vector2? click;

		static readonly List<Routine> routines = new List<Routine>();

		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
			public int frame;
		}

		// An empty scene at time 0; prefs come from the file, or start empty when it is null.
		public static void Reset(string prefsFile)
		{
			scene.Clear();
			draws.Clear();
			log.Clear();
			destroyed.Clear();
			routines.Clear();
			started.Clear();
			key = null;
			click = null;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			PlayerPrefs.Load(prefsFile);
		}

		public static void Say(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}

		// Input for the next frame, in GUI coordinates (origin top left).
		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
		}

		public static void Press(KeyCode pressed)
		{
			key = pressed;
		}

		// The engine's collision message: obj touches other.
		public static void Collide(GameObject obj, GameObject other)
		{
			Collision collision = new Collision { contacts = new[] { new ContactPoint { otherCollider = other.GetComponent<Collider>() } } };
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList())
			{
				Send(behaviour, "OnCollisionEnter", collision);
			}
		}

		public static void Frame()
		{
			frame++;
			draws.Clear();
			List<MonoBehaviour> behaviours = scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(started.Add).ToList())
			{
				Send(behaviour, "Start");
			}
			behaviours.ForEach(b => Send(b, "Update"));
			foreach (Routine routine in routines.ToList())
			{
				if (routine.frame < frame && Time.time >= routine.resumeAt)
				{
					Step(routine);
				}
			}
			behaviours.ForEach(b => Send(b, "LateUpdate"));
			// A click is a GUI event of its own, handled in a pass before the frame's repaint pass.
			if (click != null)
			{
				behaviours.ForEach(b => Send(b, "OnGUI"));
				click = null;
				draws.Clear();
			}
			behaviours.ForEach(b => Send(b, "OnGUI"));
			foreach (Object gone in destroyed)
			{
				scene.Remove(gone as GameObject);
				Component component = gone as Component;
				if (component != null)
				{
					component.gameObject.components.Remove(component);
				}
				routines.RemoveAll(r => r.owner == gone || r.owner.gameObject == gone);
			}
			destroyed.Clear();
			key = null;
			Time.time += Time.timeScale / 60;
		}

		internal static Component AddComponent(GameObject owner, Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (owner.GetComponent(required.m_Type0) == null)
				{
					AddComponent(owner, required.m_Type0);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = owner;
			// The serializer gives each public field of a serializable class a fresh instance.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type fieldType = field.FieldType;
				if (fieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(fieldType) && fieldType.GetConstructor(Type.EmptyTypes) != null && field.GetValue(component) == null)
				{
					field.SetValue(component, Activator.CreateInstance(fieldType));
				}
			}
			owner.components.Add(component);
			Send(component, "Main");
			Send(component, "Awake");
			return component;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
		}

		// Calls the message if the component has it; one that returns IEnumerator runs as a coroutine.
		// As in the engine, an exception is printed and the frame goes on.
		static void Send(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null);
			if (method == null)
			{
				return;
			}
			try
			{
				IEnumerator routine = method.Invoke(target, args) as IEnumerator;
				if (routine != null)
				{
					StartCoroutine((MonoBehaviour)target, routine);
				}
			}
			catch (Exception e)
			{
				Exception cause = e.InnerException ?? e;
				Say(cause.GetType().Name + ": " + cause.Message);
			}
		}
	}
}
