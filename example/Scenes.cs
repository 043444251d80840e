// The game's scenes, built in code with the objects and inspector values that the scripts look up.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {
	public static void Register() {
		Engine.AddScene("title", Title);
		Engine.AddScene("credits", Credits);
		Engine.AddScene("pickcolor", PickColor);
		// Every level name shares the one Level builder, which tells the levels apart by the
		// active scene's name.
		foreach (string level in squarescript.levArr) Engine.AddScene(level, Level);
	}

	static GUIStyle Style(string name) {
		return new GUIStyle { name = name };
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static void Title() {
		title t = new GameObject("Title").AddComponent<title>();
		t.style = Style("play");
		t.style2 = Style("credits");
	}

	static void Credits() {
		credits c = new GameObject("Credits").AddComponent<credits>();
		c.style = Style("play");
		c.style2 = Style("back");
	}

	static void PickColor() {
		pickcolor p = new GameObject("PickColor").AddComponent<pickcolor>();
		p.pink = Style("pink");
		p.blue = Style("blue");
		p.green = Style("green");
		p.yellow = Style("yellow");
		p.purple = Style("purple");
		p.colorObj = new GameObject("ColorObj");
		p.colorObj.AddComponent<savecolor>();
	}

	static GameObject Put(string name, string tag, float x, float y) {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<BoxCollider2D>();
		return o;
	}

	static void Level() {
		// The level's place in squarescript.levArr, counted from 0, decides the coin goal and
		// which foes are active.
		int level = Array.IndexOf(squarescript.levArr, SceneManager.GetActiveScene().name);
		tilescript board = new GameObject("Board").AddComponent<tilescript>();
		board.columns = 16;
		board.rows = 10;
		board.prefab = new GameObject("Tile");
		// The template stays inactive, so it takes no part in frames, finds or collisions.
		board.prefab.SetActive(false);

		// Cell centres sit on half units, so the walls below fence the square into the 16 × 10
		// board: x from 0.5 to 15.5 and y from -0.5 to -9.5.
		GameObject square = Put("Square", "player_square", 0.5f, -0.5f);
		square.AddComponent<SpriteRenderer>();
		squarescript s = square.AddComponent<squarescript>();
		s.square = square;
		s.startX = s.leftWall = 0.5f;
		s.startY = s.upWall = -0.5f;
		s.rightWall = 15.5f;
		s.downWall = -9.5f;
		s.gui_money = new Text();
		s.style = Style("style");
		s.style2 = Style("home");
		s.winSound = Clip("win");
		s.loseSound = Clip("lose");
		s.coinSound = Clip("coin");
		s.aud = square.AddComponent<AudioSource>();
		s.coinTotal = 4;
		// Four coins are placed: the first level needs all four and later ones need three.
		s.coinGoal = level == 0 ? 4 : 3;

		// x runs 2.5, 4.5, 6.5, 8.5, giving four coins on the top row.
		for (float x = 2.5f; x < 9; x += 2) {
			coinscript c = Put("Coin", "coin", x, -0.5f).AddComponent<coinscript>();
			c.coin = c.gameObject;
			// As triggers, coins get OnTriggerEnter2D calls instead of collision calls.
			c.coin.GetComponent<Collider2D>().isTrigger = true;
			c.coinSound = Clip("coin");
			c.aud = c.coin.AddComponent<AudioSource>();
		}

		s.enemyObj = Put("Enemy", "enemy", 15.5f, -9.5f);
		s.enemyObj.AddComponent<enemy>();
		// The enemy appears from the second level on, and the collector, also tagged "enemy", from
		// the third.
		s.enemyObj.SetActive(level >= 1);
		s.collectObj = Put("Collector", "enemy", 15.5f, -0.5f);
		s.collectObj.AddComponent<collector>();
		s.collectObj.SetActive(level >= 2);
	}
}
