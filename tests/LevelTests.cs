/*
 * Plays each level scene. A test builds the level, moves the bus through its triggers with
 * Scenes.Drive and advances time with Engine.Run or Engine.Frame. It then checks the game's static
 * state, such as ParkingController.NumberofParked, GamePlayValues, Timer and PlayerPrefs, along
 * with texts read through Scenes.Text. GameObject.Find returns only active objects, so an
 * Assert.Null on it means the object is hidden. Flags set before building, such as
 * ItemSelectionScript.blueActive or unlockedLevels, are read by the scene then built.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What a level does, through the level scene that the example builds and plays.</summary>
public class LevelTests : Clean {
	[Fact]
	public void LevelShowsOnlyTheChosenBus () {
		// With 2, only the third model, School Bus New, may stay active.
		Level ("Level1", 2);
		Assert.NotNull (GameObject.Find ("School Bus New"));
		Assert.Null (GameObject.Find ("Bus1"));
		Assert.Null (GameObject.Find ("school_bus_2"));
	}

	[Fact]
	public void ChosenPaintColoursEachBusModel () {
		ItemSelectionScript.blueActive = true;
		Level ("Level1");
		buscolors colors = Find<buscolors> ("buscolors");
		for (int i = 629; i <= 651; i++)
			Assert.Same (colors.bus1blue, GameObject.Find ("polySurface" + i).renderer.material.mainTexture);
		Level ("Level1", 1);
		Assert.Equal (Color.blue, Find<buscolors> ("buscolors").bus2blueBlack.color);
		// blueActive is still set, so with both flags on, the third model takes black.
		ItemSelectionScript.blackActive = true;
		Level ("Level1", 2);
		colors = Find<buscolors> ("buscolors");
		foreach (string part in new[] { "Object005", "Object006", "wheel_b_l002", "wheel_b_r002", "wheel_f_l 003", "wheel_f_r003", "polySurface364" })
			Assert.Same (colors.bus3black, GameObject.Find (part).renderer.material.mainTexture);
	}

	[Fact]
	public void AStopCountsOnceWithBothEndsInAtRest () {
		Level ("Level1");
		Scenes.Drive ("OnTriggerEnter", "front", "direction");
		Engine.Run (0.5f);
		Assert.Equal (0, ParkingController.NumberofParked);
		// Front and direction alone count nothing, nor does entering back while the bus still
		// moves along z.
		GameObject.Find ("Bus1").rigidbody.velocity = new Vector3 (0, 0, 1);
		Scenes.Drive ("OnTriggerEnter", "back");
		Engine.Run (0.5f);
		Assert.Equal (0, ParkingController.NumberofParked);
		GameObject.Find ("Bus1").rigidbody.velocity = new Vector3 ();
		// Half a second at rest counts the stop, and level 1's two students are picked at once.
		Engine.Run (0.5f);
		Assert.Equal (1, ParkingController.NumberofParked);
		Assert.Equal ("Picked 2/2", Scenes.Text ("Picks"));
	}

	[Fact]
	public void StandingInTheWrongDirectionShowsTheWarningForASecond () {
		Level ("Level1");
		Scenes.Drive ("OnTriggerEnter", "front", "back", "wrong");
		Engine.Frame ();
		GameObject warning = GameObject.Find ("WrongDirectionText");
		Assert.NotNull (warning);
		Assert.True (Find<AudioSource> ("WrongDirectionSound").isPlaying);
		// Though front and back were both entered, no stop counts; the warning is gone half a
		// second after the bus leaves wrong.
		Engine.Run (0.5f);
		Scenes.Drive ("OnTriggerExit", "wrong");
		Engine.Run (0.5f);
		Assert.False (warning.activeSelf);
		Assert.Equal (0, ParkingController.NumberofParked);
	}

	[Theory]
	[InlineData ("Level1", 3, 2, "300")]
	[InlineData ("Level2", 2, 2, "200")]
	[InlineData ("Level3", 4, 4, "500")]
	[InlineData ("Level4", 3, 4, "400")]
	[InlineData ("Level5", 7, 8, "900")]
	public void EachStopScoresAndShowsTheNextMarkerUntilTheLevelIsCompleted (string level, int stops, int students, string score) {
		Level (level);
		Blip blip = Find<Blip> ("minimap_parking_point");
		for (int i = 1; i <= stops; i++) {
			// The minimap blip points at each marker in turn, and a stop hides its marker.
			Assert.Same (GameObject.Find ("parking" + i).transform, blip.Target);
			Assert.False (GamePlayValues.islevelCompleted);
			Stop ();
			Assert.Null (GameObject.Find ("parking" + i));
		}
		// Scores are not stops times 100 on every level: level 4 gets 400 from three stops.
		Assert.Equal (score, Scenes.Text ("ScoreText"));
		Assert.Equal ("Picked " + students + "/" + students, Scenes.Text ("Picks"));
		Assert.Equal ("Dropped " + students + "/" + students, Scenes.Text ("Drops"));
		// islevelCompleted turns true only a second after the last stop.
		Engine.Run (1);
		Assert.True (GamePlayValues.islevelCompleted);
	}

	[Fact]
	public void CompletionAddsTheStarBonusAndStoresAndUnlocksTheNextLevel () {
		Level ("Level1");
		string log = Log (() => {
			Stop ();
			Stop ();
			Stop ();
			Engine.Run (1);
		});
		Assert.Contains ("AdNetwork", log);
		Assert.Equal (0, Time.timeScale);
		// The 300 from the stops becomes 900, so three stars add 600; two stars add 400 in the
		// next test.
		Assert.Equal ("900", Scenes.Text ("CompletedScore"));
		Assert.Null (GameObject.Find ("star3off"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levelNumber"));
		Assert.Equal (2, PlayerPrefs.GetInt ("unlockedLevels"));
		Find<UINController> ("UINController").OnNextClick ();
		Engine.Frame ();
		// One frame after Next, Level1 leads to Level2, and below, Level4 leads to Level5.
		Assert.Equal ("Level2", Application.loadedLevelName);
		Level ("Level4");
		Stop ();
		Stop ();
		Stop ();
		Engine.Run (1);
		Find<UINController> ("UINController").OnNextClick ();
		Engine.Frame ();
		Assert.Equal ("Level5", Application.loadedLevelName);
	}

	[Fact]
	public void TwoStarsAddFourHundredAndShowTheThirdStarOff () {
		PlayerPrefs.SetInt ("unlockedLevels", 5);
		Level ("Level2");
		Stop ();
		Stop ();
		// With 25 seconds left on level 2, the test expects two stars.
		Timer.seconds = 25;
		Timer.minutes = 0;
		Engine.Run (1);
		Assert.Equal ("600", Scenes.Text ("CompletedScore"));
		Assert.NotNull (GameObject.Find ("star3off"));
		// A higher unlockedLevels is kept, not lowered to the next level.
		Assert.Equal (5, PlayerPrefs.GetInt ("unlockedLevels"));
	}

	[Fact]
	public void PauseStopsTimeAndShowsTheScoreAndResumeRestartsIt () {
		Level ("Level1");
		Stop ();
		UINController ui = Find<UINController> ("UINController");
		Assert.Contains ("AdNetwork", Log (() => ui.OnPauseClick ()));
		Engine.Frame ();
		Assert.Equal ("100", Scenes.Text ("PausedScore"));
		// One stop scores 100, and pausing hides GamePlay.
		Assert.Null (GameObject.Find ("GamePlay"));
		Text time = Find<Timer> ("Timer").timeText;
		string paused = time.text;
		Engine.Run (2);
		Assert.Equal (paused, time.text);
		ui.OnResumeClick ();
		Engine.Run (1);
		Assert.NotEqual (paused, Scenes.Text ("TimeText"));
	}

	[Fact]
	public void TheFailPanelShowsASecondAfterTheTimeRunsOut () {
		Level ("Level1");
		Stop ();
		Timer.minutes = 0;
		Timer.seconds = 1;
		// With one second left, the fail panel shows within two seconds, with an ad call logged.
		Assert.Contains ("AdNetwork", Log (() => Engine.Run (2)));
		Assert.Equal ("100", Scenes.Text ("FailedScore"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void MenuRestartAndMoreGamesLeaveTheLevel () {
		Level ("Level1");
		Stop ();
		Find<UINController> ("UINController").OnRestartClick ();
		Engine.Frame ();
		// The reload takes two frames and starts the count again at 0/2.
		Engine.Frame ();
		Assert.Equal ("Level1", Application.loadedLevelName);
		Assert.Equal ("Picked 0/2", Scenes.Text ("Picks"));
		UINController ui = Find<UINController> ("UINController");
		Assert.Contains ("OpenURL market://", Log (() => ui.OnMoreGamesClick ()));
		ui.OnMenuClick ();
		Engine.Frame ();
		Assert.Equal ("UIMainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ControlChosenFromThePausePanelShowsItsControlsAndGreysItsButton () {
		Level ("Level1");
		UINController ui = Find<UINController> ("UINController");
		ui.OnPauseClick ();
		Engine.Frame ();
		ui.OnSteeringControlClick ();
		Assert.True (ui.steering.activeSelf);
		Assert.False (ui.accelerometer.activeSelf);
		Assert.False (ui.buttonLeft.activeSelf);
		Assert.False (ui.buttonRight.activeSelf);
		ui.OnResumeClick ();
		Engine.Frame ();
		ui.OnPauseClick ();
		Engine.Frame ();
		// Only the button of the control in use is greyed.
		Assert.True (Find<Button> ("Buttons").interactable);
		Assert.True (Find<Button> ("Accelerometer").interactable);
		Assert.False (Find<Button> ("Steering").interactable);
	}

	[Fact]
	public void MusicButtonTogglesMusicAndSwapsItsSprite () {
		Level ("Level1");
		UINController ui = Find<UINController> ("UINController");
		ui.OnPauseClick ();
		Engine.Frame ();
		ui.OnMusicOnClick ();
		Assert.False (GamePlayValues.isMusicOn);
		// Sprite 1 stands for music off, sprite 0 for on.
		Assert.Same (ui.musicImages[1], Find<Button> ("On").image.overrideSprite);
		ui.OnMusicOnClick ();
		Assert.Same (ui.musicImages[0], Find<Button> ("On").image.overrideSprite);
	}
}
