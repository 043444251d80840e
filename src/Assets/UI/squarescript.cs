/*
 * Drives the player square in a level. Start derives the level index from the scene name, tints
 * the sprite with the colour saved by pickcolor and caches the enemy and collector scripts. The
 * OnGUI intro prompt sets started, after which Update moves the square in 0.25-unit steps from the
 * arrow keys. Coins arrive through AddMoney and AddEnemyMoney, which set win or lose. OnGUI then
 * pauses the other movers and offers the next level, a retry or the title.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class squarescript : MonoBehaviour {

	public GameObject square;
	public string lastKey;
	public string currKey;
	public int count;
	public tilescript ts;
	public float startX;
	public float startY;
	public float rightWall;
	public float leftWall;
	public float upWall;
	public float downWall;
	public UnityScript.Lang.Array array = new UnityScript.Lang.Array();
	public GameObject[,] cells;
	public int columns = 16;
	public int rows = 10;
	public int coinCount;
	public string countMoney;
	public int enemyCoins;
	public UnityEngine.UI.Text gui_money;
	public int coinGoal;
	public int coinTotal;
	public GUIStyle style;
	public GUIStyle style2;
	public bool win;
	public bool lose;
	public int level;
	/// <summary>
	/// Index i holds the scene for level i, so a win loads levArr[level + 1]; the names must match
	/// those tested in Start.
	/// </summary>
	public static string[] levArr = {"level1", "level2", "level3", "level4", "level5", "level6",
		"level7", "level8", "level9", "level10"};
	public string scene;
	public bool started;
	public RaycastHit2D raysResults;
	public Vector2 rayVector;
	private Collider2D myCollider2D;
	public Vector2 pos;
	public LayerMask mask;

	public GameObject enemyObj;
	public enemy enemyScript;
	public GameObject collectObj;
	public collector collectScript;

	public AudioClip winSound;
	public AudioClip loseSound;
	public AudioClip coinSound;
	public AudioSource aud;
	public Color sqColor;
	
	public virtual void Start () {
		started = false;
		gui_money.text = "Coins to win: " + coinGoal.ToString();
		currKey = "start";
		count = 0;
		cells = new GameObject[columns, rows];
		win = false;
		lose = false;

		sqColor = savecolor.sqColor;

		scene = SceneManager.GetActiveScene().name;
		// A scene name not in this list leaves level unchanged.
		if(scene == "level1") level = 0;
		if(scene == "level2") level = 1;
		if(scene == "level3") level = 2;
		if(scene == "level4") level = 3;
		if(scene == "level5") level = 4;
		if(scene == "level6") level = 5;
		if(scene == "level7") level = 6;
		if(scene == "level8") level = 7;
		if(scene == "level9") level = 8;
		if(scene == "level10") level = 9;
		
		// savecolor.sqColor is static, so it still holds pickcolor's choice after the scene
		// change.
		square.GetComponent<SpriteRenderer>().color = sqColor;

		coinCount = 0;
		myCollider2D = this.GetComponent<Collider2D>();
		enemyScript = enemyObj.GetComponent<enemy>();
		collectScript = collectObj.GetComponent<collector>();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(started) {
			Vector3 pos1 = transform.position;
			rayVector.x = 1;
			rayVector.y = 0;
			pos.x = transform.position.x;
			pos.y = transform.position.y;
			// Casts 0.1 units to the right against layer 3 only, the layer tilescript gives its
			// tiles, and only colliders with z between -1 and 1 count; the result is just printed.
			raysResults = Physics2D.Raycast (pos, rayVector, 0.1f, 1 << 3, -1, 1);
			print(mask);
			if (raysResults.collider != null){
				print(raysResults.point);
			}
			// count rises every frame but resets only on a key press, so after an idle spell the
			// next press moves at once; a held key moves every second frame.
			count++;
			if(count >= 2) {
				// Keys are checked in the order up, down, left, right, so each step moves along
				// one axis only.
				if(Input.GetKey("up")) {
					lastKey = "up";
					pos1.y = pos1.y + .25f;
					count = 0;
				}
				else if(Input.GetKey("down")) {
					lastKey = "down";
					pos1.y = pos1.y - .25f;
					count = 0;
				}
				else if(Input.GetKey("left")) {
					lastKey = "left";
					pos1.x = pos1.x - .25f;
					count = 0;
				}
				else if(Input.GetKey("right")) {
					lastKey = "right";
					pos1.x = pos1.x + .25f;
					count = 0;
				}
				// Each clamp undoes one 0.25 step, which is enough because a move is never larger;
				// for example, with leftWall 0 a step to -0.25 returns to 0.
				if(pos1.x < leftWall) pos1.x = pos1.x + .25f;
				if(pos1.x > rightWall) pos1.x = pos1.x - .25f;
				if(pos1.y > upWall) pos1.y = pos1.y - .25f;
				if(pos1.y < downWall) pos1.y = pos1.y + .25f;
				// Records only turning points: the position is pushed when the direction differs
				// from the previous step's.
				if (lastKey != currKey) {
					array.Push(pos1);
				}
				currKey = lastKey;
				transform.position = pos1;
			}
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D coll) {

		// An enemy contact sends the square back to (startX, startY) and keeps z.
		if(coll.gameObject.tag == "enemy") {
			print("hit enemy");
			Vector3 startPos = transform.position;
			startPos.x = startX;
			startPos.y = startY;
			transform.position = startPos;
		}

	}

	/// <summary>
	/// amount is ignored, so each call adds exactly one coin.
	/// </summary>
	public virtual void AddMoney(int amount) {
		coinCount = coinCount + 1;
		gui_money.text = "Coins to win: " + (coinGoal - coinCount).ToString();
		if(coinCount >= coinGoal) {
			aud.PlayOneShot(winSound);
			win = true;
			started = false;
		}
		else if(coinTotal - enemyCoins < coinGoal) {
			aud.PlayOneShot(loseSound);
			lose = true;
			started = false;
		}
	}

	public virtual void AddEnemyMoney(int amount) {
		enemyCoins = enemyCoins + 1;
		// Sets lose but leaves started unchanged and plays no sound; OnGUI then shows the lose
		// panel and pauses the movers.
		if(coinTotal - enemyCoins < coinGoal) lose = true;
	}

	public virtual void OnGUI () {
		// Make a group on the center of the screen
		int width = 400;
		int height = 400;
		float borderX = Screen.width / 2;
		float borderY = Screen.height / 2;
		int offsetX = width / 2;
		int offsetY = height / 2;
		// The 400-by-160 buttons fill the width of this 400-by-400 centred group and sit centred
		// vertically.
		GUI.BeginGroup (new Rect (borderX - offsetX, borderY - offsetY, width, height));
		int w = 400;
		int h = 160;
		string str = null;

		GUI.skin.button = style;
		if(level == 0 && started == false) 
			if(GUI.Button(new Rect(offsetX - w / 2, offsetY - h / 2, w, h), "Use the arrow keys to collect all the coins.\n (Click to begin)"))
		   	started = true;
		
		// The enemy is held paused on every GUI pass until the prompt is clicked.
		if(level == 1 && started == false){
			enemyScript.paused = true;
			if(GUI.Button(new Rect(offsetX - w / 2, offsetY - h / 2, w, h), "The red square is trying to chase you!\nIf you get hit, you'll be sent back to base.\nIt can also take your coins.\n (Click to begin)")) {
				started = true;
				enemyScript.paused = false;
			}
		}

		// Index 2 holds both movers paused until the click; the following else pairs with this
		// test only and starts every later level without a prompt.
		if(level == 2 && started == false){
			collectScript.paused = true;
			enemyScript.paused = true;
			if(GUI.Button(new Rect(offsetX - w / 2, offsetY - h / 2, w, h), "The dark blue square wants your coins and will send you home if it catches you. Beware!\n (Click to begin)")) {
				started = true; 
				collectScript.paused = false;
				enemyScript.paused = false;
			}
		}
		else if(started == false && level > 2) started = true;
		if(win) {
			if(level != 9) str = "You win! \nClick here to proceed to the next level :D";
			else str = "Congratulations!\nYou beat the game!\nClick to go home";
			GUI.skin.button = style;
			collectScript.paused = true;
			enemyScript.paused = true;
			if(level != 9) {
				var nextScene = levArr[level + 1];
				if(GUI.Button(new Rect(offsetX - w / 2, offsetY - h / 2, w, h), str)) SceneManager.LoadScene(nextScene);
			}
			else {
				if(GUI.Button(new Rect(offsetX - w / 2, offsetY - h / 2, w, h), str)) SceneManager.LoadScene("title");
			}
			
			GUI.skin.button = style2;
			// This 80-by-80 image button at (160, 307) in the group returns to the title.
			if(GUI.Button(new Rect(offsetX - 40, offsetY - 13 + 120, 80, 80), string.Empty)) {
				SceneManager.LoadScene("title");
			}
		}

		if(lose) {
			enemyScript.paused = true;
			collectScript.paused = true;
			str = "There aren't enough coins left for you\nto win, so you lose :( \n Click to try again.";
			GUI.skin.button = style;
			// Reloading the current scene retries the level.
			if(GUI.Button(new Rect(offsetX - w / 2, offsetY - h / 2, w, h), str)) SceneManager.LoadScene(scene);
			GUI.skin.button = style2;
			if(GUI.Button(new Rect(offsetX - 40, offsetY - 13 + 120, 80, 80), string.Empty)) {
				SceneManager.LoadScene("title");
			}
		}
		GUI.EndGroup ();
	}
}
