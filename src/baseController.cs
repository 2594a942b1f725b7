using UnityEngine;

/// <summary>
/// The level's controller, beside levelAi on "AI": sound setting, the debris in play and effects.
/// </summary>
public class baseController : MonoBehaviour {

	public bool guiSounds;
	public GameObject[] gDebris;

	void Update () {
		// the debris in play: every active GameObject with debrisMovement
		debrisMovement[] debris = FindObjectsOfType<debrisMovement>();
		gDebris = new GameObject[debris.Length];
		for (int i = 0; i < debris.Length; i++) {
			gDebris[i] = debris[i].gameObject;
		}
	}

	public void addFx_Ring(Vector3 pos, Quaternion rot, float scale) {
		GameObject ring = (GameObject)Instantiate(Resources.Load("fxExplosionRing"), pos, rot);
		ring.transform.localScale = new Vector3(scale, scale, scale);
	}
}
