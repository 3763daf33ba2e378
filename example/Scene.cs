// The scene that the engine would load (engine scenes are not written as files): the objects,
// layouts, prefabs, art and clips that the game's scripts expect. Art is blank placeholders of the
// right size with telling names; clips are silent and named.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Builds the scene on the engine stand-in; PlayerPrefs live in prefsFile, or in memory when it is null.
	/// </summary>
	public static void Load(string prefsFile)
	{
		Host.NewScene(prefsFile);
		new GameObject("Main Camera").AddComponent<Camera>().orthographicSize = 4;
		new GameObject("GEffects").AddComponent<GEffects>();
		new GameObject("InputManager").AddComponent<InputManager>().touchInputMask = -1;
		// Prefabs sit under an inactive holder, out of frames, touches and the listing; clones have no parent.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);

		SplashController splash = Layout<SplashController>("SplashLayout", "splash");
		MenuController menu = Layout<MenuController>("MenuLayout", "menu_background");
		PlaygroundController playground = Layout<PlaygroundController>("PlaygroundLayout", "playground_background");
		new GameObject("GameManager").AddComponent<GameManager>().layouts = new BaseController[] { splash, menu, playground };

		menu.clipsource = menu.gameObject.AddComponent<AudioSource>();
		menu.clip = new AudioClip { name = "menu_music" };
		Button(menu.transform, ButtonController.Button.Play, 0, 1.2f);
		Button(menu.transform, ButtonController.Button.Play2, 0, 0);
		Button(menu.transform, ButtonController.Button.Play3, 0, -1.2f);
		Button(menu.transform, ButtonController.Button.Sounds, -3.8f, -3.3f).radio = true;
		Button(menu.transform, ButtonController.Button.Music, -1.4f, -3.3f).radio = true;
		ManagerGoogle google = new GameObject("ManagerGoogle").AddComponent<ManagerGoogle>();
		google.purchase_btn = Button(menu.transform, ButtonController.Button.Purchase, 3.8f, -3.3f).gameObject;

		main game = new GameObject("main").AddComponent<main>();
		game.parentobject = Child(playground.transform, "Board", null, 0, 0, 0);
		Button(playground.transform, ButtonController.Button.Menu, 0, -3.4f);
		game.gubkas = new[] { "picture_sea", "picture_forest", "picture_city" }.Select(n => Art(n, 420, 600)).ToArray();
		game.clipfinish = new AudioClip { name = "finish" };
		game.prefab = Child(prefabs.transform, "piece", null, 0, 0, 0);
		PieceControl piece = game.prefab.AddComponent<PieceControl>();
		piece.self = game.prefab;
		piece.clip = new AudioClip { name = "tap" };

		RateMeDialog rate = new GameObject("RateMeDialog").AddComponent<RateMeDialog>();
		rate.package_name = "com.ralvoro.puzzle";
		rate.dialog = Child(null, "RateDialog", Art("rate_dialog", 600, 300), 0, 0, -2);
		Button(rate.dialog.transform, ButtonController.Button.RateNow, -3.5f, -3.4f);
		Button(rate.dialog.transform, ButtonController.Button.NoRate, 3.5f, -3.4f);

		congratulations congrat = new GameObject("congratulations").AddComponent<congratulations>();
		congrat.Congratwindow = new GameObject("Congratwindow");
		congrat.Confeta = Child(prefabs.transform, "Confeta", null, 0, 0, 0);
		congrat.Confeta.AddComponent<Rigidbody2D>();
		congrat.ConfetiSprites = new List<Sprite> { Art("confetti_red", 20, 20), Art("confetti_yellow", 20, 20) };
		congrat.Bubble = Child(prefabs.transform, "Bubble", null, 0, 0, 0);
		// The bubbles rise.
		congrat.Bubble.AddComponent<Rigidbody2D>().gravityScale = -1;
		congrat.BubbleSprites = new List<Sprite> { Art("bubble_small", 30, 30), Art("bubble_big", 50, 50) };
	}

	static Sprite Art(string name, int width, int height)
	{
		return Sprite.Create(new Texture2D(width, height) { name = name }, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
	}

	static GameObject Child(Transform parent, string name, Sprite sprite, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		go.AddComponent<SpriteRenderer>().sprite = sprite;
		return go;
	}

	static T Layout<T>(string name, string background) where T : BaseController
	{
		return Child(null, name, Art(background, 1000, 800), 0, 0, 1).AddComponent<T>();
	}

	// A button lies in front of its layout. Radio buttons take four sprites: released and pressed while on, then the same while off.
	static ButtonController Button(Transform layout, ButtonController.Button type, float x, float y)
	{
		string art = "button_" + type.ToString().ToLower();
		string[] states = { "", "_pressed", "_off", "_off_pressed" };
		GameObject go = Child(layout, type.ToString(), Art(art, 200, 80), x, y, layout.position.z - 1);
		go.AddComponent<BoxCollider2D>();
		ButtonController button = go.AddComponent<ButtonController>();
		button.type = type;
		button.sprites = states.Select(s => Art(art + s, 200, 80)).ToArray();
		button.click_sound = new AudioClip { name = "click" };
		return button;
	}
}
