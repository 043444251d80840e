// Plays the host's part: starts the game on its title and runs frames from the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("title");
// LoadScene only names the scene to load; this first frame builds the title and prints its
// buttons, so the first command already has buttons to click.
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	int n = 0;
	// A command counts only with exactly two words and a whole number of 0 or more: "wait 3" gives
	// n = 3, while "wait" or "wait -1" gets the usage line.
	bool counted = words.Length == 2 && int.TryParse(words[1], out n) && n >= 0;
	if (counted && words[0] == "click") {
		Engine.Click(n);
		// In the first frame the clicked button acts, and the second loads any scene it asked for.
		Frames(2);
	}
	else if (counted && (words[0] == "up" || words[0] == "down" || words[0] == "left" || words[0] == "right")) {
		Engine.Hold(words[0]);
		Frames(n);
		Engine.Release(words[0]);
	}
	else if (counted && words[0] == "wait") Frames(n);
	else if (line.Trim() == "look") Look();
	else Console.WriteLine("usage: click N | up N | down N | left N | right N | wait N | look");
}

static void Frames(int n) {
	for (int i = 0; i < n; i++) Engine.Frame();
}

static void Look() {
	foreach (GameObject o in Engine.Active()) {
		if (o.GetComponent<MonoBehaviour>() == null) continue;
		Vector3 p = o.transform.position;
		SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
		Console.WriteLine(o.name + " " + o.tag + " " + p.x.ToString(CultureInfo.InvariantCulture) + "," + p.y.ToString(CultureInfo.InvariantCulture) + (sprite == null ? "" : " " + sprite.color));
	}
}
