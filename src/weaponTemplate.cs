/*
 * Holds the stats of one weapon preset and the starting upgrade bands derived from them. The
 * constructor reads three shop flags from PlayerPrefs to pick range and damage multipliers. A
 * switch on the preset then sets name, type, projectile counts, range, cooldown, speed and damage,
 * together with their upgrade limits. setupUpgradeStats turns each current-to-limit ratio into a
 * starting level and a scope code and stores them as four upgradeStat entries. shipTemplate
 * creates these objects and passes its forceNoExtraPower flag through.
 */
using UnityEngine;

[System.Serializable]
public class weaponTemplate{
	
	public weapon weaponType;
	/// <summary>
	/// These initial values remain for any preset the switch does not list, and they then feed
	/// setupUpgradeStats.
	/// </summary>
	public string weaponName="rockets";
	
	public int numProjectiles=1;
	public int maxNumProjectiles=6;
	
	public float weaponRange=10f;
	public float weaponMaxRange=19f;
	
	public float weaponCooldown=1f;
	public float weaponMinCooldown=.5f;
	
	public float weaponSpeed=1.2f;
	public float weaponMaxSpeed=3.2f;
	
	public float weaponDamage=1f;
	public float weaponMaxDamage=2f;
	
	/// <summary>
	/// Four entries in fixed order: 0 power, 1 range, 2 speed, 3 projectiles, each filled by
	/// setupUpgradeStats.
	/// </summary>
	public upgradeStat[] mUpgradeStat;
	
	public int firstLevelSetupRange;
	public int firstLevelSetupSpeed;
	public int firstLevelSetupPower;
	public int firstLevelSetupProj;
	
	/// <summary>
	/// After construction, setupUpgradeStats has replaced all four of these initial scope values.
	/// </summary>
	public int levelScopeRange=3112011;
	public int levelScopeSpeed=2111010;
	public int levelScopePower=3112011;
	public int levelScopeProj=2000202;
	
