/*
 * The start, standing in for Unity's scene loading and input: it builds each scene's objects from
 * the game's real scripts, with the values their Inspector would hold, runs frames of 0.02 s of
 * game time, and turns the commands typed on standard input into taps, touches, swipes and keys.
 * Art and sounds are blank placeholders that have names only. After each command it prints the
 * loaded scene and each shown object: its image or text, and where it stands in screen pixels.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host {

	const float FrameTime = 0.02f;

	public static void Main () {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	// A fresh run: the engine as at launch, then the first scene of the build list.
	public static void Start () {
		Time.timeScale = 1;
		AudioListener.pause = false;
		PlayerPrefs.DeleteAll();
		Engine.quit = false;
		Engine.levels = new[] { "MainMenu", "SceneSelection", "Credits", "level1", "level2", "level3", "level4" };
		Engine.build = Build;
		Screen.width = 800;
		Screen.height = 480;
		Engine.Load("MainMenu");
		Frame(1);
		Console.WriteLine(Describe());
	}

	public static void Command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length > 0 ? words[0] : "") {
			case "tap":
				GameObject o = Engine.objects.Find(x => x.active && x.name == words[1]);
				if (!o) {
					Console.WriteLine("no object " + words[1] + " here");
					return;
				}
				o.SendMessage("OnMouseDown");
				Frame(1);
				o.SendMessage("OnMouseUp");
				Frame(1);
				break;
			case "touch":
				Drag(Number(words[1]), Number(words[1]), Number(words[2]), 1);
				break;
			case "swipe":
				Drag(Number(words[1]), Number(words[2]), Screen.height / 2, 5);
				break;
			case "escape":
				Input.keyDown = KeyCode.Escape;
				Frame(1);
				Input.keyDown = KeyCode.None;
				break;
			case "wait":
				Frame((int) Math.Round(Number(words[1]) / FrameTime));
				break;
			default:
				throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			Console.WriteLine("commands: tap NAME, touch X Y, swipe X1 X2, escape, wait SECONDS");
			return;
		}
		// One more frame, so that a scene loaded by the command has started.
		Frame(1);
		Console.WriteLine(Describe());
	}

	static float Number (string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Frame (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame(FrameTime);
	}

	// The mouse button pressed at (x1, y) in the first frame, moved evenly, released at (x2, y).
	static void Drag (float x1, float x2, float y, int frames) {
		for (int i = 0; i <= frames; i++) {
			Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / frames, y, 0);
			Input.buttonDown = i == 0;
			Input.button = i < frames;
			Input.buttonUp = i == frames;
			Frame(1);
		}
		Input.buttonUp = false;
	}

	static string Describe () {
		StringBuilder line = new StringBuilder(Engine.loaded);
		foreach (GameObject o in Engine.objects) {
			if (!o.active)
				continue;
			line.Append(" | ").Append(o.name);
			GUITexture image = (GUITexture) o.GetComponent("GUITexture");
			GUIText text = (GUIText) o.GetComponent("GUIText");
			if (image)
				line.Append(' ').Append(image.texture.name);
			if (text)
				line.Append(' ').Append(text.text);
			// An enemy stands in the world that the camera shows; the rest in fractions of the screen.
			Vector3 p = o.transform.position;
			if (o.GetComponent("Collider2D"))
				p = Camera.main.WorldToScreenPoint(p);
			else
				p = new Vector3(p.x * Screen.width, p.y * Screen.height, 0);
			if (p.x != 0 || p.y != 0)
				line.AppendFormat(CultureInfo.InvariantCulture, " at {0:0},{1:0}", p.x, p.y);
		}
		return line.ToString();
	}

	static Texture2D Image (string name) {
		return new Texture2D { name = name };
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}

	// An object of the scene with an audio source, the image it shows if any, and the component T.
	static T Add<T> (string name, string image = null) where T : Component, new() {
		GameObject o = new GameObject(name);
		o.AddComponent<AudioSource>();
		if (image != null)
			o.AddComponent<GUITexture>().texture = Image(image);
		return o.AddComponent<T>();
	}

	// A button: its own image, its normal and pressed images and the click sound, set by type as in
	// the Inspector.
	static T Button<T> (string name, string image) where T : Component, new() {
		T script = Add<T>(name, image);
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(GUITexture))
				f.SetValue(script, script.GetComponent("GUITexture"));
			else if (f.FieldType == typeof(Texture2D[]))
				f.SetValue(script, new[] { Image(image), Image(image + "_down") });
			else if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, Clip("click"));
		return script;
	}

	static T Hidden<T> (string name, string image = null) where T : Component, new() {
		T component = Add<T>(name, image);
		component.active = false;
		return component;
	}

	static GUIText Text (string name, string text) {
		GUIText component = Add<GUIText>(name);
		component.text = text;
		return component;
	}

	static void Build (string scene) {
		Camera.main = Add<Camera>("Main Camera");
		Camera.main.orthographicSize = 5;
		Camera.main.transform.position = new Vector3(0, 0, -10);
		switch (scene) {
		case "MainMenu":
			Button<Play>("Play", "play");
			Button<More>("More", "more");
			Button<Rate>("Rate", "rate");
			Button<Credits>("Credits", "credits");
			Button<Sound>("Sound", "SPEAKER").sound_tex = new[] { Image("SPEAKER"), Image("MUTE") };
			OurAd ad = Button<OurAd>("Ad", "ad");
			Cross cross = Button<Cross>("Cross", "cross");
			GUITexture admob = Hidden<GUITexture>("Admob");
			admob.texture = Image("admob");
			cross.adObject = ad.gameObject;
			ad.admob = cross.admob = admob.gameObject;
			break;
		case "Credits":
			Button<Back>("Back", "back");
			break;
		case "SceneSelection":
			Button<ScenePlay>("Play", "play").gameObject.AddComponent<SwipeControl>();
			Button<Back>("Back", "back");
			break;
		default:
			Level(int.Parse(scene.Substring("level".Length)));
			break;
		}
	}

	static void Level (int num) {
		Move1 gun = Add<Move1>("Gun", "gun");
		gun.transform.position = new Vector3(0.5f, 0.2f, 0);
		gun.num = num;
		gun.playerGun = (GUITexture) gun.GetComponent("GUITexture");
		gun.gun = Image("gun");
		gun.shootGun = Image("gun_fire");
		gun.reload = new[] { Image("reload1"), Image("reload2"), Image("reload3") };
		gun.shootSound = Clip("shoot");
		gun.reloadSound = Clip("reload");
		gun.scoreText = Text("Score", "0");
		gun.bulletText = Text("Bullets", "15");
		gun.highScoreText = Text("HighScore", "0");
		gun.killsText = Text("Kills", "0");
		gun.accuracyText = Text("Accuracy", "0");
		gun.shotsText = Text("Shots", "0");
		Move cursor = Add<Move>("Cursor", "cursor");
		cursor.transform.position = new Vector3(0.5f, 0.5f, 0);
		GUITexture gameOver = Hidden<GUITexture>("GameOver", "game_over");
		GUIText health = Text("Health", "100");
		float[] xPos = { -5, 5, -2, 3 };
		float[] yPos = { 2, 2, -2, -2 };
		GameObject[] enemies = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			Enemy enemy = Add<Enemy>("Enemy" + i);
			enemies[i] = enemy.gameObject;
			enemies[i].tag = "Enemy";
			enemies[i].AddComponent<Animator>();
			enemies[i].AddComponent<Collider2D>().size = new Vector2 { x = 1.5f, y = 1.5f };
			enemies[i].AddComponent<EnemyAnimation>();
			enemy.transform.position = new Vector3(xPos[i], yPos[i], 0);
			enemy.active = i == 0;
			enemy.fire = Clip("enemy_fire");
			enemy.death = Clip("death");
			enemy.gameOverSound = Clip("game_over");
			enemy.eneymThreshold = 1;
			enemy.gameOver = gameOver;
			enemy.gun = gun.gameObject;
			enemy.cursor = cursor.gameObject;
			enemy.healthText = health;
		}
		EnemyController controller = Add<EnemyController>("Enemies");
		controller.enemy = enemies;
		controller.xPos = xPos;
		controller.yPos = yPos;
		Button<Menu>("Menu", "menu");
		Button<Replay>("Replay", "replay");
	}
}

// An enemy's animations, whose events in Unity call the Enemy script: it fires every 2 s of game
// time, and its hurt animation, started when Hurt is set to 1, ends 0.3 s later with its death.
public class EnemyAnimation : MonoBehaviour {

	float firing, hurt;

	public virtual void Update () {
		Animator animator = (Animator) GetComponent("Animator");
		if ((firing += Time.deltaTime) >= 2) {
			firing -= 2;
			gameObject.SendMessage("ShootSound");
		}
		if (animator.GetInteger("Hurt") == 1 && (hurt += Time.deltaTime) >= 0.3f) {
			hurt = 0;
			animator.SetInteger("Hurt", 0);
			gameObject.SendMessage("SetXYPos");
			gameObject.SendMessage("DestroyObject");
		}
	}
}
