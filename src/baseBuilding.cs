using UnityEngine;

/// <summary>
/// A building on a tile; its structureInfo is on the same GameObject.
/// </summary>
public class baseBuilding : MonoBehaviour {

	public structureInfo stInfo;

	void Awake () {
		stInfo = GetComponent<structureInfo>();
	}
}
