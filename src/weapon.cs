/*
 * Names six weapon kinds; values are implicit, counting up from 0.
 */
using UnityEngine;

public enum weapon
{
		rocket_projectiles,
		laser,
		neutron_bomb,
		positron_gun,
		atmosphere_destroyer,
		ion_pulsar
}
