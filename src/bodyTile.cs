using UnityEngine;

/// <summary>
/// One tile of a body: the building standing on it, if any, and whether it is discovered.
/// </summary>
[System.Serializable]
public class bodyTile {

	public baseBuilding baseB;
	public bool isDiscovered;
}
