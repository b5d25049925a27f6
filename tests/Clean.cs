using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine, and with the game's shared flags as a new run has them.</summary>
public abstract class Clean {
	protected Clean () {
		Engine.levels = Scenes.levels;
		Engine.build = Scenes.Build;
		Engine.Reset ();
		GamePlayValues.isGamePaused = GamePlayValues.islevelCompleted = GamePlayValues.isLevelFailed = false;
		GamePlayValues.isButtonsConrtol = GamePlayValues.isMusicOn = true;
		GamePlayValues.isSteeringConrtol = GamePlayValues.isAccelerometerConrtol = false;
		ItemSelectionScript.blackActive = ItemSelectionScript.blueActive = ItemSelectionScript.yellowActive = false;
	}

	/// <summary>Loads a level as the example does after the menu's choice, and runs the level's first frame.</summary>
	protected static void Level (string name, int bus = 0) {
		ItemSelectionScript.startCounter = bus;
		Application.LoadLevel (name);
		Engine.Frame ();
		Engine.Frame ();
	}

	/// <summary>The bus stops in the shown marker, and half a second passes.</summary>
	protected static void Stop () {
		Scenes.Drive ("OnTriggerEnter", "front", "back", "direction");
		Engine.Run (0.5f);
	}

	protected static T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	/// <summary>What the engine's log shows while the action runs.</summary>
	protected static string Log (Action action) {
		TextWriter error = Console.Error;
		StringWriter log = new StringWriter ();
		Console.SetError (log);
		try {
			action ();
		} finally {
			Console.SetError (error);
		}
		return log.ToString ();
	}
}
