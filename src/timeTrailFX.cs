using UnityEngine;

/// <summary>
/// The trail drawn behind its GameObject, in the material that setMat gives it.
/// </summary>
public class timeTrailFX : MonoBehaviour {

	public Material trailMat;

	public void setMat(Material mat) {
		trailMat = mat;
	}
}
