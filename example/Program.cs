/*
 * Runs the game's scripts without the engine: BuildScene creates one instance of each script type
 * in the assembly, fills their empty serialized fields and sends the start-up messages; Send
 * invokes a method named on a line, and Screen turns labels and shown or hidden objects into text.
 * Main and the tests drive the scene through these same three calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Plays the engine's part: builds and starts the scene, then sends it each typed line.</summary>
public static class Program {

	private const BindingFlags members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

	public static void Main (string[] installedPackages) {
		LabCave.Bridge.InstalledPackages.UnionWith (installedPackages);
		Dictionary<string, MonoBehaviour> scene = BuildScene ();
		string line = "";
		do {
			Send (scene, line);
			foreach (KeyValuePair<string, string> item in Screen (scene))
				Console.WriteLine (item.Key + ": " + item.Value);
		} while ((line = Console.ReadLine ()) != null);
	}

	/// <summary>
	/// Components are keyed by short type name, so two script types sharing one name make
	/// ToDictionary throw. A null serialized field gets the scene component of its type's name,
	/// else a new instance; fields already holding a value, including any value-type field, keep
	/// it. Each message reaches every component before the next one begins.
	/// </summary>
	public static Dictionary<string, MonoBehaviour> BuildScene () {
		Dictionary<string, MonoBehaviour> scene = typeof (Program).Assembly.GetTypes ()
			.Where (type => type.IsSubclassOf (typeof (MonoBehaviour)))
			.ToDictionary (type => type.Name, type => (MonoBehaviour)Activator.CreateInstance (type));
		foreach (MonoBehaviour component in scene.Values)
			foreach (FieldInfo field in serializedFields (component).Where (field => field.GetValue (component) == null))
				field.SetValue (component, scene.ContainsKey (field.FieldType.Name) ? scene[field.FieldType.Name] : Activator.CreateInstance (field.FieldType));
		foreach (string message in new[] { "Awake", "OnEnable", "Start" })
			foreach (MonoBehaviour component in scene.Values)
				component.GetType ().GetMethod (message, members)?.Invoke (component, null);
		return scene;
	}

	/// <summary>
	/// Splitting on both space and dot turns "Dialog.OnAcceptClicked" into a component and a
	/// method; any further words pass through bool.Parse, so only bool arguments work.
	/// </summary>
	public static void Send (Dictionary<string, MonoBehaviour> scene, string line) {
		string[] words = line.Split (' ', '.');
		MethodInfo method = scene.ContainsKey (words[0]) && words.Length > 1 ? scene[words[0]].GetType ().GetMethod (words[1], members) : null;
		if (method != null)
			method.Invoke (scene[words[0]], words.Skip (2).Select (word => (object)bool.Parse (word)).ToArray ());
		else if (line != "")
			Console.WriteLine ("No component method " + line);
	}

	public static Dictionary<string, string> Screen (Dictionary<string, MonoBehaviour> scene) {
		Dictionary<string, string> screen = new Dictionary<string, string> ();
		foreach (MonoBehaviour component in scene.Values)
			foreach (FieldInfo field in serializedFields (component)) {
				string name = component.GetType ().Name + "." + field.Name;
				if (field.GetValue (component) is UILabel label)
					screen[name] = label.text;
				if (field.GetValue (component) is GameObject gameObject)
					screen[name] = gameObject.activeSelf ? "shown" : "hidden";
			}
		return screen;
	}

	private static IEnumerable<FieldInfo> serializedFields (MonoBehaviour component) {
		return component.GetType ().GetFields (members).Where (field => field.IsDefined (typeof (SerializeField)));
	}
}
