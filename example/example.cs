/*
 * Each part of the scene is a GameObject given its scripts with AddComponent, whose Awake runs at
 * once, so a script that looks up a sibling in Awake is added after that sibling. Host.Step then
 * runs 0.05-second frames, starting the scripts on the first one, until the requested time is used
 * up. The debris resources, the self decay and the bomb shot are set between that first frame and
 * the rest. The report then reads the planets' bodyInfo, the AI's baseController list and the
 * other scripts' fields as the frames left them, and prices ship ids 0 to 15.
 */
using UnityEngine;

/// <summary>
/// Does Unity's part for one level: builds its scene in code, runs its frames for the seconds
/// given (30 when none) and prints what came of it.
/// </summary>
public class example {

	/// <summary>
	/// Every planet gets three tiles. The first buildings of them carry a building with 2 hit
	/// points and start discovered, and the rest stay undiscovered. With buildings 1, tile 0 is
	/// built and tiles 1 and 2 are left for deploys to uncover.
	/// </summary>
	static GameObject addPlanet(string name, Vector3 pos, int owner, int buildings) {
		GameObject go = new GameObject(name);
		go.tag = "planet";
		go.transform.position = pos;
		go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		bodyInfo bi = go.AddComponent<bodyInfo>();
		bi.bodyMass = 20f;
		bi.bodyOwner = owner;
		bi.deployTime = 8f;
		bi.bTiles = new bodyTile[3];
		for (int i = 0; i < bi.bTiles.Length; i++) {
			bi.bTiles[i] = new bodyTile();
			if (i < buildings) {
				GameObject b = new GameObject(name + " building " + i);
				// structureInfo goes on before baseBuilding because baseBuilding's Awake fetches
				// it at once; in the other order stInfo would stay null.
				b.AddComponent<structureInfo>().hp = 2f;
				bi.bTiles[i].baseB = b.AddComponent<baseBuilding>();
				bi.bTiles[i].isDiscovered = true;
			}
		}
		return go;
	}

	static void Main(string[] args) {
		// An argument such as "12.5" runs 12.5 seconds, and the invariant culture keeps the dot as
		// the decimal separator whatever the machine's locale; an argument that is not a number
		// throws.
		float seconds = args.Length > 0 ? float.Parse(args[0], System.Globalization.CultureInfo.InvariantCulture) : 30f;

		GameObject camGO = new GameObject("Main Camera");
		camGO.transform.position = new Vector3(0, 0, -10);
		camGO.AddComponent<Camera>();
		cameraFade fade = camGO.AddComponent<cameraFade>();

		new GameObject("star").tag = "main_star";

		GameObject aiGO = new GameObject("AI");
		// baseController must be on the GameObject before levelAi, whose Awake stores it in bc,
		// the field the report later reads the debris from.
		aiGO.AddComponent<baseController>().guiSounds = true;
		levelAi lAi = aiGO.AddComponent<levelAi>();
		lAi.levelDifficulty = 5;

		// The owners are 1, 0 and -1, the last being bodyInfo's own default, with 2, 1 and 0
		// buildings.
		GameObject[] planets = {
			addPlanet("home", new Vector3(3, 0, 0), 1, 2),
			addPlanet("enemy base", new Vector3(-3, 2, 0), 0, 1),
			addPlanet("free", new Vector3(0, -4, 0), -1, 0),
		};

		debrisMovement[] debris = new debrisMovement[12];
		for (int i = 0; i < debris.Length; i++) {
			GameObject d = new GameObject("debris " + i);
			d.transform.position = new Vector3(Random.Range(-6f, 6f), Random.Range(-6f, 6f), 0);
			d.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			debris[i] = d.AddComponent<debrisMovement>();
			debris[i].fakeMass = Random.Range(5f, 15f);
		}

		GameObject shipGO = new GameObject("enemy ship");
		shipGO.transform.position = planets[0].transform.position;
		shipGO.AddComponent<bodyMovement>().speed = 0.3f;
		shipInfo si = shipGO.AddComponent<shipInfo>();
		si.shipOwner = 0;
		si.homeDockGO = planets[1];
		shipGO.AddComponent<enemyShipAi>().avgActionTime = 3f;
		// parentBody is still null here, so no dock slot is freed. The call only sets home as the
		// target with parentStatus 1, and docking waits for bodyMovement's Update.
		si.sendShipTo(planets[0]);

		GameObject bombGO = new GameObject("bomb");
		// These go on before bomb so that they already exist when its Awake runs.
		bombGO.AddComponent<Renderer>();
		bombGO.AddComponent<LensFlare>();
		bombGO.AddComponent<AudioSource>();
		bomb b = bombGO.AddComponent<bomb>();
		b.Setup(1.5f, 3f, 2f, 6f, false, lAi);

		new GameObject("fireworks").AddComponent<fxFireworksMovement>();

		GameObject scrollGO = new GameObject("scrolling");
		scrollGO.AddComponent<Renderer>().materials = new Material[] { (Material)Resources.Load("nebula", typeof(Material)) };
		scrollUV scroll = scrollGO.AddComponent<scrollUV>();
		// Index 0 picks the first entry of materials, the nebula material loaded above.
		scroll.materialIndex = new int[] { 0 };

		fade.StartFade(new Color(0, 0, 0, 1), 2f);

		// the first frame starts the scripts; the debris then gets its resources
		float frame = 0.05f;
		Host.Step(frame);
		for (int i = 0; i < debris.Length; i++) {
			// i % 4 cycles through the four slots: debris 0, 4 and 8 get 100 in slot 0, debris 1,
			// 5 and 9 get it in slot 1, and so on.
			debris[i].GetComponent<bodyInfo>().bResources[i % 4].resValue = 100f;
		}
		debris[0].addSelfDecay(4f);
		b.Shoot(1, 0, planets[0], new Vector3(-2, -2, 0));

		// t starts at one frame because the Step above already ran. With 30 seconds this gives
		// about 599 more Steps, and the float sum may add or drop one.
		for (float t = frame; t < seconds; t += frame) {
			Host.Step(frame);
		}

		for (int i = 0; i < planets.Length; i++) {
			bodyInfo bi = planets[i].GetComponent<bodyInfo>();
			string res = "";
			for (int r = 0; r < bi.bResources.Length; r++) {
				res += bi.bResources[r].resShortName + bi.bResources[r].resValue.ToString("0.0") + " ";
			}
			// hasNoBuildings tests each tile's baseB as a bool, so a building whose structureInfo
			// destroyed its GameObject counts as gone.
			Debug.Log(planets[i].name + ": owner " + bi.bodyOwner + ", resources " + res + ", buildings " + (bi.hasNoBuildings() ? "none" : "standing"));
		}
		// gDebris is rebuilt in every Update from the active debrisMovement scripts, so debris
		// that has been deactivated is left out of this count.
		Debug.Log("debris in play: " + lAi.bc.gDebris.Length + " of " + debris.Length);
		Debug.Log("enemy ship at " + shipGO.GetComponent<bodyMovement>().parentBody.name);
		Debug.Log("bomb damage done: " + b.damageDone);
		Debug.Log("fade colour: " + fade.m_CurrentScreenOverlayColor);
		Debug.Log("scroll offset: " + scroll.renderer.materials[0].GetTextureOffset(scroll.textureName).x.ToString("0.00"));

		// Ids 0 to 15 are the catalogue's ships; the tests show that 16 gives the debug ship.
		for (int id = 0; id < 16; id++) {
			shipTemplate st = new shipTemplate(id, false);
			Debug.Log(id + " " + st.sName + ": " + st.getCostStr());
		}
	}
}
