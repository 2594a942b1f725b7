/*
 * Names weapon presets, numbered implicitly from light_rockets at 0.
 */
using UnityEngine;



public enum weaponPresets
{
		light_rockets = 0,
		heavy_rockets,
		light_laser,
		heavy_laser_turret,
		neutron_bomb_turret,
		positron_gun_turret,
		atmosphere_destroyer,
		light_ion_pulsar,
		heavy_ion_pulsar,
		heavy_rocket_turret,
		defender_ion_pulsar,
	
		/// <summary>
		/// These take 11 to 13; destroyer_bomb is 14.
		/// </summary>
		sq_light_rockets,
		sq_heavy_rockets,
		sq_heavy_laser,
	
		destroyer_bomb
	
}
