/*
 * Names seven planet types with fixed values from 0 to 6.
 */
using UnityEngine;

public enum planetType
{
		Gas_Giant = 0,
		Terrestial = 1,
		Liquid_Water = 2,
		Brown_Dwarf = 3,
		Asteroid = 4,
		Iron_C = 5,
		Frozen_C = 6
}
