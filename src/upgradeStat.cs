using UnityEngine;

/// <summary>
/// One stat's upgrade level and its level scope, as weaponTemplate sets them up.
/// </summary>
public class upgradeStat {

	public float level;
	public int levelScope;

	public upgradeStat(float level, int levelScope) {
		this.level = level;
		this.levelScope = levelScope;
	}
}
