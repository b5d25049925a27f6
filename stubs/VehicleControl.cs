// Stand-in for the vehicle asset's controller (not the asset): the steering amount that the
// wheel and tilt scripts write, and that the asset's driving code would read.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
	public static float steerAmount;
}
