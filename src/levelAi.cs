using UnityEngine;

/// <summary>
/// The level's AI, on the GameObject "AI": its baseController, its planets and the explosions that
/// push debris.
/// </summary>
public class levelAi : MonoBehaviour {

	public baseController bc;
	public float levelDifficulty;
	private explosionMarker[] explosions;

	void Awake () {
		bc = GetComponent<baseController>();
		explosions = new explosionMarker[32];
		for (int i = 0; i < explosions.Length; i++) {
			explosions[i] = new explosionMarker();
		}
	}

	void Update () {
		for (int i = 0; i < explosions.Length; i++) {
			if (explosions[i].isOn) {
				explosions[i].engageTime -= Time.deltaTime;
				if (explosions[i].engageTime <= 0) {
					explosions[i].isOn = false;
				}
			}
		}
	}

	public GameObject[] getPlanets() {
		return GameObject.FindGameObjectsWithTag("planet");
	}

	// takes a free marker; when all are on, the explosion is left out
	public void setExplosion(Vector3 here, float lasts, float magnitude, bool isMarked) {
		for (int i = 0; i < explosions.Length; i++) {
			if (!explosions[i].isOn) {
				explosions[i].setExp(here, lasts, magnitude);
				return;
			}
		}
	}

	// each live explosion pushes away from itself with its magnitude over the squared distance
	public Vector3 getExplosionForce(Vector3 at) {
		Vector3 force = Vector3.zero;
		for (int i = 0; i < explosions.Length; i++) {
			if (explosions[i].isOn) {
				Vector3 dir = at - explosions[i].pos;
				float sqDist = dir.sqrMagnitude;
				dir.Normalize();
				force += explosions[i].mag / sqDist * dir;
			}
		}
		return force;
	}
}
