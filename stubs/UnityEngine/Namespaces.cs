// A plain stand-in for the Unity engine, which can't run here: its scene manager, UI text and UnityScript's array.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static void LoadScene(string sceneName) {
			Engine.next = sceneName;
		}

		public static Scene GetActiveScene() {
			return new Scene { name = Engine.scene };
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		string value;

		public string text {
			get { return value; }
			set {
				// Unlike Unity, a change is also printed.
				if (value != this.value) Console.WriteLine("text " + value);
				this.value = value;
			}
		}
	}
}

namespace UnityScript.Lang {
	public class Array : List<object> {
		public void Push(object value) {
			Add(value);
		}
	}
}
