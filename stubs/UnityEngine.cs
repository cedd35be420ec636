// Stand-in for the Unity engine and the phone it runs on.
using System;
using System.IO;

namespace UnityEngine {
	/// <summary>A field that the scene sets.</summary>
	public class SerializeField : Attribute {
	}

	/// <summary>A script of the scene.</summary>
	public class MonoBehaviour {
	}

	/// <summary>An object of the scene, shown or hidden.</summary>
	public class GameObject {
		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value) {
			activeSelf = value;
		}
	}

	/// <summary>A sound asset.</summary>
	public class AudioClip {
		public string name;
	}

	/// <summary>Writes sounds' names to the console.</summary>
	public class AudioSource {
		public void PlayOneShot (AudioClip clip) {
			Console.WriteLine ("Sound: " + clip.name);
		}
	}

	/// <summary>Blank placeholders: no art exists.</summary>
	public static class Resources {
		public static T Load<T> (string path) where T : AudioClip, new() {
			return new T { name = Path.GetFileName (path) };
		}
	}

	/// <summary>Writes to the console.</summary>
	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	/// <summary>The device, as settings.</summary>
	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string persistentDataPath = Path.GetTempPath ();
		public static string streamingAssetsPath = AppContext.BaseDirectory;
	}
}
