using UnityEngine;

/// <summary>
/// Flies a ship to its parentBody and docks it there.
/// </summary>
public class bodyMovement : MonoBehaviour {

	public GameObject parentBody;
	// 0 while at parentBody, 1 while flying there
	public int parentStatus;
	public float speed = 1f;

	void Update () {
		if (parentStatus != 0 && parentBody) {
			Vector3 dir = parentBody.transform.position - transform.position;
			float step = speed * Time.deltaTime;
			if (dir.sqrMagnitude > step * step) {
				dir.Normalize();
				transform.position += step * dir;
			}
			else {
				//arrived: dock in a free slot
				transform.position = parentBody.transform.position;
				parentStatus = 0;
				shipInfo[] docked = parentBody.GetComponent<bodyInfo>().bodyDockedShips;
				for (int i = 0; i < docked.Length; i++) {
					if (docked[i] == null) {
						docked[i] = GetComponent<shipInfo>();
						break;
					}
				}
			}
		}
	}

	public void setDestination(GameObject go) {
		//free the slot at the body it leaves
		if (parentBody) {
			shipInfo si = GetComponent<shipInfo>();
			shipInfo[] docked = parentBody.GetComponent<bodyInfo>().bodyDockedShips;
			for (int i = 0; i < docked.Length; i++) {
				if (docked[i] == si) {
					docked[i] = null;
				}
			}
		}
		parentBody = go;
		parentStatus = 1;
	}
}
