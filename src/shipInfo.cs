using UnityEngine;

/// <summary>
/// A ship's owner and the body it belongs to.
/// </summary>
public class shipInfo : MonoBehaviour {

	public int shipOwner;
	public GameObject homeDockGO;

	public void sendShipTo(GameObject go) {
		GetComponent<bodyMovement>().setDestination(go);
	}
}
