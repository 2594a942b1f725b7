/*
 * Flies one reusable projectile in a straight line from a launch point toward a jittered copy of a
 * target's position, explodes it on arrival, then hides it until fired again. Setup must run
 * first, because it caches the camera, lens flare, effect prefab and level AI that setActive and
 * Update use. Shoot only succeeds on an idle, unfrozen bomb. It records the origin and calls
 * setActive, which places the bomb and picks the aim point.
 */
using UnityEngine;

public class bomb : MonoBehaviour {


	public Camera cam;
	public bool isActive;
	public bool isFrozen;
	public float avgDamage;
	private float maxAvgDamage;
	public float damageDone;
	public float projSpeed;
	private float maxProjSpeed;
	private float projLife;
	private float maxProjLife = 15;
	public float engageTime = -1;
	private levelAi lAi;
	public float bombExplosionRange = 9;
	private LensFlare lf;
	public Object basePS;
	public Vector3 targetPos;
	public Vector3 startingPos;
	private Vector3 targetDir;
	private AudioSource expSound;

	// Use this for initialization
	public void Setup (float pSpeed, float mSpeed, float pDamage, float mDamage,bool isF, levelAi ai) {

		cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		lf = gameObject.GetComponent<LensFlare>();
		lf.enabled = false;
		basePS =  Resources.Load("fxExplosionRing");

		lAi = ai;
		isActive = false;
		isFrozen = isF;
		GetComponent<Renderer>().enabled = false;

		Vector3 p = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f));
		// A near-zero random vector is forced to have x = 1, so Normalize always yields a unit
		// direction.
		if (p.sqrMagnitude < 0.0001f) {
			p.x = 1f;
		}
		p.Normalize();
		targetDir = p;
		avgDamage = pDamage;
		damageDone = 0;

		projSpeed = pSpeed;
		maxAvgDamage = mDamage;
		maxProjSpeed = mSpeed;
		// Without GUI sounds expSound stays null, and the sound branch in Update is skipped.
		if (lAi.bc.guiSounds) {expSound = GetComponent<AudioSource>();}
	}

	public void setActive(bool active, GameObject target) {
		if (!isFrozen) {
			isActive = active;
			GetComponent<Renderer>().enabled = active;
			lf.enabled = active;
			// The bomb snaps to startingPos on both activation and deactivation.
			transform.position = startingPos;

			if (active) {
				targetPos = target.transform.position + new Vector3( Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f));
				projLife =0;
			}
		}
	}

	public bool Shoot(int numProjectiles, int currProjInd, GameObject go, Vector3 fromPos) {
		if (!isFrozen && !isActive) {

			startingPos = fromPos;

			setActive(true, go);
			return true;
		}
		else return false;
	}
	
	// Update is called once per frame
	void Update () {

		if (engageTime >=0) {engageTime -= Time.deltaTime;}

		if (!isFrozen && isActive) {

			//if in bombmode
			projLife += Time.deltaTime;
			// After 15 seconds of flight the bomb vanishes without exploding.
			if(projLife >= maxProjLife) {
				setActive(false, this.gameObject);
			}
			else {
				targetDir = targetPos - transform.position;
				// An arrival radius of about 0.39 units, since 0.39² ≈ 0.15.
				if (targetDir.sqrMagnitude < 0.15f) {
					//When n' if bomb arrives @ destination
					damageDone += avgDamage;
					engageTime = 0.4f;
					Instantiate(basePS, this.gameObject.transform.position, transform.rotation);
					lAi.setExplosion(this.gameObject.transform.position,0.4f,avgDamage,false);
					if (expSound) {
						// Only x and y count, as a squared planar distance.
						float dist = Mathf.Pow(Mathf.Abs(cam.transform.position.x - gameObject.transform.position.x),2) + Mathf.Pow(Mathf.Abs(cam.transform.position.y - gameObject.transform.position.y),2);
						dist /= 200f;
						// Example: a squared distance of 100 gives 0.5, then 0.25 volume. Sound
						// plays only when the distance is below about 137 units.
						dist = Mathf.Pow(Mathf.Clamp(1f-dist,0f,1f),2);
						if (dist > 0.1f) {
							expSound.volume = dist;
							expSound.Play();
						}
					}
					setActive(false, this.gameObject);
				}
				else {
					targetDir.Normalize();
					transform.position += projSpeed * Time.deltaTime * targetDir;			
				}
			}
		}
	}

	public void levelUp(float power, float speed) {
		// Both stats are fractions of the maxima given to Setup. For example, power 0.5 with a
		// maximum of 20 gives 10 damage.
		avgDamage = power * maxAvgDamage; 
		projSpeed = speed * maxProjSpeed;
	}
}
