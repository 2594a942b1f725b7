/*
 * Simulates a drifting debris chunk until it is smashed. It moves under explosion impulses, a
 * spiralling pull toward the main star, and pulls toward planets and other debris. Start registers
 * it as a non-static bodyInfo and fetches the level AI and the planet list. Most physics runs on
 * an irregular 0.15–0.3 s tick. Touching a planet hands over resources and damages its buildings,
 * and touching lighter debris absorbs it. smashDebris stops all further updates.
 */
using UnityEngine;

public class debrisMovement : MonoBehaviour {

	public float fakeForce;
	public Vector3 fakeForceDir = new Vector3(0,0,0);
	public float fakeMass = 10;
	private float lockSmash = -1;
	private float selfDecayTimer = -1;

	private float gravityForce;
	private float gravityTick;
	public GameObject[] gravityBodies;
	private GameObject[] gravityDebris;

	private Transform centerOfMass;
	private bodyInfo bInfo;
	private levelAi lAi;
	private bool debrisActive = true;

	void Start () {
		gravityForce = 0;
		centerOfMass = GameObject.FindGameObjectWithTag("main_star").transform;

		if (centerOfMass == null) {
			Debug.Log("no main_star!");
		}
		bInfo = gameObject.AddComponent<bodyInfo>();
		bInfo.isResourceProductionAllowed = false;
		bInfo.isStatic = false;
		bInfo.bodyViewType = 0;
		bInfo.bodyType = 2;
		// Gives a 3.5% chance of marking the debris as a star source.
		if (Random.Range(0f,1f) < 0.035f) {
			bInfo.starSource = true;
		}

		lAi = GameObject.Find("AI").GetComponent<levelAi>();
		gravityBodies = lAi.getPlanets();
		// A 2.5–3 s grace period before self-gravity and merging run. During it, other debris also
		// cannot absorb this piece.
		lockSmash = Random.Range(2.5f,3f);
		gravityDebris = null;
	}

