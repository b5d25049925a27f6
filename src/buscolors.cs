/*
 * Recolors the bus the player drives on every frame, using three static color flags on
 * ItemSelectionScript. LateUpdate finds the object tagged Player and runs three independent checks
 * on its exact name. For Bus1 and School Bus New it swaps the main texture on a fixed list of
 * named parts, and for school_bus_2 it tints one material. In each check black is tested before
 * blue and blue before yellow, so the first raised flag wins. If no flag is raised or no name
 * matches, nothing changes and the last look stays.
 */
using UnityEngine;
 
/// <summary>
/// Holds the color assets set in the Inspector; only the name of the Player-tagged object decides
/// which set is used.
/// </summary>
public class buscolors:MonoBehaviour {
/// <summary>
/// Looked up again at the start of every LateUpdate, so a different Player object is picked up on
/// the next frame.
/// </summary>
private GameObject bus;
	/// <summary>
	/// Textures named with 1 go to the Bus1 parts and those with 3 to School Bus New; each must be
	/// assigned before its color is chosen.
	/// </summary>
	public Texture bus1blue;
	/// <summary>
	/// The only asset for school_bus_2; it gets a color rather than a texture, and because it is
	/// the asset itself, every renderer sharing it changes too.
	/// </summary>
	public Material bus2blueBlack;
	public Texture bus3blue;

	public Texture bus1black;
	public Texture bus3black;

	public Texture bus1yellow;
	public Texture bus3yellow;
	
	/// <summary>
	/// No setup is needed, since LateUpdate looks everything up by tag and name each frame.
	/// </summary>
	void Start ()
	{
			
	}

		/// <summary>
		/// Runs after every Update of the frame, so a flag changed in another script's Update shows
		/// in the same frame. The work is repeated on every frame while a flag stays set, not just
		/// when it changes.
		/// </summary>
		void LateUpdate ()
		{
			// Expects one active object tagged Player; with none the call returns null and the
			// name checks below throw. Names are compared exactly, so a name such as Bus1(Clone)
			// matches no branch.
			bus = GameObject.FindGameObjectWithTag("Player");

		// Example: with blueActive true, blackActive false and the Player named Bus1, this branch
		// is skipped and the next one sets bus1blue on all 23 parts, polySurface629 through
		// polySurface651.
		if (ItemSelectionScript.blackActive == true && bus.gameObject.name == "Bus1") {
			GameObject.Find ("polySurface629").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface630").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface631").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface632").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface633").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface634").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface635").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface636").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface637").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface638").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface639").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface640").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface641").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface642").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface643").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface644").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface645").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface646").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface647").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface648").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface649").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface650").renderer.material.mainTexture = bus1black;
			GameObject.Find ("polySurface651").renderer.material.mainTexture = bus1black;
		} else if (ItemSelectionScript.blueActive == true && bus.gameObject.name == "Bus1") {
						// Going through renderer.material gives each part its own material
						// instance, so only these renderers change and the shared asset does not.
						GameObject.Find ("polySurface629").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface630").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface631").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface632").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface633").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface634").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface635").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface636").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface637").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface638").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface639").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface640").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface641").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface642").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface643").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface644").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface645").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface646").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface647").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface648").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface649").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface650").renderer.material.mainTexture = bus1blue;
						GameObject.Find ("polySurface651").renderer.material.mainTexture = bus1blue;

				} else if (ItemSelectionScript.yellowActive == true && bus.gameObject.name == "Bus1") {
						// Yellow is tested last; with no flag set, none of the Bus1 branches runs
						// and the parts keep their last texture.
						GameObject.Find ("polySurface629").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface630").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface631").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface632").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface633").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface634").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface635").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface636").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface637").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface638").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface639").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface640").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface641").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface642").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface643").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface644").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface645").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface646").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface647").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface648").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface649").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface650").renderer.material.mainTexture = bus1yellow;
						GameObject.Find ("polySurface651").renderer.material.mainTexture = bus1yellow;
				}

				// A separate check from the Bus1 chain; the name can match only one bus, so at
				// most one chain acts per frame.
				if (ItemSelectionScript.blackActive == true && bus.gameObject.name == "school_bus_2") {
						bus2blueBlack.color = Color.black;
				} else if (ItemSelectionScript.blueActive == true && bus.gameObject.name == "school_bus_2") {
						// Each branch replaces the whole color, so switching flags jumps straight
						// to the new tint.
						bus2blueBlack.color = Color.blue;
				} else if (ItemSelectionScript.yellowActive == true && bus.gameObject.name == "school_bus_2") {
						bus2blueBlack.color = Color.yellow;
				}

				// School Bus New uses seven objects, two body parts, four wheels and one more
				// surface, all given the same texture.
				if (ItemSelectionScript.blackActive == true && bus.gameObject.name == "School Bus New") {
						
						GameObject.Find ("Object005").renderer.material.mainTexture = bus3black;
						GameObject.Find ("Object006").renderer.material.mainTexture = bus3black;
						GameObject.Find ("wheel_b_l002").renderer.material.mainTexture = bus3black;
						GameObject.Find ("wheel_b_r002").renderer.material.mainTexture = bus3black;
						// The space in wheel_f_l 003 is part of the name; GameObject.Find matches
						// exactly, only among active objects, and returns null otherwise.
						GameObject.Find ("wheel_f_l 003").renderer.material.mainTexture = bus3black;
						GameObject.Find ("wheel_f_r003").renderer.material.mainTexture = bus3black;
						GameObject.Find ("polySurface364").renderer.material.mainTexture = bus3black;

				} else if (ItemSelectionScript.blueActive == true && bus.gameObject.name == "School Bus New") {
						// Same seven parts as the black branch; a part added to one list must be
						// added to the other two or it keeps an old texture.
						GameObject.Find ("Object005").renderer.material.mainTexture = bus3blue;
						GameObject.Find ("Object006").renderer.material.mainTexture = bus3blue;
						GameObject.Find ("wheel_b_l002").renderer.material.mainTexture = bus3blue;
						GameObject.Find ("wheel_b_r002").renderer.material.mainTexture = bus3blue;
						GameObject.Find ("wheel_f_l 003").renderer.material.mainTexture = bus3blue;
						GameObject.Find ("wheel_f_r003").renderer.material.mainTexture = bus3blue;
						GameObject.Find ("polySurface364").renderer.material.mainTexture = bus3blue;

				} else if (ItemSelectionScript.yellowActive == true && bus.gameObject.name == "School Bus New") {
						// Applies only while both the black and blue flags are false.
						GameObject.Find ("Object005").renderer.material.mainTexture = bus3yellow;
						GameObject.Find ("Object006").renderer.material.mainTexture = bus3yellow;
						GameObject.Find ("wheel_b_l002").renderer.material.mainTexture = bus3yellow;
						GameObject.Find ("wheel_b_r002").renderer.material.mainTexture = bus3yellow;
						GameObject.Find ("wheel_f_l 003").renderer.material.mainTexture = bus3yellow;
						GameObject.Find ("wheel_f_r003").renderer.material.mainTexture = bus3yellow;
						GameObject.Find ("polySurface364").renderer.material.mainTexture = bus3yellow;
				}

	}

	}
