/*
 * Names ship kinds with fixed values 0 to 15.
 */
using UnityEngine;

public enum ship
{
		light_rocket_ship = 0,
		heavy_rocket_ship = 1,
		scavenger = 2,
		laser_ship = 3,
		transporter = 4,
		nuclear_bomb = 5,
		remote_bio_lab = 6,
		module_carrier = 7,
	
		enemy_warfighter = 8,
		enemy_bomber = 9,
		destroyer = 10,
	
		/// <summary>
		/// Squadron entries mirror the single ships at values 0, 1, 3, 8 and 9.
		/// </summary>
		squadron_light_rocket_ship = 11,
		squadron_heavy_rocket_ship = 12,
		squadron_laser_ship = 13,
		squadron_enemy_warfighter = 14,
		squadron_enemy_bomber = 15
}
