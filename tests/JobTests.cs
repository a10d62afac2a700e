/*
 * Drives the example host through the same command strings a player types. The constructor runs
 * before every test: it deletes the saved-values file, resets the static fields that tests change,
 * captures Console and boots a fresh engine through Program.Start. Play clears the capture, runs
 * its commands in order and returns only the lines they printed. Get and Script read
 * Engine.objects directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts the example on a fresh run of the engine stand-in, plays a player's commands
/// and reads the scene, the game's state or the printed lines. One class, so the tests run one by one.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Prefix of the printed line for an opened store page; tests add the rest of the app id.
	/// </summary>
	private const string Store = "url: https://play.google.com/store/apps/details?id=com.";
	private readonly StringWriter output = new StringWriter();

	public JobTests() {
		File.Delete("PlayerPrefs.txt");
		Diff_HUD_Manager.dialogDisplayStatus = 0;
		Diff_HUD_Manager.diffRemaining = 0;
		GameModeUtils2.PuzzleTypeJS = 0;
		Console.SetOut(output);
		// Builds level 1 at the end of one frame. Its Start calls run only on the next frame,
		// hence the wait 0.02 in many tests.
		Program.Start();
	}

	private string[] Play(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string command in commands){
			Program.Command(command);
		}
		return output.ToString().Split(Environment.NewLine);
	}

	private string[] Press(int level, string button) {
		// Loaded in a separate Play, so the returned lines start with the tap; the wait of 0.3 s
		// is 15 frames.
		Play("load " + level);
		return Play("click " + button, "wait 0.3");
	}

	private static GameObject Get(string name) {
		// First throws when no object has the name. Inactive objects are found too, unlike with
		// GameObject.Find.
		return Engine.objects.First(go => go.name == name);
	}

	private static T Script<T>(string name) {
		return Get(name).GetComponent<T>();
	}

	private static void AssertAt(string name, float x, float y, float scale) {
		Transform t = Get(name).transform;
		Assert.Equal(x, t.localPosition.x, 2);
		Assert.Equal(y, t.localPosition.y, 2);
		Assert.Equal(scale, t.localScale.x, 2);
		Assert.Equal(scale, t.localScale.y, 2);
	}

	private static string Shown(string slot) {
		// One digit per child, 1 when active. With Star1 to Star5 and Lock in order, 111000 means
		// three stars and no lock.
		return string.Concat(Get(slot).transform.children.Select(c => c.gameObject.activeSelf ? 1 : 0));
	}

	[Fact]
	public void HiddenObjectHogButtonSoundsAtOnceAndLoadsTheNextLevelAfterTwoTenths() {
		Assert.Contains("sound: click", Play("load 3", "click HA_HOG"));
		// Five frames after the tap the level is still 3, and five more frames make it 4, so the
		// load comes between 0.1 s and 0.2 s.
		Play("wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Play("wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void DiffNextButtonLoadsTheNextLevel() {
		Assert.Contains("level: 61", Press(60, "Diff_DIFF"));
	}

	[Fact]
	public void WrongTapsAreCountedFromZero() {
		// Set to 7 beforehand, so a result of 3 shows the count started over instead of adding on.
		Diff_HUD_Manager.wrongClicksConter = 7;
		Play("click Diff_Background", "click Diff_Background", "click Diff_Background");
		Assert.Equal(3, Diff_HUD_Manager.wrongClicksConter);
	}

	[Fact]
	public void ZoomInGlidesToItsTargetAndADragPansIt() {
		// 0.1 s after the tap the glide is midway. After another second it rests at -240, 200, and
		// a one-frame drag of 10, 10 moves it to -201.75, 268.
		Play("click Zoom_Button", "wait 0.1");
		Assert.Equal("ZoomOut", Script<SpriteRenderer>("Zoom_Button").sprite.name);
		AssertAt("ActiveObjects", -96, 82, 1.4f);
		Play("wait 1");
		AssertAt("ActiveObjects", -240, 200, 1.4f);
		Play("drag 10 10", "wait 1");
		AssertAt("ActiveObjects", -201.75f, 268, 1.4f);
	}

	[Fact]
	public void ThreeDistinctObjectsAreAskedForAndTakeTheOverrideSettings() {
		ActiveObject settings = new GameObject("Settings").AddComponent<ActiveObject>();
		settings.enabled = false;
		Script<ObjectsInitializer_HA>("ActiveObjects").overrideActiveObjectsSettings = settings;
		// One frame, so the initializer's Start runs with the settings already in place.
		Play("wait 0.02");
		ActiveObject[] objects = Enumerable.Range(1, 5).Select(i => Script<ActiveObject>("Object" + i)).ToArray();
		Assert.Equal(3, objects.Count(o => o.IsActivated()));
		// The activated objects take enabled false from the settings and the other two stay
		// enabled, so the two flags differ on every object.
		Assert.All(objects, o => Assert.NotEqual(o.IsActivated(), o.enabled));
	}

	[Fact]
	public void LevelMapShowsTheSavedStars() {
		PlayerPrefs.SetInt("5", 3);
		// mode sets the puzzle type before the load, and the prefs are saved before the next
		// frame's Start calls.
		Play("mode 1", "load 1", "wait 0.02");
		Assert.Equal("111000", Shown("Level5"));
	}

	[Fact]
	public void RateUsOpensAfterFiveMinutesAndIsSaved() {
		// 301 s is 15050 frames, past the five-minute mark; the saved flag records that the dialog
		// opened.
		Play("wait 301");
		Assert.True(Get("RateUsDialog").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("RATE_DIAL", 0));
	}

	[Fact]
	public void RateStarLightsItselfAndTheLowerOnes() {
		// The dialog starts inactive, and click finds only active objects, so the test shows it by
		// hand first.
		Get("RateUsDialog").SetActive(true);
		Play("click RateStar1", "click RateStar3");
		Assert.Equal("11100", string.Concat(Enumerable.Range(1, 5).Select(k => Get("RateStar" + k + "On").activeSelf ? 1 : 0)));
	}

	[Fact]
	public void SubmitWithStarFourOpensTheStorePageAndCloses() {
		Get("RateUsDialog").SetActive(true);
		Play("click RateSubmit", "wait 0.3");
		Assert.True(Get("RateUsDialog").activeSelf);
		// After 0.3 s the dialog is still open; the store line and the close come within the next
		// 0.1 s.
		Assert.Contains(Store + "ixvilix.mansion", Play("wait 0.1"));
		Assert.False(Get("RateUsDialog").activeSelf);
	}

	[Fact]
	public void MoreAppsOpensItsStorePageAfterTheDelay() {
		Assert.DoesNotContain(Store + "ixvilix.kidsplayroom", Play("click MoreApps3", "wait 0.2"));
		Assert.Contains(Store + "ixvilix.kidsplayroom", Play("wait 0.1"));
	}

	[Fact]
	public void SparkleGoesAfterOneSecondAndItsGlowStays() {
		// The sparkle lasts one second. After it is gone, the detached glow is still found.
		Play("wait 0.9");
		Assert.True(GameObject.Find("Sparkle"));
		Play("wait 0.1");
		Assert.False(GameObject.Find("Sparkle"));
		Assert.True(GameObject.Find("Sparkle_Glow"));
	}

	[Fact]
	public void HintShakesOnMessageAndOnTap() {
		Assert.Contains("animation: Shake", Play("send Object1 ObjectHint"));
		Assert.Contains("animation: Shake", Play("click Object2"));
	}

	[Fact]
	public void HiddenObjectHogJumpsBetweenItsRunsAndJigsawOnlyBelow23() {
		Assert.Contains("level: 45", Press(22, "HA_HOG"));
		Assert.Contains("level: 77", Press(50, "HA_HOG"));
		string[] printed = Press(84, "HA_HOG");
		Assert.Contains(Store + "example.nextgame", printed);
		Assert.Contains("level: 1", printed);
		Assert.Contains("level: 27", Press(5, "HA_Jigsaw"));
		Assert.DoesNotContain(Press(23, "HA_Jigsaw"), l => l.StartsWith("level:"));
	}

	[Fact]
	public void RestartMainAndUnblockMeLoadTheirLevels() {
		Play("load 7");
		// wait counts frames, not scaled time: with timeScale at 0.5, wait 0.5 runs 25 frames of
		// 0.01 s each until the scale is set back to 1.
		Time.timeScale = 0.5f;
		Assert.Contains("level: 7", Play("click HA_Restart", "wait 0.5"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("level: 2", Press(7, "HA_Main"));
		Assert.Contains("level: 23", Press(7, "HA_UnblockMe"));
		Assert.Contains("level: 9", Press(9, "Diff_Restart"));
		Assert.Contains("level: 2", Press(9, "Diff_Main"));
	}

	[Fact]
	public void HiddenObjectCloseButtonsClearTheDialogAndEnableZoomAgain() {
		// Each pass reloads level 1 and waits a frame, so every button starts from a fresh scene.
		foreach (string button in new[] { "HA_Continue", "HA_AdMenu_Yes", "HA_AdMenu_No" }){
			Play("load 1", "wait 0.02", "send Zoom_Button DisableZoomFunction");
			GameManager manager = Script<GameManager>("GameManager");
			manager.dialogDisplayStatus = 4;
			manager.adsCount = 2;
			// Tapping Zoom_Button afterwards shows ZoomOut only if the close button enabled zoom
			// again.
			string[] printed = Play("click " + button, "wait 0.3", "click Zoom_Button", "wait 0.2");
			Assert.False(Get("HA_Dialog").activeSelf);
			Assert.Equal(0, manager.dialogDisplayStatus);
			Assert.Equal("ZoomOut", Script<SpriteRenderer>("Zoom_Button").sprite.name);
			// Only AdMenu_Yes clears the ads count and prints the interstitial line.
			Assert.Equal(button == "HA_AdMenu_Yes" ? 0 : 2, manager.adsCount);
			Assert.Equal(button == "HA_AdMenu_Yes", printed.Contains("ad: interstitial shown"));
		}
	}

	[Fact]
	public void DiffLevelButtonsAtTheEndsAndWithoutClickEffect() {
		Assert.Contains("level: 2", Press(76, "Diff_DIFF"));
		Assert.Contains("level: 32", Press(10, "Diff_Jigsaw"));
		Assert.Contains("level: 30", Press(50, "Diff_Jigsaw"));
		Assert.DoesNotContain(Press(30, "Diff_Jigsaw"), l => l.StartsWith("level:"));
		Play("load 60");
		// With clickEffect off, the load comes on the tap's own frame, without any wait.
		Script<Diff_OptionsButtonHandler>("Diff_DIFF").clickEffect = false;
		Assert.Contains("level: 61", Play("click Diff_DIFF"));
	}

	[Fact]
	public void DiffCloseButtonsClearTheStatusAndOnlyTheWrongTapDialogResetsTheCount() {
		// Tuples of button, preset status and expected count: AdMenu_Yes resets the count to 0
		// only at status 10.
		foreach ((string button, int status, int count) in new[] { ("Diff_Continue", 10, 5), ("Diff_AdMenu_No", 10, 5), ("Diff_AdMenu_Yes", 3, 5), ("Diff_AdMenu_Yes", 10, 0) }){
			Play("load 1", "wait 0.02");
			Diff_HUD_Manager.dialogDisplayStatus = status;
			Diff_HUD_Manager.wrongClicksConter = 5;
			Diff_HUD_Manager.adsCount = 2;
			string[] printed = Play("click " + button, "wait 0.3");
			Assert.False(Get("Diff_Dialog").activeSelf);
			Assert.Equal(0, Diff_HUD_Manager.dialogDisplayStatus);
			Assert.Equal(count, Diff_HUD_Manager.wrongClicksConter);
			Assert.Equal(button == "Diff_AdMenu_Yes" ? 0 : 2, Diff_HUD_Manager.adsCount);
			Assert.Equal(button == "Diff_AdMenu_Yes", printed.Contains("ad: interstitial shown"));
		}
	}

	[Fact]
	public void NoWrongTapWithADialogOpenOrWhenTheTapFindsADifference() {
		Play("wait 0.02");
		Diff_HUD_Manager.dialogDisplayStatus = 1;
		Play("click Diff_Background");
		Assert.Equal(0, Diff_HUD_Manager.wrongClicksConter);
		Diff_HUD_Manager.dialogDisplayStatus = 0;
		Diff_HUD_Manager.diffRemaining = 4;
		Diff_WrongClicks background = Script<Diff_WrongClicks>("Diff_Background");
		// Called directly so that diffRemaining can drop from 4 to 3 between press and release, as
		// in a tap that finds a difference.
		background.OnMouseDown();
		Diff_HUD_Manager.diffRemaining = 3;
		background.OnMouseUp();
		Assert.Equal(0, Diff_HUD_Manager.wrongClicksConter);
	}

	[Fact]
	public void PanIsHeldAtItsBoundsTapsWaitWhileDisabledAndTheNextTapZoomsOut() {
		Play("click Zoom_Button", "wait 0.1", "drag 100 100", "wait 2");
		// Far drags stop at the bounds: x from -506 to -96, y from 82 to 340.
		AssertAt("ActiveObjects", -96, 340, 1.4f);
		Play("drag -200 -200", "wait 2");
		AssertAt("ActiveObjects", -506, 82, 1.4f);
		// While zoom is disabled the tap changes nothing. After enabling it, the next tap zooms
		// out to 0, 0 at scale 1.
		Play("send Zoom_Button DisableZoomFunction", "click Zoom_Button", "wait 0.2");
		AssertAt("ActiveObjects", -506, 82, 1.4f);
		Play("send Zoom_Button EnableZoomFunction", "click Zoom_Button", "wait 0.2");
		Assert.Equal("ZoomIn", Script<SpriteRenderer>("Zoom_Button").sprite.name);
		AssertAt("ActiveObjects", 0, 0, 1);
	}

	[Fact]
	public void FewerCandidatesThanAskedForActivateNone() {
		Script<ObjectsInitializer_HA>("ActiveObjects").TotalObjectsToFind = 6;
		Play("wait 0.02");
		Assert.DoesNotContain(Enumerable.Range(1, 5), i => Script<ActiveObject>("Object" + i).IsActivated());
	}

	[Fact]
	public void LevelMapKeysFollowThePuzzleType() {
		foreach (var (key, stars) in new[] { ("5", 9), ("47", 2), ("78", 4), ("53", 1), ("27", 3), ("25", 4) }){
			PlayerPrefs.SetInt(key, stars);
		}
		Play("mode 1", "load 1");
		Script<LevelMapStarsLoader>("Level1").levelNumber = 40;
		Play("wait 0.02");
		Assert.Equal("000000", Shown("Level1"));
		Assert.Equal("111110", Shown("Level5"));
		Assert.Equal("110000", Shown("Level25"));
		Assert.Equal("111100", Shown("Level30"));
		Play("mode 2", "load 1", "wait 0.02");
		Assert.Equal("100000", Shown("Level5"));
		Play("mode 3", "load 1", "wait 0.02");
		Assert.Equal("111111", Shown("Level1"));
		Assert.Equal("111000", Shown("Level5"));
		Assert.Equal("111100", Shown("Level25"));
	}

	[Fact]
	public void RateUsWaitsFiveMinutesAndNeverOpensOnceSaved() {
		Play("wait 299");
		Assert.False(Get("RateUsDialog").activeSelf);
		PlayerPrefs.SetInt("RATE_DIAL", 1);
		Play("wait 2");
		Assert.False(Get("RateUsDialog").activeSelf);
	}

	[Fact]
	public void SubmitWithoutStarFourMoreAndQuit() {
		Get("RateUsDialog").SetActive(true);
		// With three stars lit, submit opens no store page and only closes the dialog.
		Assert.DoesNotContain(Play("click RateStar3", "click RateSubmit", "wait 0.4"), l => l.StartsWith("url:"));
		Assert.False(Get("RateUsDialog").activeSelf);
		Get("RateUsDialog").SetActive(true);
		Assert.Contains(Store + "ixvilix.mansion2", Play("click RateMore", "wait 0.4"));
		Assert.False(Get("RateUsDialog").activeSelf);
		Get("RateUsDialog").SetActive(true);
		Assert.Contains("quit", Play("click RateQuit", "wait 0.4"));
		Assert.True(Engine.quit);
		Assert.False(Get("RateUsDialog").activeSelf);
	}

	[Fact]
	public void MoreAppsEffectsAndANumberOutsideOneToEight() {
		Script<MoreAppsScript>("MoreApps1").AppNumber = 9;
		// AppNumber 9 opens no page: across both taps, only MoreApps2's kitchen page is printed.
		Play("click MoreApps1");
		// A tap scales the button to 1.2, or to 0.9 with the reverse effect.
		Assert.Equal(1.2f, Get("MoreApps1").transform.localScale.x, 2);
		Play("click MoreApps2");
		Assert.Equal(0.9f, Get("MoreApps2").transform.localScale.x, 2);
		Assert.Equal(new[] { Store + "ixvilix.kitchen" }, Play("wait 0.4").Where(l => l.StartsWith("url:")));
		Play("send MoreApps4 AnimationEffect", "wait 1");
		Assert.Equal(1.04f, Get("MoreApps4").transform.localScale.x, 2);
		Play("wait 2");
		Assert.Equal(1, Get("MoreApps4").transform.localScale.x);
	}

	[Fact]
	public void WithoutDetachChildrenTheGlowGoesToo() {
		// With detachChildren off, the glow is destroyed with its parent, because DestroyObject
		// takes the children first.
		Script<TimedObjectDestructor>("Sparkle").detachChildren = false;
		Play("wait 1");
		Assert.False(GameObject.Find("Sparkle_Glow"));
	}
}
