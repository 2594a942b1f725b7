/*
 * Names building kinds with fixed values 0 to 10, in three groups.
 */
using UnityEngine;

public enum building
{
		steel_factory = 0,
		hydro_plant = 1,
		uranium_plant = 2,
		ship_dock = 3,
		shield_generator = 4,
		outpost = 5,
	
		missle_turret = 6,
		laser_turret = 7,
		neutron_bomb = 8,
		antimatter_gun = 9,
	
		nano_drones = 10,
}
