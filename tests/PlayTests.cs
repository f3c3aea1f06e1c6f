/*
 * Plays the game through whole player actions. Each test launches the example's scene through the
 * base class and feeds Host commands: tap, drag, hold, hit, key and wait. It then checks which
 * screen is in front, component fields, the keys held in PlayerPrefs and the lines the ads and
 * Play Games code write to the captured console. Launch sets keys before the first frame, so a
 * test can start from any saved progress, and LaunchInPlay adds the keys that skip the menu.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the player does, played from the example's scene with the player's commands.</summary>
public class PlayTests : GameTest {

	[Fact]
	public void FirstLaunchShowsTheMenuLoadsAndHidesTheBannerAndSignsIn () {
		// With no stored keys the game opens on the menu, the ad load and hide messages and the
		// sign-in message are all printed, and Printed checks only that each appears, not their
		// order.
		Launch();
		Assert.True(InFront("Menu") && !InFront("Gameplay"));
		Assert.True(Printed("HandleAdLoaded event received") && Printed("Ads: banner hidden") && Printed("Play Games: signed in"));
	}

	[Fact]
	public void NewGameStartsLevelOne () {
		Launch();
		// At difficulty 0 a new game starts level 1 at -9 strokes, and the text shows the raw
		// count with no par wording.
		Play("tap NewGame");
		Assert.True(InFront("Gameplay"));
		Assert.Equal(1, Find<Levels>("LevelsEmptyObject").level);
		Assert.Equal("Number of strokes: -9", Find<Text>("TextShots").text);
	}

	[Fact]
	public void ShotHitsAlongTheCameraYawWithForceFromTheIndicator () {
		LaunchInPlay(1);
		// A shot with the indicator left at rest is not counted, so strokes stay at -9.
		Play("tap Shot");
		Assert.Equal(-9, Find<GolfShot>("Ball").numberOfShots);
		Play("hold Right 20", "drag Indicator 80", "tap Shot");
		// The ball must leave along the camera's yaw in radians: tan of the yaw equals velocity x
		// over z, to three decimals, after 20 frames of turning right.
		float yaw = Find<CameraPosition>("CameraEmptyObject").rotationY * (float)Math.PI / 180;
		Vector3 velocity = Find<Rigidbody>("Ball").velocity;
		Assert.Equal(Math.Tan(yaw), velocity.x / velocity.z, 3);
		// An 80-unit drag is expected to give a speed between 11.5 and 12.
		Assert.InRange(velocity.magnitude, 11.5f, 12f);
		Assert.Equal(-8, Find<GolfShot>("Ball").numberOfShots);
		// One counted shot moves -9 to -8, which reads as 8 under par and still earns 3 stars.
		Assert.Equal("Number of strokes: -8\n(8 Under par)", Find<Text>("TextShots").text);
		Assert.Equal(3, Find<StarsRating>("LevelsMap").starsRating);
	}

	[Fact]
	public void ShotButtonHidesWhileTheBallRollsAndItsRestingSpotIsSaved () {
		LaunchInPlay(1);
		// While the ball rolls the Shot button sits off screen at x 1000. After 600 frames in all
		// it is back at 350 and the ball has come to rest.
		Play("drag Indicator 80", "tap Shot", "wait 100");
		Assert.Equal(1000, GameObject.Find("Shot").transform.localPosition.x);
		Play("wait 500");
		Assert.Equal(350, GameObject.Find("Shot").transform.localPosition.x);
		// The saved z must equal the ball's z exactly, and being past 10 shows the shot actually
		// moved it.
		Assert.True(PlayerPrefs.GetFloat("PositionZ") > 10);
		Assert.Equal(GameObject.Find("Ball").transform.position.z, PlayerPrefs.GetFloat("PositionZ"));
	}

	[Fact]
	public void OutsideReturnsTheBallToItsLastRestingSpot () {
		LaunchInPlay(1);
		// The first shot is allowed to rest and save its spot, but the second is only 20 frames
		// in. The outside hit must therefore restore the saved spot rather than the current one,
		// and it must also stop the ball.
		Play("drag Indicator 80", "tap Shot", "wait 600", "drag Indicator 80", "tap Shot", "wait 20");
		float rest = PlayerPrefs.GetFloat("PositionZ");
		Play("hit Outside");
		Assert.Equal(rest, GameObject.Find("Ball").transform.position.z);
		Assert.Equal(0, Find<Rigidbody>("Ball").velocity.magnitude);
	}

	[Fact]
	public void ArrowsTurnTheViewFasterTheLongerTheyAreHeldAndTheBallFollows () {
		LaunchInPlay(1);
		Play("hold Left 10");
		CameraPosition view = Find<CameraPosition>("CameraEmptyObject");
		// After 10 frames of Left the yaw is expected at -0.75 × 55 × Time.deltaTime, to four
		// decimals, and the ball turns to face the same way.
		Assert.Equal(-0.75f * 55 * Time.deltaTime, view.rotationY, 4);
		Assert.True(GameObject.Find("Ball").transform.forward.x < 0);
		Play("hold Down 5");
		Assert.Equal(5, view.rotationX);
		Play("drag Indicator 80", "tap Shot", "wait 10");
		// The camera's z follows the ball while it rolls.
		Assert.Equal(GameObject.Find("Ball").transform.position.z, view.transform.position.z);
	}

	[Fact]
	public void HoleOutSavesStarsOpensTheNextLevelAndShowsTheMapBannerAndInterstitial () {
		LaunchInPlay(2);
		// Level 2 is holed in one shot, so its stars are saved as 3 and LevelsOpened becomes 3.
		// Two frames later the map is in front with the star lit and both ads shown, and both the
		// hole-in-one and under-4 achievements are reported.
		Play("drag Indicator 80", "tap Shot", "hit GolfHole", "wait 2");
		Assert.Equal(3, PlayerPrefs.GetInt("StarsRating2"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsOpened"));
		Assert.True(InFront("LevelsMap"));
		Assert.True(GameObject.Find("LevelMap2").transform.Find("Star3").gameObject.activeSelf);
		Assert.True(Printed("Ads: banner shown") && Printed("Ads: interstitial shown"));
		Assert.True(Printed("reported for YOUR_ACHIEVEMENT_ID_HOLE_IN_ONE") && Printed("reported for YOUR_ACHIEVEMENT_ID_UNDER_MINUS_4"));
	}

	[Fact]
	public void LevelsMapPlaysAnOpenedLevelOnly () {
		// Only levels up to LevelsOpened can be picked, so tapping level 3 when 2 is opened leaves
		// the map in front.
		Launch("NewGameStart", 1, "Level", 1, "LevelsOpened", 2);
		Play("tap LevelsButton", "tap LevelMap3");
		Assert.True(InFront("LevelsMap"));
		Play("tap LevelMap2");
		Assert.True(InFront("Gameplay"));
		Assert.Equal(2, Find<Levels>("LevelsEmptyObject").level);
	}

	[Fact]
	public void RestartStartsTheLevelAgain () {
		LaunchInPlay(3);
		// Restart after a counted shot returns strokes to level 3's start of -8 and puts the ball
		// back at z 0.
		Play("drag Indicator 80", "tap Shot", "wait 10", "tap Restart");
		Assert.Equal(-8, Find<GolfShot>("Ball").numberOfShots);
		Assert.Equal(0, GameObject.Find("Ball").transform.position.z);
	}

	[Fact]
	public void ContinueOpensGameplayOrTheMapAfterAFinishedLevelWithAnInterstitial () {
		// With a game started, Continue goes straight to gameplay with an interstitial. Once the
		// level has been holed out it opens the map instead.
		Launch("NewGameStart", 1);
		Play("tap Continue");
		Assert.True(InFront("Gameplay") && Printed("Ads: interstitial shown"));
		Play("hit GolfHole", "key Escape", "tap Continue");
		Assert.True(InFront("LevelsMap"));
	}

	[Fact]
	public void EscapeReturnsToTheMenuAndFromTheMenuClosesTheGame () {
		LaunchInPlay(1);
		// Each Escape here must land on the menu, since the next tap is a menu button. Escape from
		// the menu then stops the engine.
		Play("key Escape", "tap LevelsButton", "key Escape", "tap NewGame", "key Escape");
		Assert.True(InFront("Menu"));
		Play("key Escape");
		Assert.False(Engine.running);
		// The file itself is read, so this checks that quitting saved the prefs, not just the
		// value in memory.
		Assert.Contains("int MenuCanvas 0", File.ReadAllLines(PrefsFile));
	}

	[Fact]
	public void NewGameWithADifficultyStartsLevelOneAtThatDifficulty () {
		// Stored DifficultyComplete 2 unlocks Hard. No on the confirm returns to the menu, and so
		// does Escape. Yes stores difficulty 2 and raises level 1's start from -9 to -7.
		Launch("NewGameStart", 1, "DifficultyComplete", 2);
		Play("tap NewGame");
		Assert.True(InFront("SelectDifficulty"));
		Play("tap Hard", "tap No");
		Assert.True(InFront("Menu"));
		Play("tap NewGame", "tap Easy", "key Escape", "tap NewGame", "tap Hard", "tap Yes");
		Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(-7, Find<GolfShot>("Ball").numberOfShots);
	}

	[Theory]
	[InlineData(0, 0, 1, "EASY")]
	[InlineData(0, 1, 1, "EASY")]
	[InlineData(1, 1, 2, "NORMAL")]
	public void FinishingLevelTwentyOneRunsTheEnding (int difficulty, int completedBefore, int completedAfter, string achievement) {
		LaunchInPlay(21, "Difficulty", difficulty, "DifficultyComplete", completedBefore);
		Play("hit GolfHole");
		Assert.True(InFront("Congratulation"));
		Assert.Equal(completedAfter, PlayerPrefs.GetInt("DifficultyComplete"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameComplete"));
		Assert.Single(new[] { "EASY", "NORMAL", "HARD" }, name => Printed("reported for YOUR_ACHIEVEMENT_ID_" + name));
		Assert.True(Printed("reported for YOUR_ACHIEVEMENT_ID_" + achievement));
		Play("tap Back");
		Assert.True(InFront("Menu"));
	}

	[Fact]
	public void AchievementsListNewGameAndPerfectComplete () {
		// All 21 levels at 3 stars together with GameComplete earn the perfect-complete
		// achievement when the achievements list is opened.
		for (int i = 1; i <= 21; i++) PlayerPrefs.SetInt("StarsRating" + i, 3);
		Launch("NewGameStart", 1, "GameComplete", 1);
		Play("tap Achievements");
		Assert.True(Printed("reported for YOUR_ACHIEVEMENT_ID_PERFECT_COMPLETE") && Printed("Play Games: achievements unlocked: "));
		Play("tap NewGame", "tap Easy", "tap Yes");
		Assert.True(Printed("reported for YOUR_ACHIEVEMENT_ID_NEW_GAME"));
	}

	[Fact]
	public void SoundStaysMutedAcrossLoadsWithOneSoundsObject () {
		Launch();
		// Mute set on the menu must survive the scene change to a new game, with exactly one
		// Sounds object afterwards.
		Play("tap Mute", "tap NewGame");
		Assert.Single(GameObject.FindGameObjectsWithTag("Sounds"));
		Assert.True(Find<AudioSource>("Sounds").mute);
		Play("tap Unmute");
		Assert.False(Find<AudioSource>("Sounds").mute);
	}

	[Fact]
	public void RateUsOpensTheStorePage () {
		Launch();
		Play("tap RateUs");
		Assert.True(Printed("Opening market://details?id="));
	}

	[Fact]
	public void ASecondRunGoesOnWhereTheFirstStopped () {
		// The first run holes level 1 and quits, which writes the prefs file. Host.Start reloads
		// from it, so the second launch shows level 1's three stars and level 2 drawn unlocked
		// with a red channel of 255.
		Launch();
		Play("tap NewGame", "drag Indicator 80", "tap Shot", "hit GolfHole", "key Escape", "tap Quit");
		Host.Start(PrefsFile);
		Launch();
		Assert.True(GameObject.Find("LevelMap1").transform.Find("Star3").gameObject.activeSelf);
		Assert.Equal(255, Find<Image>("LevelMap2").color.r);
	}
}
