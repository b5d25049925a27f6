/// <summary>
/// Flags the level scripts share. They are static, so they outlive a scene load. Buttons are the
/// default control, and music starts on.
/// </summary>
public class GamePlayValues {
	public static bool isGamePaused;
	public static bool islevelCompleted;
	public static bool isLevelFailed;
	public static bool isButtonsConrtol = true;
	public static bool isSteeringConrtol;
	public static bool isAccelerometerConrtol;
	public static bool isMusicOn = true;
}
