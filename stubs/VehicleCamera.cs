// Stand-in for the vehicle asset's camera (not the asset): only a field type in the objective scripts.
using UnityEngine;

public class VehicleCamera : MonoBehaviour {
}
