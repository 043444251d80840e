using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so that the tests run one at a time: the engine's state is static.
public class GameTests {
	/// <summary>
	/// Collects all standard output, such as the scene, buttons, text and sound lines, so tests can
	/// check their order.
	/// </summary>
	StringWriter screen = new StringWriter();

	public GameTests() {
		Console.SetOut(screen);
		Scenes.Register();
	}

	static void Open(string scene, Action build = null) {
		// With a builder the test registers a scene of its own; without one it opens a scene the
		// game registered.
		if (build != null) Engine.AddScene(scene, build);
		SceneManager.LoadScene(scene);
		// LoadScene only queues the scene, so one frame is needed to build it and to run its
		// scripts' first Awake, Start, Update and OnGUI.
		Engine.Frame();
	}

	static void Frames(int n) {
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	static void Hold(string key, int frames) {
		Engine.Hold(key);
		Frames(frames);
		Engine.Release(key);
	}

	static void Press(string label) {
		// Clicks the first button of the last frame whose label starts with label; if there is
		// none, the index is -1, which matches no button. The first frame lets the button act, and
		// the second loads any scene it queued.
		Engine.Click(Engine.buttons.FindIndex(b => b.StartsWith(label)));
		Frames(2);
	}

	static string Scene() {
		return SceneManager.GetActiveScene().name;
	}

	static Vector3 Where(string name) {
		return GameObject.Find(name).transform.position;
	}

	static GameObject Prefab() {
		GameObject prefab = new GameObject("Prefab");
		prefab.SetActive(false);
		return prefab;
	}

	static tilescript Board() {
		tilescript board = new GameObject("Board").AddComponent<tilescript>();
		board.columns = 3;
		board.rows = 2;
		board.prefab = Prefab();
		return board;
	}

	[Fact]
	public void TheBoardIsTiled() {
		Open("board", () => Board());
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("tile");
		Assert.Equal(6, tiles.Length);
		// The last of the six tiles, column 2 of row 1, is expected at its centre 2.5, -1.5.
		Assert.Equal(new Vector3(2.5f, -1.5f, 0), tiles[5].transform.position);
		Assert.All(tiles, t => Assert.True(t.layer == 3 && t.GetComponent<BoxCollider2D>().isTrigger && t.GetComponent<Rigidbody2D>() != null));
	}

	[Fact]
	public void TheBasesTakeTheirCells() {
		tilescript board = null;
		// The builder runs inside Open, so the lambda hands the board back through this variable.
		Open("bases", () => board = Board());
		basescript home = board.gameObject.AddComponent<basescript>();
		enemybasescript enemyBase = board.gameObject.AddComponent<enemybasescript>();
		home.ts = enemyBase.ts = board;
		home.prefab = enemyBase.prefab = Prefab();
		home.makeHome(new Vector3(1.5f, -0.5f, 0));
		enemyBase.makeHome(new Vector3(2.5f, -1.5f, 0));
		Assert.Equal(new Vector3(1.5f, -0.5f, 0), board.cells[1, 0].transform.position);
		Assert.Equal("home", board.cells[1, 0].tag);
		Assert.Equal("enemy_base", board.cells[2, 1].tag);
		Assert.Equal(2, board.cells[2, 1].layer);
	}

	[Fact]
	public void PathfindingMovesTowardThePlayer() {
		Open("path", () => {
			new GameObject("Target") { tag = "Player" };
			new GameObject("Hunter").AddComponent<pathfinding>().transform.position = new Vector3(3, 4, 0);
		});
		// One frame moves the hunter 0.04 toward the target at the origin: 3 − 0.04 × 3/5 = 2.976
		// and 4 − 0.04 × 4/5 = 3.968.
		Assert.Equal(2.976f, Where("Hunter").x, 0.0001f);
		Assert.Equal(3.968f, Where("Hunter").y, 0.0001f);
	}

	[Fact]
	public void TheGridLogsItsCentre() {
		StringWriter log = new StringWriter();
		// print writes to standard error, which is captured here.
		Console.SetError(log);
		Open("grid", () => {
			GameObject g = new GameObject("Grid");
			g.transform.position = new Vector3(1, 2, 0);
			g.AddComponent<SpriteRenderer>();
			g.AddComponent<grid>();
		});
		Assert.Contains("(1.00, 2.00, 0.00)", log.ToString());
	}

	[Fact]
	public void TheMenusOpenTheirScenes() {
		Open("title");
		Press("play");
		Assert.Equal("pickcolor", Scene());
		Open("title");
		Press("credits");
		Assert.Equal("credits", Scene());
		Press("play");
		Assert.Equal("pickcolor", Scene());
		Open("credits");
		Press("back");
		Assert.Equal("title", Scene());
	}

	[Fact]
	public void ThePickedColourDrawsTheSquare() {
		Open("pickcolor");
		Press("green");
		Assert.Equal("level1", Scene());
		Assert.Equal(new Color(145f / 255, 1, 165f / 255, 1), GameObject.Find("Square").GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void TheFirstLevelsHoldPlayUntilTheirPromptIsClicked() {
		Open("level1");
		Assert.StartsWith("Use the arrow keys", Assert.Single(Engine.buttons));
		Open("level2");
		Assert.StartsWith("The red square", Assert.Single(Engine.buttons));
		Open("level3");
		// While the prompt is shown, holding a key moves nothing.
		Hold("down", 16);
		Assert.Equal(new Vector3(0.5f, -0.5f, 0), Where("Square"));
		Assert.Equal(new Vector3(15.5f, -9.5f, 0), Where("Enemy"));
		Assert.Equal(new Vector3(15.5f, -0.5f, 0), Where("Collector"));
		Press("The dark blue square");
		Hold("down", 16);
		Assert.NotEqual(new Vector3(0.5f, -0.5f, 0), Where("Square"));
		Assert.NotEqual(new Vector3(15.5f, -9.5f, 0), Where("Enemy"));
		Assert.NotEqual(new Vector3(15.5f, -0.5f, 0), Where("Collector"));
		Open("level4");
		Assert.Empty(Engine.buttons);
		Hold("down", 2);
		// Level 4 shows no prompt, so two frames of down move the square 0.25 without a click
		// first.
		Assert.Equal(new Vector3(0.5f, -0.75f, 0), Where("Square"));
	}

	[Fact]
	public void TheSquareMovesWithinTheWallsAndRecordsItsTurns() {
		Open("level4");
		Hold("up", 4);
		Hold("left", 4);
		// The square starts in the top left cell, so up and left leave it in place.
		Assert.Equal(new Vector3(0.5f, -0.5f, 0), Where("Square"));
		Hold("down", 4);
		Assert.Equal(new Vector3(0.5f, -1f, 0), Where("Square"));
		squarescript s = GameObject.Find("Square").GetComponent<squarescript>();
		Assert.Equal(new object[] { new Vector3(0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(0.5f, -0.75f, 0) }, s.array);
	}

	static void WinLevelOne() {
		Open("level1");
		Press("Use the arrow keys");
		Hold("right", 60);
	}

	[Fact]
	public void TakingTheCoinsWinsTheLevel() {
		WinLevelOne();
		Assert.Empty(GameObject.FindGameObjectsWithTag("coin"));
		// Order matters: the coin sound comes before the counter drops from 4 to 3, and the
		// counter reaches 0 before the win sound.
		Assert.Contains("sound coin\ntext Coins to win: 3\n", screen.ToString());
		Assert.Contains("text Coins to win: 0\nsound win\n", screen.ToString());
		Press("You win!");
		Assert.Equal("level2", Scene());
		WinLevelOne();
		Press("home");
		Assert.Equal("title", Scene());
	}

	[Fact]
	public void TheChaserSendsTheSquareBackToItsStart() {
		Open("level2");
		Press("The red square");
		Hold("down", 4);
		GameObject chaser = GameObject.Find("Enemy");
		chaser.transform.position = new Vector3(0.5f, -4.5f, 0);
		Frames(8);
		Assert.Equal(new Vector3(0.5f, -4f, 0), chaser.transform.position);
		Assert.Equal(new Vector3(0.5f, -1f, 0), Where("Square"));
		Frames(40);
		Assert.Equal(new Vector3(0.5f, -0.5f, 0), Where("Square"));
	}

	static void LoseLevelThree() {
		Open("level3");
		Press("The dark blue square");
		Frames(16);
		Assert.Equal(new Vector3(15f, -0.5f, 0), Where("Collector"));
		// These further frames let the collector take two of the four coins, leaving too few for
		// the goal of 3.
		Frames(260);
	}

	[Fact]
	public void TheCollectorsCoinsLoseTheLevel() {
		LoseLevelThree();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("coin").Length);
		Press("There aren't enough coins left");
		Assert.Equal("level3", Scene());
		// Retrying reloads level3, which rebuilds all four coins.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("coin").Length);
		LoseLevelThree();
		Press("home");
		Assert.Equal("title", Scene());
	}

	[Fact]
	public void WinningTheLastLevelBeatsTheGame() {
		Open("level10");
		// Forty-four frames of right take enough of the top row's coins for the level's goal.
		Hold("right", 44);
		Press("Congratulations! You beat the game!");
		Assert.Equal("title", Scene());
	}
}
