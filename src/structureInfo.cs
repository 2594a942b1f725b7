using UnityEngine;

/// <summary>
/// A building's hit points; at zero the building's GameObject is destroyed.
/// </summary>
public class structureInfo : MonoBehaviour {

	public float hp;

	public void addDamage(float damage, Vector3 from) {
		hp -= damage;
		if (hp <= 0) {
			Destroy(gameObject);
		}
	}
}
