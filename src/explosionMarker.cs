/*
 * Stores one explosion: position, lifetime, magnitude and an on flag. setExp fills all of them and
 * switches it on.
 */
using UnityEngine;

public class explosionMarker {

	public Vector3 pos;
	public float engageTime;
	public float mag;
	public bool isOn;

	public explosionMarker() {
		pos = Vector3.zero;
		engageTime = 0;
		mag = 0;
		isOn = false;
	}

	public void setExp(Vector3 here, float lasts, float magnitude) {
		pos = here;
		engageTime = lasts;
		mag = magnitude;
		isOn = true;
	}
}
