using UnityEngine;

/// <summary>
/// A body of the level, planet or debris: its owner, resources, tiles, docked ships and deploy.
/// </summary>
public class bodyInfo : MonoBehaviour {

	public int bodyType;
	public int bodyViewType;
	public int bodyOwner = -1;
	public bool isStatic;
	public bool isResourceProductionAllowed;
	public bool starSource;
	public float bodyMass;

	public bodyResource[] bResources;
	public bodyTile[] bTiles = new bodyTile[0];
	// free slots are null
	public shipInfo[] bodyDockedShips = new shipInfo[8];

	public float deployTime;
	// below zero while no deploy runs
	public float currDeployTime = -1;
	public int currDeployShipId;
	public int currDeployShipInstanceID;

	void Awake () {
		// one empty slot for each resource index 0 to 3
		bResources = new bodyResource[4];
		for (int i = 0; i < bResources.Length; i++) {
			bResources[i] = new bodyResource(i, 0f);
		}
	}

	void Update () {
		if (currDeployTime >= 0) {
			currDeployTime -= Time.deltaTime;
			// deploy done: the body passes to the deployer and its next tile is discovered
			if (currDeployTime < 0) {
				bodyOwner = currDeployShipId;
				for (int i = 0; i < bTiles.Length; i++) {
					if (!bTiles[i].isDiscovered) {
						bTiles[i].isDiscovered = true;
						break;
					}
				}
			}
		}
	}

	// adds share of each amount to the slot of its index; the caller clears the source
	public void transferResources(bodyResource[] from, float share) {
		for (int i = 0; i < from.Length; i++) {
			bResources[from[i].resIndex].resValue += share * from[i].resValue;
		}
	}

	public void clearResources() {
		for (int i = 0; i < bResources.Length; i++) {
			bResources[i].resValue = 0;
		}
	}

	// a destroyed body leaves play, its GameObject deactivated
	public void setDestroyed(bool destroyed) {
		gameObject.SetActive(!destroyed);
	}

	public bool hasNoBuildings() {
		for (int i = 0; i < bTiles.Length; i++) {
			if (bTiles[i].baseB) {
				return false;
			}
		}
		return true;
	}

	public bool readyToDiscoverNewTile() {
		for (int i = 0; i < bTiles.Length; i++) {
			if (!bTiles[i].isDiscovered) {
				return true;
			}
		}
		return false;
	}
}
