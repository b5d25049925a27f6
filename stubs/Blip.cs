// Stand-in for the minimap asset's marker (not the asset): the transform the minimap points at.
using UnityEngine;

public class Blip : MonoBehaviour {
	public Transform Target;
}