	void Update () {

		if (debrisActive) {

			//handle self detonation
			if (lockSmash >= 0) {
				lockSmash -= Time.deltaTime;
			}
			if (selfDecayTimer >= 0) {
				selfDecayTimer -= Time.deltaTime;
				// When the timer from addSelfDecay crosses zero, the piece explodes for half its
				// fakeMass. For example, mass 10 gives 5 damage, and the ring size is 1.25 clamped
				// to 0.2.
				if (selfDecayTimer < 0) {
					//do a little self damage
					float expDamage = 0.5f * fakeMass;
					lAi.setExplosion(this.gameObject.transform.position,0.5f,expDamage,false);
					lAi.bc.addFx_Ring(this.gameObject.transform.position, transform.rotation, Mathf.Clamp(0.25f * expDamage, 0.05f, 0.2f));
					smashDebris();
					return;
				}
			}

			//fake forces processing
			if (fakeForce > 0.001f) {
				// Loses 1% per 0.017 s of frame time, so decay roughly ignores frame rate.
				// Displacement then scales with force divided by fakeMass.
				fakeForce *= 1f - 0.01f * Time.deltaTime/0.017f;
				gameObject.transform.Translate(Time.deltaTime * fakeForceDir * fakeForce  / fakeMass);
			}
			
			//apply gravity
			gravityTick += Time.deltaTime;
			// The threshold is re-rolled every frame, so ticks come at irregular intervals.
			if (gravityTick > Random.Range(0.15f, 0.3f)) {
				gravityTick = 0;

				// Debris more than 16 units from the world origin is smashed.
				if (gameObject.transform.position.sqrMagnitude > 16*16) {
					smashDebris();
				}

				else { 

					//explosions
					Vector3 expForce = lAi.getExplosionForce(this.gameObject.transform.position);
					if (expForce.sqrMagnitude > 0.01f) {
						// Impulse is 100 / (|force|² + 10·mass), capped at 10. For example,
						// |force|² = 50 and mass 10 gives about 0.67.
						addFakeForce(Mathf.Clamp(100f / (expForce.sqrMagnitude + 10f * fakeMass),0,10), expForce);
					}

					Vector3 tempDir = centerOfMass.transform.position - gameObject.transform.position;
					float tempSqDist = tempDir.sqrMagnitude;
					tempDir.Normalize();
					Vector3 tempCross = Vector3.Cross(tempDir, new Vector3(0,0,1));
					tempCross.Normalize();
					// Adding twice the in-plane tangent to the inward direction gives a heading
					// about 27° inward from pure orbit, so debris spirals in.
					tempDir += 2 * tempCross;
					
					// Mass cancels once divided by fakeMass below. Speed is 3.3 / squared
					// distance, capped at 1 unit/s.
					gravityForce = 3.3f * fakeMass / tempSqDist;
					if (gravityForce > 0.0001f) {
						// Within about 0.55 units of the star, the debris is smashed.
						if (tempSqDist > 0.3f) {
							tempDir.Normalize();
							gameObject.transform.Translate (Time.deltaTime * tempDir * Mathf.Clamp(gravityForce/fakeMass,0,1));		

						}
						else {
							smashDebris();
							return;
						}
						
						//attraction to planets handled here
						for (int i = 0; i< gravityBodies.Length; i++) {
							tempDir = gravityBodies[i].transform.position - gameObject.transform.position;
							tempSqDist = tempDir.sqrMagnitude;
							// Mass again cancels in the Translate below, so the pull depends on
							// planet mass and distance only.
							gravityForce = 0.01f * gravityBodies[i].GetComponent<bodyInfo>().bodyMass * fakeMass / tempSqDist;
							if (gravityForce > 0.0001f) {
								// Contact compares squared distance with the planet's x scale plus
								// 0.02.
								if (tempSqDist > 0.02f + gravityBodies[i].transform.localScale.x) {
									tempDir.Normalize();
									gameObject.transform.Translate (Time.deltaTime * gravityForce * tempDir/fakeMass);
								}
								else {
									//ADD RESOURCES
									bodyInfo bi = gravityBodies[i].GetComponent<bodyInfo>();

									// With shop_2 bought, the transferred fraction is 0.2–1.0
									// instead of 0.01–0.05.
									if (PlayerPrefs.GetInt("shop_2") == 1) {
										bi.transferResources(gameObject.GetComponent<bodyInfo>().bResources, 20f * Random.Range(0.01f,0.05f));
									}
									else {
										bi.transferResources(gameObject.GetComponent<bodyInfo>().bResources, Random.Range(0.01f,0.05f));
									}
									
									// Every building on the planet takes damage proportional to
									// this debris's fakeMass.
									for (int j = 0; j < bi.bTiles.Length; j++) {
										if (bi.bTiles[j].baseB && bi.bTiles[j].baseB.stInfo) {
											bi.bTiles[j].baseB.stInfo.addDamage(Random.Range(0.006f * fakeMass, 0.02f * fakeMass), gameObject.transform.position);
										}
									}

									smashDebris();
									return;
								}
							}
						}
					}

					//self gravity, also lockSmash check
					if (lockSmash < 0) {
						gravityDebris = lAi.bc.gDebris;
						if (gravityDebris != null) {
							for (int i = 0; i < gravityDebris.Length; i++) {
								if (gravityDebris[i] != null && gravityDebris[i].gameObject.GetInstanceID() != gameObject.GetInstanceID()) {

									tempDir = gravityDebris[i].transform.position - gameObject.transform.position;
									tempSqDist = tempDir.sqrMagnitude;
									gravityForce = fakeMass * 0.04f / tempSqDist;
									if (gravityForce > 0.001f) {
										if (tempSqDist < 0.1f) {
											// Pre-loads the tick counter, so the next pass comes
											// only 0.01–0.2 s later.
											gravityTick = Random.Range(0.1f,0.14f); //circa pe zece, pe cincisprezece ori/sec
										}

										if (tempSqDist > 0.02f) {
											if (gravityForce > 1f) {gravityForce = 1f;}
											tempDir.Normalize();
											gameObject.transform.Translate (Time.deltaTime * gravityForce * tempDir);
										}
										else {
											//ADD MASS, +scale
											debrisMovement temp = gravityDebris[i].GetComponent<debrisMovement>();
											// Only lighter debris that is past its own grace
											// period is absorbed. The lighter piece is smashed and
											// this one survives.
											if (temp != null && temp.fakeMass < fakeMass && temp.lockSmash < 0) {

												// Grows by 30% of the absorbed piece's scale, only
												// while x scale is under 0.8.
												if (gameObject.transform.localScale.x < 0.8f) {
													gameObject.transform.localScale += 0.3f * gravityDebris[i].transform.localScale;
												}

												bodyInfo bi = gameObject.GetComponent<bodyInfo>();
												bi.transferResources(gravityDebris[i].GetComponent<bodyInfo>().bResources, Random.Range(0.3f,0.7f));
												gravityDebris[i].GetComponent<bodyInfo>().clearResources();
												temp.smashDebris();

												// At most one merge happens per tick.
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	public void addSelfDecay(float timer) {
		timeTrailFX ttfx = gameObject.AddComponent<timeTrailFX>();
		if (ttfx) {
			// Each decaying piece gets its own copy of the trail material.
			ttfx.setMat( (Material) Object.Instantiate( (Material)Resources.Load("red_trail",typeof(Material)) ) );
		}
		selfDecayTimer = timer;
	}

	void smashDebris() {
		GameObject fxExplosion = (GameObject)Resources.Load("fxExplosionProjectile");
		Instantiate(fxExplosion, this.gameObject.transform.position, transform.rotation);


		//RECALL DOCKED SHIPS
		bodyInfo bi = gameObject.GetComponent<bodyInfo>();
		// Docked ships are sent back to their home docks before the body is flagged destroyed.
		for (int y = 0; y < bi.bodyDockedShips.Length; y++) {
			if (bi.bodyDockedShips[y] != null) {
				bi.bodyDockedShips[y].sendShipTo(bi.bodyDockedShips[y].homeDockGO);
			}
		}
		

		lAi.setExplosion(this.gameObject.transform.position,0.29f,1f,false);

		debrisActive = false;
		bi.setDestroyed(true);
	}

	public void addFakeForce(float ff, Vector3 ffDir) {
		ffDir.Normalize();
		fakeForce += ff;
		// Magnitudes add, while directions are averaged as unit vectors. For example, (1,0,0) plus
		// (0,1,0) becomes (0.707,0.707,0).
		fakeForceDir += ffDir;
		fakeForceDir.Normalize();
	}
}