	public weaponTemplate(weaponPresets id,bool forceNoExtraPower){
		
		float rangeBooster=1f;
		float dmgBooster=1f;
		float rangeBoosterHeavy=1f;
		
		// PlayerPrefs.GetInt gives 0 for a missing key, so only a stored 1 doubles a multiplier;
		// forceNoExtraPower keeps all three at 1.
		if( !forceNoExtraPower){
			if(PlayerPrefs.GetInt("shop_6")==1){
				rangeBooster=2f; //ship part 6 modificator
			}
			if(PlayerPrefs.GetInt("shop_7")==1){
				dmgBooster=2f; //ship part 7 modificator
			}
			if(PlayerPrefs.GetInt("shop_9")==1){
				rangeBoosterHeavy=2f; //ship part 9 modificator
			}
		}
		
		
		// rangeBooster scales range for light and heavy rockets, laser, squadron rockets, squadron
		// lasers and the destroyer bomb. rangeBoosterHeavy and dmgBooster scale only the four
		// turret presets. Ion pulsars, the ion wave and the antimatter ray take no boost.
		switch(id){
			
			case weaponPresets.light_rockets:
				
				weaponName="light rockets";
				weaponType=weapon.rocket_projectiles;
				
				numProjectiles=1;
				maxNumProjectiles=4;

				// Range and max range share one factor, so the range ratio used in
				// setupUpgradeStats stays 14/20 whether or not the shop boost is owned.
				weaponRange=14f*rangeBooster;
				weaponMaxRange=20f*rangeBooster;

				weaponCooldown=1f;
				weaponSpeed=1.1f;

				weaponDamage=1f;
				
				weaponMinCooldown=.8f;
				weaponMaxSpeed=2.2f;
				weaponMaxDamage=4f;
			
				break;
				
			case weaponPresets.heavy_rockets:
				
				weaponName="heavy rockets";
				weaponType=weapon.rocket_projectiles;
				
				numProjectiles=2;
				maxNumProjectiles=5;

				
				weaponRange=13.5f*rangeBooster;
				weaponMaxRange=22f*rangeBooster;
				
				weaponCooldown=1f;
				weaponSpeed=1.1f;
				
				weaponDamage=1.1f;
				
				weaponMinCooldown=.8f;
				weaponMaxSpeed=2.2f;
				weaponMaxDamage=10f;
				
				break;
				
			case weaponPresets.light_laser:
				
				weaponName="laser";
				weaponType=weapon.laser;
				
				numProjectiles=1;
				maxNumProjectiles=2;
				
				weaponRange=14f*rangeBooster;
				weaponMaxRange=24f*rangeBooster;
				
				weaponCooldown=2.5f;
				weaponSpeed=1.4f;
				
				weaponDamage=8.1f;
				weaponMinCooldown=1.8f;
				weaponMaxSpeed=1.8f;
				weaponMaxDamage=16f;
				
				break;
				
			case weaponPresets.light_ion_pulsar:
				
				weaponName="ion pulsar";
				weaponType=weapon.ion_pulsar;
				
				numProjectiles=2;
				maxNumProjectiles=4;
				
				weaponRange=9f;
				weaponMaxRange=25f;
				
				weaponCooldown=1f;
				weaponSpeed=.6f;
				
				weaponDamage=1.8f;
				weaponMinCooldown=.8f;
				weaponMaxSpeed=1.6f;
				weaponMaxDamage=3f;
				
				break;
				
			case weaponPresets.heavy_ion_pulsar:
				
				weaponName="ion pulsar";
				weaponType=weapon.ion_pulsar;
				
				numProjectiles=4;
				maxNumProjectiles=6;
				
				weaponRange=13f;
				weaponMaxRange=25f;
				
				weaponCooldown=1f;
				weaponSpeed=.7f;
				
				weaponDamage=1.8f;
				
				weaponMinCooldown=.8f;
				weaponMaxSpeed=1.6f;
				weaponMaxDamage=8f;
				
				break;
				
			case weaponPresets.heavy_rocket_turret:
			
				weaponName="heavy rockets";
				weaponType=weapon.rocket_projectiles;
				
				numProjectiles=2;
				maxNumProjectiles=5;

				
				weaponRange=11f*rangeBoosterHeavy;
				weaponMaxRange=32f*rangeBoosterHeavy;
				
				weaponCooldown=2f;
				weaponSpeed=1.8f;
				
				// Damage and its limit share dmgBooster, so the power level computed later does
				// not change with the boost: 4.5/38 times 10 gives 1.18, truncated to 1.
				weaponDamage=4.5f*dmgBooster;
				weaponMinCooldown=1.2f;
				weaponMaxSpeed=4.2f;
				weaponMaxDamage=38f*dmgBooster;
				
				break;

			case weaponPresets.heavy_laser_turret:
				
				weaponName="stationery lasers";
				weaponType=weapon.laser;
				
				numProjectiles=1;
				maxNumProjectiles=1;
				
				weaponRange=15f*rangeBoosterHeavy;
				weaponMaxRange=32f*rangeBoosterHeavy;
				
				weaponCooldown=3.8f;
				weaponSpeed=.1f;
				
				weaponDamage=12f*dmgBooster;
				weaponMinCooldown=2.2f;
				weaponMaxSpeed=1.0f;
				weaponMaxDamage=45f*dmgBooster;
				
				
				
				break;
				
			case weaponPresets.neutron_bomb_turret:
				
				weaponName="neutron bomb";
				weaponType=weapon.neutron_bomb;
				
				numProjectiles=1;
				maxNumProjectiles=3;
				
				weaponRange=32f*rangeBoosterHeavy;
				weaponMaxRange=48f*rangeBoosterHeavy;
				
				weaponCooldown=10f;
				weaponSpeed=2.5f;
				
				weaponDamage=20f*dmgBooster;
				weaponMinCooldown=4f;
				weaponMaxSpeed=5f;
				weaponMaxDamage=70f*dmgBooster;
				
				break;
				
				
				
			case weaponPresets.positron_gun_turret:
				
				weaponName="positron beam";
				weaponType=weapon.positron_gun;
				
				numProjectiles=1;
				maxNumProjectiles=1;
				
				weaponRange=17f*rangeBoosterHeavy;
				weaponMaxRange=42f*rangeBoosterHeavy;
				
				weaponCooldown=4.5f;
				weaponSpeed=.1f;
				
				weaponDamage=14f*dmgBooster;
				weaponMinCooldown=2.5f;
				weaponMaxSpeed=.2f;
				weaponMaxDamage=82f*dmgBooster;
				
				break;
				
			case weaponPresets.atmosphere_destroyer:
				
				weaponName="antimatter ray";
				weaponType=weapon.atmosphere_destroyer;
				
				numProjectiles=1;
				maxNumProjectiles=1;
				
				// Range equals max range here, so the range ratio is exactly 10 and the range
				// scope keeps its fallback value.
				weaponRange=16;
				weaponMaxRange=16f;
				
				weaponCooldown=10f;
				weaponSpeed=1.1f;
				
				weaponDamage=80f;
				weaponMinCooldown=8f;
				weaponMaxSpeed=2.0f;
				weaponMaxDamage=120f;
				
				break;
				
				
				
			case weaponPresets.defender_ion_pulsar:

				weaponName="ion wave";
				weaponType=weapon.ion_pulsar;
				
				numProjectiles=1;
				maxNumProjectiles=3;
				
				weaponRange=9f;
				weaponMaxRange=25f;
				
				weaponCooldown=2f;
				weaponSpeed=.4f;
				
				weaponDamage=1f;
				weaponMinCooldown=1.3f;
				weaponMaxSpeed=.8f;
				weaponMaxDamage=3f;
				
				break;

			case weaponPresets.sq_light_rockets:
				
				weaponName="squadron light rockets";
				weaponType=weapon.rocket_projectiles;
				
				numProjectiles=4;
				maxNumProjectiles=8;
				
				weaponRange=16.5f*rangeBooster;
				weaponMaxRange=27f*rangeBooster;
				
				weaponCooldown=1f;
				weaponSpeed=1.1f;
				
				weaponDamage=1.3f;
				
				weaponMinCooldown=.8f;
				weaponMaxSpeed=3.2f;
				weaponMaxDamage=6f;
				
				break;
				
			case weaponPresets.sq_heavy_rockets:
				
				weaponName="heavy rocket squadron";
				weaponType=weapon.rocket_projectiles;
				
				numProjectiles=2;
				maxNumProjectiles=6;
				
				
				weaponRange=12f*rangeBooster;
				weaponMaxRange=32f*rangeBooster;
				
				weaponCooldown=2f;
				weaponSpeed=1.8f;
				
				weaponDamage=2f;
				weaponMinCooldown=1.2f;
				weaponMaxSpeed=4.2f;
				weaponMaxDamage=14f;
				
				break;
				
			case weaponPresets.sq_heavy_laser:
				
				weaponName="heavy lasers squadron";
				weaponType=weapon.laser;
				
				numProjectiles=1;
				maxNumProjectiles=1;
				
				weaponRange=15f*rangeBooster;
				weaponMaxRange=32f*rangeBooster;
				
				weaponCooldown=2f;
				weaponSpeed=.1f;
				
				weaponDamage=10f;
				weaponMinCooldown=.6f;
				weaponMaxSpeed=1.0f;
				weaponMaxDamage=40f;
				
				break;
				
			case weaponPresets.destroyer_bomb:
				
				weaponName="neutron bomb";
				weaponType=weapon.neutron_bomb;
				
				numProjectiles=1;
				maxNumProjectiles=4;
				
				weaponRange=32f*rangeBooster;
				weaponMaxRange=48f*rangeBooster;
				
				weaponCooldown=4.5f;
				weaponSpeed=2.5f;
				
				weaponDamage=35f;
				weaponMinCooldown=2f;
				weaponMaxSpeed=5f;
				weaponMaxDamage=250f;
				
				break;

		}//end switch
		
		// Must run after the switch, since every level it computes comes from the values just set.
		setupUpgradeStats();
	}//end function
	
