/*
 * Moves a firework spark along a random cubic Bezier curve and turns it to face its motion. The
 * curve runs from the spawn point to a point 3.5–7 units from the world origin in a random
 * direction. Start builds the four control points with a sideways bend in the xy plane. Update
 * advances t at a decaying rate and evaluates the curve.
 */
using UnityEngine;

//handles fireworks end bursts
public class fxFireworksMovement : MonoBehaviour {
	private Vector3 targetPos;
	public Vector3 startingPos;
	private Vector3 targetDir;
	private Vector3 currVelDir;
	private Vector3[] bPoints;
	private float t;
	private float projSpeed = 1f;

	public void Start () {
		currVelDir = new Vector3(0,0,0);
		startingPos = gameObject.transform.position;
		
		//generate speed from an arbitrary value that i liked
		Vector3 p = new Vector3(Random.Range(-1f,1f),Random.Range(-1f,1f),Random.Range(-1f,1f));
		if (p.sqrMagnitude < 0.0001f) {
			p.x = 1f;
		}
		p.Normalize();
		targetDir = p;
		
		float temp = Random.Range(3.5f,7f);

		targetPos = temp * targetDir;
	
		bPoints = new Vector3[4];
		
		bPoints[0] = Vector3.zero;
		bPoints[1] = Vector3.zero;
		bPoints[2] = Vector3.zero;
		bPoints[3] = Vector3.zero;
		
		// Farther endpoints get a proportionally faster t rate.
		projSpeed = 0.09f * temp; //this is basically speed at which the parameter t of the bezier curve changes
		
		t = 0f;
		
		Vector3 fwdVect = targetPos - startingPos;
		Vector3 fwdDir = targetPos - startingPos;
		fwdDir.Normalize();
		
		// The offset is perpendicular to the travel line in the xy plane, with a random signed
		// length of up to 1.
		Vector3 discVect = Random.Range(-1f,1f) * Vector3.Cross(fwdDir, new Vector3(0,0,1));
		
		bPoints[0] = startingPos;
		bPoints[1] = startingPos + Random.Range(0.1f,0.3f) * fwdVect + Random.Range(0.5f,1f) * discVect;
		// The two inner points bend to opposite sides, the second farther out, giving an S-shaped
		// path.
		bPoints[2] = startingPos + Random.Range(0.4f,0.7f) * fwdVect - Random.Range(2f,5f) * discVect;
		bPoints[3] = targetPos;

	}

	public void Update() {
		if (projSpeed > 0.001) {
			// The rate drops 1% per frame and stops decaying below 0.001.
			projSpeed *= 0.99f;
		}

		Vector3 projPos = gameObject.transform.position;
		
		targetDir = bPoints[3] - gameObject.transform.position;
		
		//Bezier Move
		t += projSpeed * Time.deltaTime;
		
		// This is the Bernstein form of the cubic Bezier at t.
		gameObject.transform.position = bPoints[0] * Mathf.Pow(1-t,3) + 3 * bPoints[1] * t * Mathf.Pow(1-t,2) + 3 * bPoints[2] * t * t * (1-t) + bPoints[3] * t * t * t;
		
		currVelDir = gameObject.transform.position - projPos;
		// The spark faces along this frame's displacement.
		gameObject.transform.LookAt(gameObject.transform.position + currVelDir);
	}
}
