/*
 * Gives an AI ship a periodic decision. When its timer expires, it may start a deployment on the
 * planet it sits on; otherwise it flies to another planet. deployOnPlanet always resets the timer,
 * which makes Update skip choosing a destination on that turn. aggro rises by 2 per random flight.
 * Above 5, the ship instead heads for the first planet owned by 1 and lowers aggro.
 */
using UnityEngine;

public class enemyShipAi : MonoBehaviour {

	private bodyMovement bMovement;
	public float avgActionTime = 20f;

	private float actionTimer;
	private int aggro;

	private GameObject[] allBodies;
	private GameObject currBody;
	private levelAi lAi;
	private shipInfo si;

	void Start () {
		// The first decision is staggered widely. For example, an average of 20 gives 10–200 s.
		actionTimer = Random.Range(0.5f * avgActionTime, 10f * avgActionTime);
		bMovement = GetComponent<bodyMovement>();

		lAi = GameObject.Find("AI").GetComponent<levelAi>();
		if (lAi == null) {
			Debug.Log(gameObject.name + "no ai found!");
		}
		si = GetComponent<shipInfo>();
		if (si == null) {
			Debug.Log(gameObject.name + "no si found!");
		}

		allBodies = lAi.getPlanets();
	}

	// Update is called once per frame
	void Update () {
		//if time to act
		//if on a planet: build or random
		//else: random destination
		//destination set: random planet that it isnt on

		actionTimer -= Time.deltaTime;
		if (actionTimer < 0) {
			// The body is only recorded when parentStatus is 0. currBody is cleared after each
			// decision.
			if (bMovement.parentBody && bMovement.parentStatus == 0) {currBody = bMovement.parentBody;}

			if (currBody) {
				bodyInfo bi = currBody.GetComponent<bodyInfo>();
				
				if (bi && bi.bodyType == 0 && bi.currDeployTime < 0) {//allow no actions before end point reached
					if(bi.bodyOwner == 0) {//if its my planet deploy to eliminate
						deployOnPlanet(bi);
					}
					
					else if(bi.bodyOwner == 1 && bi.hasNoBuildings()) {
						deployOnPlanet(bi);
					}
					
					else if (bi.bodyOwner == -1 && bi.readyToDiscoverNewTile()) {
						
						deployOnPlanet(bi);
					}
				}
			}
			//NEW DESTINATION
			
			if (actionTimer < 0) {
				if (allBodies != null) {
					
					int temp = Random.Range(0, allBodies.Length);
					
					if (aggro > 5) {
						for (int i = 0; i < allBodies.Length; i++) {
							if (allBodies[i] != null && allBodies[i].GetComponent<bodyInfo>().bodyOwner == 1 && allBodies[i].GetInstanceID() != bMovement.parentBody.GetInstanceID()) {
								bMovement.setDestination(allBodies[i]);
								break;
							}
						}
						
						if (aggro > 1) {aggro --;}
					}
					
					else if (allBodies[temp] != null && allBodies[temp].GetInstanceID() != bMovement.parentBody.GetInstanceID()) {
						bMovement.setDestination(allBodies[temp]);
						aggro += 2;
					}
				}
				// Later decisions come every 0.5–1.5 × avgActionTime.
				actionTimer = Random.Range(0.5f*avgActionTime,1.5f*avgActionTime);
			}
			currBody = null;
		}
	}

	private void deployOnPlanet(bodyInfo bi) {
		// The chance is 0.045 × levelDifficulty. For example, difficulty 10 gives 45%.
		if (Random.Range(0f, 1f) < 0.15f * lAi.levelDifficulty * 0.3f) {//then deploy
			bi.currDeployTime = bi.deployTime;
			bi.currDeployShipId = si.shipOwner;
			bi.currDeployShipInstanceID = si.GetInstanceID();
			
		}
		// Waits deployTime plus 10–20 s. For example, difficulty 10 gives 19.7, and difficulty 334
		// or higher reaches 10.
		actionTimer = bi.deployTime + Mathf.Clamp(20f - 0.1f * lAi.levelDifficulty * 0.3f,10,20);
	}

	public void setAggro(int a) {
		aggro = a;
	}
}
