// The scene that the engine's host builds for every level number, with the Inspector's wiring
// done in code: there are no scene files.
using System;
using UnityEngine;

public static class Scene
{
	/// <summary>
	/// Set early in Build, before any Wire call, because Wire reads it; it points at the latest
	/// scene's SoundSource.
	/// </summary>
	private static Transform soundSource;

	/// <summary>
	/// Each AddComponent runs Awake on the spot, before the fields set just after it. Start waits
	/// for the next frame, when all the wiring is done.
	/// </summary>
	public static void Build(int level) {
		GameObject gameManager = Make("GameManager", null);
		gameManager.AddComponent<GameManager>();
		gameManager.AddComponent<HA_GameManager>();
		Make("AdMobObject", null).AddComponent<admob_script>();
		GameObject sound = Make("SoundSource", null);
		sound.AddComponent<AudioSource>();
		soundSource = sound.transform;

		GameObject activeObjects = Make("ActiveObjects", null);
		// Three of the five objects made below are to be asked for.
		activeObjects.AddComponent<ObjectsInitializer_HA>().TotalObjectsToFind = 3;
		for (int i = 1; i <= 5; i++){
			GameObject item = Make("Object" + i, activeObjects.transform);
			item.AddComponent<ActiveObject>();
			item.AddComponent<Animation>();
			item.AddComponent<Shake_Target>().animationHint = new AnimationClip { name = "Shake" };
		}

		GameObject zoom = Make("Zoom_Button", null);
		Zoom_Button_Handler zoomHandler = Wire(zoom.AddComponent<Zoom_Button_Handler>());
		// The chained assignment gives the renderer and ZoomInSprite the same sprite, so the
		// button starts out showing ZoomIn.
		zoomHandler.ZoomInSprite = zoom.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "ZoomIn" };
		zoomHandler.ZoomOutSprite = new Sprite { name = "ZoomOut" };
		zoomHandler.activeObjectsTransform = activeObjects.transform;
		zoom.AddComponent<ZoomHandler>();

		GameObject haDialog = Make("HA_Dialog", null);
		// Button objects are named by prefix and id, such as HA_HOG; commands reach them by that
		// name.
		foreach (string id in new[] { "Continue", "Restart", "Main", "AdMenu_Yes", "AdMenu_No", "HOG", "UnblockMe", "Jigsaw" }){
			HA_OptionsButton_Handler button = Wire(Make("HA_" + id, haDialog.transform).AddComponent<HA_OptionsButton_Handler>());
			button.button_ID = id;
			button.parentWindowGameObject = haDialog;
		}
		GameObject diffDialog = Make("Diff_Dialog", null);
		foreach (string id in new[] { "Continue", "Restart", "Main", "AdMenu_Yes", "AdMenu_No", "DIFF", "Jigsaw" }){
			Diff_OptionsButtonHandler button = Wire(Make("Diff_" + id, diffDialog.transform).AddComponent<Diff_OptionsButtonHandler>());
			button.button_ID = id;
			button.parentWindowGameObject = diffDialog;
		}
		GameObject background = Make("Diff_Background", null);
		// Wire sets the click clip first, and this assignment then replaces it with wrong.
		Wire(background.AddComponent<Diff_WrongClicks>()).soundClick = new AudioClip { name = "wrong" };
		background.AddComponent<Find_Diff_Script>();

		// Each slot's children are made in the order Star1 to Star5, then Lock; anything that
		// reads child order depends on it.
		foreach (int number in new[] { 1, 5, 25, 30 }){
			GameObject slot = Make("Level" + number, null);
			LevelMapStarsLoader loader = slot.AddComponent<LevelMapStarsLoader>();
			loader.levelNumber = number;
			loader.star1GameObject = Make("Star1", slot.transform);
			loader.star2GameObject = Make("Star2", slot.transform);
			loader.star3GameObject = Make("Star3", slot.transform);
			loader.star4GameObject = Make("Star4", slot.transform);
			loader.star5GameObject = Make("Star5", slot.transform);
			loader.lockGameObject = Make("Lock", slot.transform);
		}

		GameObject rateUsDialog = Make("RateUsDialog", null);
		Make("RateUsLauncher", null).AddComponent<RateUs_Launcher>().RateUsDialog = rateUsDialog;
		// Six slots so that index k matches star k; index 0 stays null.
		RateUS[] stars = new RateUS[6];
		GameObject[] lit = new GameObject[6];
		for (int k = 1; k <= 5; k++){
			GameObject star = Make("RateStar" + k, rateUsDialog.transform);
			stars[k] = Wire(star.AddComponent<RateUS>());
			stars[k].starNumber = k;
			stars[k].thisGameObject = lit[k] = Make("RateStar" + k + "On", star.transform);
		}
		// Each star gets the lit objects below it as previous and above it as next. For k = 3,
		// previous2 is lit[2], previous3 and previous4 are null, and next4 and next5 are lit[4]
		// and lit[5].
		for (int k = 1; k <= 5; k++){
			stars[k].previousGameObject2 = k > 2 ? lit[2] : null;
			stars[k].previousGameObject3 = k > 3 ? lit[3] : null;
			stars[k].previousGameObject4 = k > 4 ? lit[4] : null;
			stars[k].nextGameObject2 = k < 2 ? lit[2] : null;
			stars[k].nextGameObject3 = k < 3 ? lit[3] : null;
			stars[k].nextGameObject4 = k < 4 ? lit[4] : null;
			stars[k].nextGameObject5 = k < 5 ? lit[5] : null;
		}
		string[] submitButtons = { "RateSubmit", "RateMore", "RateQuit" };
		for (int id = 0; id < submitButtons.Length; id++){
			// buttonID follows array order: RateSubmit is 0, RateMore 1, RateQuit 2.
			SubmitButton button = Wire(Make(submitButtons[id], rateUsDialog.transform).AddComponent<SubmitButton>());
			button.buttonID = id;
			button.RateUsDialog = rateUsDialog;
			button.Star4 = lit[4];
		}
		// Deactivated only after its children are made, so GameObject.Find skips the whole dialog
		// until it is shown.
		rateUsDialog.SetActive(false);

		for (int n = 1; n <= 8; n++){
			MoreAppsScript app = Wire(Make("MoreApps" + n, null).AddComponent<MoreAppsScript>());
			app.AppNumber = n;
			app.functionDelay = 0.3f;
			// Only MoreApps2 gets the reverse click effect.
			app.reverseClickEffect = n == 2;
		}

		GameObject sparkle = Make("Sparkle", null);
		Make("Sparkle_Glow", sparkle.transform);
		sparkle.AddComponent<TimedObjectDestructor>().detachChildren = true;
	}

	/// <summary>
	/// A null parent makes a root object, which Engine unloads, together with its subtree, on the
	/// next level load.
	/// </summary>
	private static GameObject Make(string name, Transform parent) {
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		return made;
	}

	/// <summary>
	/// Every script's soundSource is the SoundSource object and its soundClick a clip named click.
	/// </summary>
	private static T Wire<T>(T script) {
		// dynamic binds at run time: a script without accessible soundSource and soundClick
		// members throws RuntimeBinderException here.
		dynamic inspector = script;
		inspector.soundSource = soundSource;
		inspector.soundClick = new AudioClip { name = "click" };
		return script;
	}
}
