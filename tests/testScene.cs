using UnityEngine;
using Xunit;

// the stand-in's scene, PlayerPrefs and time scale are shared: tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clear scene with no shop parts bought, and builds what it needs.
/// </summary>
public class testScene {

	public testScene() {
		Host.Clear();
		Time.timeScale = 1f;
		string[] shop = {"shop_2", "shop_6", "shop_7", "shop_9"};
		for (int i = 0; i < shop.Length; i++) {
			PlayerPrefs.SetInt(shop[i], 0);
		}
	}

	public static void run(float seconds, float frame = 0.05f) {
		int frames = (int)System.Math.Round(seconds / frame);
		for (int i = 0; i < frames; i++) {
			Host.Step(frame);
		}
	}

	// the level's "AI" with its baseController and a main star at the origin
	public static levelAi level(float difficulty = 5) {
		new GameObject("star").tag = "main_star";
		GameObject go = new GameObject("AI");
		go.AddComponent<baseController>().guiSounds = true;
		levelAi lAi = go.AddComponent<levelAi>();
		lAi.levelDifficulty = difficulty;
		return lAi;
	}

	public static bodyInfo planet(Vector3 pos, int owner, int tiles = 0, int buildings = 0) {
		GameObject go = new GameObject("planet");
		go.tag = "planet";
		go.transform.position = pos;
		go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		bodyInfo bi = go.AddComponent<bodyInfo>();
		bi.bodyMass = 1f;
		bi.bodyOwner = owner;
		bi.bTiles = new bodyTile[tiles];
		for (int i = 0; i < tiles; i++) {
			bi.bTiles[i] = new bodyTile();
			if (i < buildings) {
				GameObject b = new GameObject("building");
				b.AddComponent<structureInfo>().hp = 1000f;
				bi.bTiles[i].baseB = b.AddComponent<baseBuilding>();
			}
		}
		return bi;
	}

	// a ship with its movement and info, sent to dock at a body
	public static shipInfo ship(GameObject at, float speed = 100f) {
		GameObject go = new GameObject("ship");
		go.transform.position = at.transform.position;
		go.AddComponent<bodyMovement>().speed = speed;
		shipInfo si = go.AddComponent<shipInfo>();
		si.homeDockGO = at;
		si.sendShipTo(at);
		return si;
	}
}
