using System;
using UnityEngine;

/// <summary>
/// Does the engine's part: loads the splash scene, stands in for the player's choice in the menu,
/// loads the level and drives the bus into each marker it shows.
/// Arguments: level (Level1 to Level5), bus (0 to 2), paint (black, blue or yellow).
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		string level = args.Length > 0 ? args[0] : "Level1";
		string bus = args.Length > 1 ? args[1] : "0";
		string paint = args.Length > 2 ? args[2] : "";
		if (args.Length > 3 || Array.IndexOf (Scenes.levels, level) < 2 || Array.IndexOf (new[] { "0", "1", "2" }, bus) < 0
			|| Array.IndexOf (new[] { "", "black", "blue", "yellow" }, paint) < 0) {
			Console.Error.WriteLine ("usage: example [level Level1 to Level5] [bus 0, 1 or 2] [paint black, blue or yellow]");
			Environment.Exit (2);
		}

		Engine.levels = Scenes.levels;
		Engine.build = Scenes.Build;
		Engine.Load (Scenes.levels[0]);
		while (Application.loadedLevelName != "UIMainMenu")
			Engine.Frame ();

		ItemSelectionScript.startCounter = int.Parse (bus);
		ItemSelectionScript.blackActive = paint == "black";
		ItemSelectionScript.blueActive = paint == "blue";
		ItemSelectionScript.yellowActive = paint == "yellow";
		Application.LoadLevel (level);
		Engine.Frame ();
		Engine.Frame ();
		Console.WriteLine (level + ": " + GameObject.FindGameObjectWithTag ("Player").name + (paint != "" ? ", painted " + paint : ""));

		int stop = 0;
		while (!GamePlayValues.islevelCompleted && !GamePlayValues.isLevelFailed && GameObject.Find ("front") != null) {
			Scenes.Drive ("OnTriggerEnter", "front", "back", "direction");
			Engine.Run (3);
			Console.WriteLine ("stop " + ++stop + ": time " + Scenes.Text ("TimeText") + ", score " + Scenes.Text ("ScoreText")
				+ ", " + Scenes.Text ("Picks") + ", " + Scenes.Text ("Drops"));
		}
		if (GamePlayValues.islevelCompleted)
			Console.WriteLine ("completed: " + StarsController.starsAwarded + " stars, score " + Scenes.Text ("CompletedScore")
				+ ", next level " + PlayerPrefs.GetInt ("levelNumber"));
		else
			Console.WriteLine ("failed: score " + Scenes.Text ("FailedScore"));
	}
}
