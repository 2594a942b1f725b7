/*
 * Checks shipTemplate and weaponTemplate against fixed numbers. The tests cover one ship's full
 * stats, a cargo ship, every catalogue id and the fallback for an unknown id, and the value
 * formatter. They also cover one weapon preset, the effect of shop settings in PlayerPrefs, and
 * the upgrade levels and scopes per preset. Every test builds its templates directly, with
 * testScene as base class.
 */
using UnityEngine;
using Xunit;

// the ship catalogue and the weapon presets
public class catalogueTests : testScene {

	[Fact]
	public void shipCatalogueGivesEachShip() {
		shipTemplate lr = new shipTemplate(0, true);
		Assert.Equal("Light rocket ship", lr.sName);
		Assert.Equal(5f, lr.maxHp);
		Assert.Equal("icon_sh_lr", lr.iconTex.name);
		Assert.Equal("sh_lr_pref", lr.meshName);
		Assert.Equal("St:30 Ur:10 ", lr.getCostStr());
		// Precision 4 compares after rounding to four decimals, so float arithmetic inside the
		// template cannot fail an exact check.
		Assert.Equal(0.29f, lr.shipSpeed, 4);
		// 2√3 + 3 is about 6.4641.
		Assert.Equal(2f * Mathf.Sqrt(3f) + 3f, lr.shipBuildTime, 4);
		Assert.Equal(5f, lr.scoreValue);
		Assert.Equal("light rockets", lr.wTemplate.weaponName);

		// Id 4 holds 20000 cargo in four slots and has no weapon, so wTemplate is null.
		shipTemplate tr = new shipTemplate(4, true);
		Assert.Equal(20000, tr.cargoSize);
		Assert.Equal(4, tr.cargo.Length);
		Assert.Null(tr.wTemplate);

		// Each id from 0 to 15 must map to the ship enum value of the same number, must not fall
		// back to the debug ship, and must have a cost.
		for (int id = 0; id < 16; id++) {
			shipTemplate st = new shipTemplate(id, true);
			Assert.Equal((ship)id, st.sType);
			Assert.NotEqual("debug", st.sName);
			Assert.NotEmpty(st.getCostStr());
		}
	}

	[Fact]
	public void unknownShipIsTheDebugShip() {
		// 16 is one past the catalogue, so it falls back to the debug ship with 1000 hp and an
		// empty cost string.
		shipTemplate st = new shipTemplate(16, true);
		Assert.Equal("debug", st.sName);
		Assert.Equal(1000f, st.maxHp);
		Assert.Equal("", st.getCostStr());
	}

	[Fact]
	public void parsedValuesTakeTheirUnit() {
		shipTemplate st = new shipTemplate(0, true);
		// Thousands keep one decimal, so 1234 gives 1.2k. Millions and billions keep two, so
		// 123456789 gives 123.46M and 2.5e9 gives 2.50G. Below 1000 the value is rounded to a
		// whole number, so 12.6 gives 13.
		Assert.Equal("1.2k", st.getParsedValue(1234f));
		Assert.Equal("123.46M", st.getParsedValue(123456789f));
		Assert.Equal("2.50G", st.getParsedValue(2500000000f));
		Assert.Equal("999", st.getParsedValue(999f));
		Assert.Equal("13", st.getParsedValue(12.6f));
	}

	[Fact]
	public void weaponPresetGivesItsStats() {
		weaponTemplate wt = new weaponTemplate(weaponPresets.light_rockets, false);
		Assert.Equal(weapon.rocket_projectiles, wt.weaponType);
		Assert.Equal(14f, wt.weaponRange);
		Assert.Equal(20f, wt.weaponMaxRange);
		Assert.Equal(1f, wt.weaponDamage);
		Assert.Equal(4f, wt.weaponMaxDamage);
		Assert.Equal(4, wt.maxNumProjectiles);
		// power, range, speed, projectiles
		float[] levels = {20f, 70f, 30f, 20f};
		int[] scopes = {1111111, 2112111, 2011011, 30303};
		for (int i = 0; i < 4; i++) {
			Assert.Equal(levels[i], wt.mUpgradeStat[i].level);
			Assert.Equal(scopes[i], wt.mUpgradeStat[i].levelScope);
		}
	}

	[Fact]
	public void shopPartsDoubleUnlessForcedOff() {
		// With these three keys set and a false second argument, light rockets go from range 14 to
		// 28 while damage stays 1. The turret's 11 and 4.5 become 22 and 9.
		PlayerPrefs.SetInt("shop_6", 1);
		PlayerPrefs.SetInt("shop_7", 1);
		PlayerPrefs.SetInt("shop_9", 1);
		Assert.Equal(28f, new weaponTemplate(weaponPresets.light_rockets, false).weaponRange);
		Assert.Equal(1f, new weaponTemplate(weaponPresets.light_rockets, false).weaponDamage);
		weaponTemplate turret = new weaponTemplate(weaponPresets.heavy_rocket_turret, false);
		Assert.Equal(22f, turret.weaponRange);
		Assert.Equal(9f, turret.weaponDamage);
		Assert.Equal(9f, new weaponTemplate(weaponPresets.light_ion_pulsar, false).weaponRange);

		// A true second argument ignores the shop settings and leaves the preset's own values.
		Assert.Equal(14f, new weaponTemplate(weaponPresets.light_rockets, true).weaponRange);
		turret = new weaponTemplate(weaponPresets.heavy_rocket_turret, true);
		Assert.Equal(11f, turret.weaponRange);
		Assert.Equal(4.5f, turret.weaponDamage);
	}

	[Fact]
	public void upgradeLevelsFollowThePresetRatios() {
		weaponTemplate turret = new weaponTemplate(weaponPresets.heavy_rocket_turret, true);
		Assert.Equal(10f, turret.mUpgradeStat[0].level);
		Assert.Equal(1102112, turret.mUpgradeStat[0].levelScope);
		Assert.Equal(30f, turret.mUpgradeStat[1].level);
		Assert.Equal(110112, turret.mUpgradeStat[1].levelScope);
		Assert.Equal(40f, turret.mUpgradeStat[3].level);
		Assert.Equal(90, turret.mUpgradeStat[3].levelScope);

		// no branch matches: the default scopes stay
		weaponTemplate ray = new weaponTemplate(weaponPresets.atmosphere_destroyer, true);
		Assert.Equal(100f, ray.mUpgradeStat[1].level);
		Assert.Equal(2112111, ray.mUpgradeStat[1].levelScope);
		Assert.Equal(11111, ray.mUpgradeStat[0].levelScope);
		Assert.Equal(9000, ray.mUpgradeStat[3].levelScope);
	}
}