	void setupUpgradeStats(){
			
			mUpgradeStat= new upgradeStat[4];

			//setup the first/default upgrade stat for range
			levelScopeRange=2112111; //this might vary for the following ifs
			// The cast truncates ten times the range-to-limit ratio. Light rockets give 14/20,
			// which is level 7; the heavy laser turret gives 15/32, which is 4.69 and so level 4.
			// Only levels 1 to 4 pick a special scope; any other level keeps 2112111.
			firstLevelSetupRange=(int)(10f*weaponRange/weaponMaxRange);
			if(firstLevelSetupRange==4){
				levelScopeRange=10112;
			}else if(firstLevelSetupRange==3){
				levelScopeRange=110112;
			}else if(firstLevelSetupRange==2){
				levelScopeRange=101121;
			}else if(firstLevelSetupRange==1){
				levelScopeRange=1111122;
			}
			
			//setup the first/default upgrade stat for speed
			levelScopeSpeed=2111010;//this might vary for the following ifs
			firstLevelSetupSpeed=0;
			
			// Speed uses no ratio: any positive weaponSpeed gives starting level 3, otherwise 0.
			// Every preset in the constructor sets a positive speed.
			if(weaponSpeed>0){
				firstLevelSetupSpeed=3;
			}else{
				levelScopeSpeed=2121012;
			}
			
			//setup the first/default upgrade stat for damage
			levelScopePower=11111;//this might vary for the following ifs
			// Same truncated ratio for damage: light rockets 1/4 give level 2 and heavy rockets
			// 1.1/10 give level 1. Light laser 8.1/16 gives 5, which matches no band and keeps
			// 11111.
			firstLevelSetupPower=(int)(10f*weaponDamage/weaponMaxDamage);
			
			if(firstLevelSetupPower==4){
				levelScopePower=1010111;
			}else if(firstLevelSetupPower==3){
				levelScopePower=1011111;
			}else if(firstLevelSetupPower==2){
				levelScopePower=1111111;
			}else if(firstLevelSetupPower==1){
				levelScopePower=1102112;
			}else if(firstLevelSetupPower==0){
				levelScopePower=112122;
			}
			
			// The speed scope stored in mUpgradeStat[2] comes from this chain: level 3 gives
			// 2011011 and level 0 gives 3112011.
			if(firstLevelSetupSpeed==4){
				levelScopeSpeed=1011101;
			}else if(firstLevelSetupSpeed==3){
				levelScopeSpeed=2011011;
			}else if(firstLevelSetupSpeed==2){
				levelScopeSpeed=3111001;
			}else if(firstLevelSetupSpeed==1){
				levelScopeSpeed=3112001;
			}else if(firstLevelSetupSpeed==0){
				levelScopeSpeed=3112011;
			}
			
			//setup the first/default upgrade stat for projectiles
			levelScopeProj=9000;
			// 10f makes this a float division before truncation. Light rockets, 1 of 4, give 2.5
			// and level 2; squadron light rockets, 4 of 8, give level 5. Heavy ion pulsar, 4 of 6,
			// gives 6.67 and level 6, which keeps 9000. A preset whose projectile count equals its
			// maximum reaches 10.
			firstLevelSetupProj=(int)(10f*numProjectiles/maxNumProjectiles);
			if(firstLevelSetupProj==5){
				levelScopeProj=900;
			}else if(firstLevelSetupProj==4){
				levelScopeProj=90;
			}else if(firstLevelSetupProj==3){
				levelScopeProj=505;
			}else if(firstLevelSetupProj==2){
				levelScopeProj=30303;
			}else if(firstLevelSetupProj==1){
				levelScopeProj=202022;
			}
			
			//power upgrade stat
			mUpgradeStat[0]= new upgradeStat(10f*firstLevelSetupPower,levelScopePower);
			
			mUpgradeStat[1]= new upgradeStat(10f*firstLevelSetupRange,levelScopeRange);
			
			//speed
			mUpgradeStat[2]= new upgradeStat(10f*firstLevelSetupSpeed,levelScopeSpeed);
			
			mUpgradeStat[3]= new upgradeStat(10f*firstLevelSetupProj,levelScopeProj);
		}//end setup stats

}//end of class weaponTemplate
