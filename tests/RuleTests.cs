/*
 * Checks single rules of play by setting component fields directly and running frames. The rules
 * covered are a touch button's press states, the strokes text and stars for each score, starting
 * strokes by level and difficulty, when stars are stored, the difficulty lock, the pitch and
 * indicator limits and the course colour. The score tests set firstShot along with numberOfShots
 * before the next frame runs.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules that play rests on.</summary>
public class RuleTests : GameTest {

	[Fact]
	public void APressStartsForOneFrameAndMovesWhileHeld () {
		Launch();
		TouchDetection button = Find<TouchDetection>("Achievements");
		button.OnPointerDown(new PointerEventData());
		Engine.Frame();
		Assert.True(button.touchStart && button.touchMoved);
		Engine.Frame();
		Assert.False(button.touchStart);
		Assert.True(button.touchMoved);
		button.OnPointerUp(new PointerEventData());
		Engine.Frame();
		Assert.False(button.touchMoved || button.touchStart);
		Assert.True(button.touchEnd);
	}

	[Theory]
	[InlineData(-5, "Number of strokes: -5\n(5 Under par)", 3)]
	[InlineData(-4, "Number of strokes: - 4\n(Condor)", 3)]
	[InlineData(-3, "Number of strokes: - 3\n(Double Eagle)", 3)]
	[InlineData(-2, "Number of strokes: - 2\n(Eagle)", 2)]
	[InlineData(-1, "Number of strokes: - 1\n(Birdie)", 1)]
	[InlineData(0, "Number of strokes: E\n (Par)", 0)]
	[InlineData(1, "Number of strokes: + 1\n(Bogey)", 0)]
	[InlineData(2, "Number of strokes: + 2\n(Double Bogey)", 0)]
	[InlineData(3, "Number of strokes: + 3\n(Triple Bogey)", 0)]
	[InlineData(4, "Number of strokes: 4\n(4 Over par)", 0)]
	public void StrokesTextAndStarsFollowTheScore (int score, string text, int stars) {
		LaunchInPlay(1);
		// The rating starts at 3 minus the expected stars, so every case must move it, up or down,
		// to pass.
		Find<StarsRating>("LevelsMap").starsRating = 3 - stars;
		GolfShot golfShot = Find<GolfShot>("Ball");
		golfShot.firstShot = true;
		golfShot.numberOfShots = score;
		Play("wait 1");
		Assert.Equal(text, Find<Text>("TextShots").text);
		Assert.Equal(stars, Find<StarsRating>("LevelsMap").starsRating);
	}

	[Theory]
	[InlineData(1, 0, -9)]
	[InlineData(9, 1, -14)]
	[InlineData(17, 2, -16)]
	[InlineData(20, 0, -21)]
	public void StartingStrokesAreMinusParPlusDifficulty (int level, int difficulty, int strokes) {
		LaunchInPlay(level, "Difficulty", difficulty);
		Assert.Equal(strokes, Find<GolfShot>("Ball").numberOfShots);
		Assert.Equal(strokes, Find<GolfShot>("Ball").holeInOne);
	}

	[Theory]
	[InlineData(5, -3, 3)]
	[InlineData(5, 0, 2)]
	[InlineData(21, -3, 3)]
	[InlineData(21, 0, 2)]
	public void StarsAreStoredOnlyWhenBetter (int level, int score, int stored) {
		LaunchInPlay(level, "StarsRating" + level, 2);
		GolfShot golfShot = Find<GolfShot>("Ball");
		golfShot.firstShot = true;
		golfShot.numberOfShots = score;
		Play("wait 1", "hit GolfHole");
		Assert.Equal(stored, PlayerPrefs.GetInt("StarsRating" + level));
		Assert.Equal(level + 1, PlayerPrefs.GetInt("LevelsOpened"));
	}

	[Fact]
	public void ADifficultyStaysLockedUntilTheOneBeforeIsCompleted () {
		// With only Easy completed, Hard shows the locked notice with its MediumComplete object.
		// Medium is allowed and leads to the NewGameStart confirm, with the notice gone.
		Launch("NewGameStart", 1, "DifficultyComplete", 1);
		Play("tap NewGame", "tap Hard");
		Assert.True(InFront("DifficultyComplete") && GameObject.Find("MediumComplete") != null);
		Play("tap OK", "tap Medium");
		Assert.True(InFront("NewGameStart"));
		Assert.Null(GameObject.Find("MediumComplete"));
	}

	[Fact]
	public void PitchAndIndicatorStayWithinTheirRanges () {
		LaunchInPlay(1);
		// Pitch stops at -10, which looks 10 degrees up, and 50 frames of Down stop at 35 degrees
		// down.
		Play("hold Up 15");
		Transform camera = GameObject.Find("CameraEmptyObject").transform;
		Assert.Equal(-10, Find<CameraPosition>("CameraEmptyObject").rotationX);
		Assert.Equal(Math.Sin(10 * Math.PI / 180), camera.forward.y, 4);
		Play("hold Down 50");
		Assert.Equal(-Math.Sin(35 * Math.PI / 180), camera.forward.y, 4);
		// The indicator's y is clamped to 0 through 200 whichever way it is dragged.
		Play("drag Indicator 300");
		Assert.Equal(200, GameObject.Find("Indicator").transform.localPosition.y);
		Play("drag Indicator -40");
		Assert.Equal(0, GameObject.Find("Indicator").transform.localPosition.y);
	}

	[Fact]
	public void TheCourseIsTintedGreen () {
		LaunchInPlay(1);
		// Color32 channels are compared as ints, so the tint must match exactly, with full alpha.
		Color32 color = Find<Renderer>("Green").material.color;
		Assert.Equal(new[] { 108, 208, 75, 255 }, new int[] { color.r, color.g, color.b, color.a });
	}
}
