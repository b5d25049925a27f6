using UnityEngine;

/// <summary>
/// The menu's choice of bus (0 Bus1, 1 school_bus_2, 2 School Bus New) and paint, read by the level.
/// </summary>
public class ItemSelectionScript : MonoBehaviour {
	public static int startCounter;
	public static bool blackActive;
	public static bool blueActive;
	public static bool yellowActive;
}
