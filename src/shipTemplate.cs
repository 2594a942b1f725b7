/*
 * Builds the fixed stats of one ship kind from an integer id. The constructor casts the id to the
 * ship enum and derives a base build time from it. A switch then fills in name, hit points, icon
 * texture, mesh name, cost, speed, score, optional cargo holds and an optional weaponTemplate for
 * that id. Once the fields are set, it caches a printable cost string, which getCostStr returns
 * unchanged afterwards. getParsedValue is a standalone helper that shortens large numbers with a
 * k, M or G suffix.
 */
using UnityEngine;

public class shipTemplate{
	
	public ship sType;
	public string sName;
	public bool isDiscovered;
	public float maxHp;

	/// <summary>
	/// Resources needed to build the ship. Every id, unknown ones included, gets an array here, so
	/// setCostStr can walk it without a null check.
	/// </summary>
	public bodyResource[] cost;
	/// <summary>
	/// Cached text made once by setCostStr at the end of the constructor; later edits to cost do
	/// not show up in it.
	/// </summary>
	string costStr;

	/// <summary>
	/// Only ids 2, 4 and 7 create this, each with four entries starting at zero; for other ids it
	/// stays null and cargoSize stays 0.
	/// </summary>
	public bodyResource[] cargo;
	public int cargoSize;

	public float shipBuildTime;
	public float shipSpeed;

	public Texture iconTex;
	public string meshName;

	public float scoreValue;
	public int orbitSelectionData;
	public bool isNew;
	/// <summary>
	/// Left null for ids 2, 4, 5, 6 and for unknown ids. The other cases pass forceNoExtraPower
	/// straight through, so shop boosts in weaponTemplate apply unless that flag is set.
	/// </summary>
	public weaponTemplate wTemplate;

	
	/// <summary>
	/// forceNoExtraPower is only forwarded to weaponTemplate. Ids outside 0 to 15 fall to the
	/// default case.
	/// </summary>
	public shipTemplate(int id,bool forceNoExtraPower){
		sType=(ship)id;
		// Base build time grows with the square root of the id: id 0 gives 2*sqrt(3), about 3.46,
		// and id 3 gives 2*sqrt(12), about 6.93. Most cases then add a fixed amount, so the Laser
		// ship ends near 16.93. Ids 4, 6, 8, 9, 10, 14, 15 and unknown ids keep the base value.
		shipBuildTime=2f * Mathf.Sqrt(3f*(id+1f));
		// Default speed, kept only by id 5 and by unknown ids, since every other case overwrites
		// it.
		shipSpeed=.12f;
		isDiscovered=false;
		cargoSize=0;
		switch(id){
		case 0:
			sName="Light rocket ship";
			maxHp=5f;
			// Resources.Load returns null when no asset of that name and type is found under a
			// Resources folder, so iconTex can be null; the same holds for each case.
			iconTex=(Texture)Resources.Load("icon_sh_lr",typeof(Texture));
			meshName="sh_lr_pref";
			cost=new bodyResource[2];
			// Each cost entry is built from an integer first argument and an amount; setCostStr
			// later reads resShortName and resValue from these entries.
			cost[0]=new bodyResource(0,30f);
			cost[1]=new bodyResource(2,10f);
			shipSpeed=.29f;
			scoreValue=5f;
			shipBuildTime+=3f;
			wTemplate=new weaponTemplate(weaponPresets.light_rockets,forceNoExtraPower);
			break;
		case 1:
			sName="Heavy rocket ship";
			maxHp=50f;
			iconTex=(Texture)Resources.Load("icon_sh_hr",typeof(Texture));
			meshName="sh_hr_pref";
			cost=new bodyResource[3];
			cost[0]=new bodyResource(0,350f);
			cost[1]=new bodyResource(1,10f);
			cost[2]=new bodyResource(2,25f);
			shipBuildTime+=10f;
			
			shipSpeed=.19f;
			scoreValue=50f;
			wTemplate=new weaponTemplate(weaponPresets.heavy_rockets,forceNoExtraPower);
			break;
		case 2:
			sName="Scavenger";
			maxHp=10f;
			iconTex=(Texture)Resources.Load("icon_sh_sc",typeof(Texture));
			meshName="sh_sc_pref";
			cost=new bodyResource[3];
			cost[0]=new bodyResource(0,300f);
			cost[1]=new bodyResource(2,300f);
			cost[2]=new bodyResource(3,350f);
			scoreValue=90f;
			shipBuildTime+=5f;
			// Four cargo slots use the same integer first arguments 0 to 3 as the costs, all
			// starting at zero; cargoSize holds this ship's capacity figure, 200 here.
			cargo=new bodyResource[4];
			cargo[0]=new bodyResource(0,0f);
			cargo[1]=new bodyResource(1,0f);
			cargo[2]=new bodyResource(2,0f);
			cargo[3]=new bodyResource(3,0f);
			cargoSize=200;
			shipSpeed=.3f;
			break;
		case 3:
			sName="Laser ship";
			maxHp=32f;
			iconTex=(Texture)Resources.Load("icon_sh_ls",typeof(Texture));
			meshName="sh_ls_pref";
			shipSpeed=.32f;
			cost=new bodyResource[3];
			cost[0]=new bodyResource(0,50f);
			cost[1]=new bodyResource(1,500f);
			cost[2]=new bodyResource(2,300f);
			scoreValue=500f;
			shipBuildTime+=10f;
			wTemplate=new weaponTemplate(weaponPresets.light_laser,forceNoExtraPower);
			
			break;
		case 4:
			sName="Transporter";
			maxHp=180f;
			iconTex=(Texture)Resources.Load("icon_sh_tr",typeof(Texture));
			meshName="sh_tr_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,100f);
			cost[1]=new bodyResource(1,50f);
			cost[2]=new bodyResource(2,150f);
			cost[3]=new bodyResource(3,20f);
			cargo=new bodyResource[4];
			cargo[0]=new bodyResource(0,0f);
			cargo[1]=new bodyResource(1,0f);
			cargo[2]=new bodyResource(2,0f);
			cargo[3]=new bodyResource(3,0f);
			
			scoreValue=150f;
			cargoSize=20000;
			shipSpeed=.25f;
			break;
		case 5:
			sName="Nuclear bomb";
			maxHp=18f;
			iconTex=(Texture)Resources.Load("icon_sh_pd",typeof(Texture));
			meshName="sh_pd_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,20f);
			cost[1]=new bodyResource(1,50f);
			cost[2]=new bodyResource(2,250f);
			cost[3]=new bodyResource(3,650f);
			scoreValue=400f;
			shipBuildTime+=15f;
			break;
		case 6:
			sName="Remote bio-lab";
			maxHp=20f;
			iconTex=(Texture)Resources.Load("icon_sh_bl",typeof(Texture));
			meshName="sh_bl_pref";
			cost=new bodyResource[3];
			cost[0]=new bodyResource(0,200f);
			cost[1]=new bodyResource(1,200f);
			cost[2]=new bodyResource(2,80f);
			scoreValue=150f;
			shipSpeed=1f;
			break;
		case 7:
			sName="Module carrier";
			maxHp=100f;
			iconTex=(Texture)Resources.Load("icon_sh_mc",typeof(Texture));
			meshName="sh_mc_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,450f);
			cost[1]=new bodyResource(1,50f);
			cost[2]=new bodyResource(2,300f);
			cost[3]=new bodyResource(3,50f);
			
			shipSpeed=.3f;
			cargo=new bodyResource[4];
			cargo[0]=new bodyResource(0,0f);
			cargo[1]=new bodyResource(1,0f);
			cargo[2]=new bodyResource(2,0f);
			cargo[3]=new bodyResource(3,0f);
			cargoSize=3000;
			scoreValue=900f;
			shipBuildTime+=5f;
			wTemplate=new weaponTemplate(weaponPresets.light_rockets,forceNoExtraPower);
			
			break;
		case 8:
			sName="Enemy warfighter";
			maxHp=20f;
			iconTex=(Texture)Resources.Load("icon_sh_ewf",typeof(Texture));
			meshName="sh_ewf_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,1000f);
			cost[1]=new bodyResource(1,600f);
			cost[2]=new bodyResource(2,200f);
			cost[3]=new bodyResource(3,800f);
			shipSpeed=.19f;
			scoreValue=900f;
			wTemplate=new weaponTemplate(weaponPresets.light_ion_pulsar,forceNoExtraPower);
			break;
		case 9:
			sName="Enemy bomber";
			maxHp=50f;
			iconTex=(Texture)Resources.Load("icon_sh_eb",typeof(Texture));
			meshName="sh_eb_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,1000f);
			cost[1]=new bodyResource(1,600f);
			cost[2]=new bodyResource(2,200f);
			cost[3]=new bodyResource(3,800f);
			shipSpeed=.14f;
			scoreValue=2500f;
			wTemplate=new weaponTemplate(weaponPresets.heavy_ion_pulsar,forceNoExtraPower);
			break;
		case 10:
			sName="Destroyer";
			maxHp=2000f;
			iconTex=(Texture)Resources.Load("icon_sh_de",typeof(Texture));
			meshName="sh_ed_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,1000f);
			cost[1]=new bodyResource(1,8000f);
			cost[2]=new bodyResource(2,2000f);
			cost[3]=new bodyResource(3,12000f);
			
			shipSpeed=.11f;
			wTemplate=new weaponTemplate(weaponPresets.destroyer_bomb,forceNoExtraPower);
			scoreValue=4500f;
			break;
		case 11:
			sName="Light rocket squadron";
			maxHp=20f;
			iconTex=(Texture)Resources.Load("icon_sq_sh_lr",typeof(Texture));
			meshName="sq_sh_lr_pref";
			cost=new bodyResource[2];
			cost[0]=new bodyResource(0,30f);
			cost[1]=new bodyResource(2,10f);
			shipSpeed=.29f;
			scoreValue=25f;
			shipBuildTime+=15f;
			
			wTemplate=new weaponTemplate(weaponPresets.sq_light_rockets,forceNoExtraPower);
			break;
		case 12:
			sName="Heavy rocket squadron";
			maxHp=250f;
			iconTex=(Texture)Resources.Load("icon_sq_sh_hr",typeof(Texture));
			meshName="sq_sh_hr_pref";
			cost=new bodyResource[3];
			cost[0]=new bodyResource(0,350f);
			cost[1]=new bodyResource(1,10f);
			cost[2]=new bodyResource(2,25f);
			shipBuildTime+=10f;
			
			shipSpeed=.19f;
			scoreValue=250f;
			wTemplate=new weaponTemplate(weaponPresets.sq_heavy_rockets,forceNoExtraPower);
			break;
		case 13:
			sName="Laser ship squadron";
			maxHp=160f;
			iconTex=(Texture)Resources.Load("icon_sq_sh_ls",typeof(Texture));
			meshName="sq_sh_ls_pref";
			shipSpeed=.32f;
			cost=new bodyResource[3];
			cost[0]=new bodyResource(0,50f);
			cost[1]=new bodyResource(1,500f);
			cost[2]=new bodyResource(2,300f);
			scoreValue=2500f;
			shipBuildTime+=10f;
			wTemplate=new weaponTemplate(weaponPresets.sq_heavy_laser,forceNoExtraPower);
			
			break;
		case 14:
			sName="Warfighter squadron";
			maxHp=75f;
			iconTex=(Texture)Resources.Load("icon_sq_sh_ewf",typeof(Texture));
			meshName="sq_sh_ewf_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,1000f);
			cost[1]=new bodyResource(1,600f);
			cost[2]=new bodyResource(2,200f);
			cost[3]=new bodyResource(3,800f);
			shipSpeed=.19f;
			scoreValue=900f;
			wTemplate=new weaponTemplate(weaponPresets.light_ion_pulsar,forceNoExtraPower);
			break;
		case 15:
			sName="Bomber squadron";
			maxHp=250f;
			iconTex=(Texture)Resources.Load("icon_sq_sh_eb",typeof(Texture));
			meshName="sq_sh_eb_pref";
			cost=new bodyResource[4];
			cost[0]=new bodyResource(0,1000f);
			cost[1]=new bodyResource(1,600f);
			cost[2]=new bodyResource(2,200f);
			cost[3]=new bodyResource(3,800f);
			shipSpeed=.14f;
			scoreValue=2500f;
			wTemplate=new weaponTemplate(weaponPresets.heavy_ion_pulsar,forceNoExtraPower);
			break;
		// An unknown id still builds a ship named "debug", with an empty cost.
		default:
			// Unknown ids leave iconTex, meshName, wTemplate and cargo null and scoreValue at 0,
			// so callers reading them get default values.
			Debug.Log("Warning wrong sTemplate at: "+id.ToString());
			sName="debug";
			maxHp=1000f;
			cost=new bodyResource[0];
			break;
		}
		
		// Must run after the switch, because it reads the cost array that each case fills in.
		setCostStr();
	}//end of constructor

	//function used to parse 123456789 into 123M
	public string getParsedValue(float val){
		
		// Thresholds are checked from largest down. 123456789 exceeds 999999.99, divides to
		// 123.456789 and prints as 123.46M; 1500 becomes 1.5 and prints as 1.5k; 42 prints as 42.
		// Values at or below 999.99, negatives included, fall to the last branch.
		if(val>999999999.99){
			float v=val/1000000000f;
			return v.ToString("#.00")+"G";
		}else if(val>999999.99){
			float v=val/1000000f;
			return v.ToString("#.00")+"M";
		}else if(val>999.99f){
			float v=val/1000f;
			// The k branch keeps one decimal, while M and G keep two.
			return v.ToString("#.0")+"k";
		}else{
			return val.ToString("#0");
		}
		
	}//end parse number
	
	void setCostStr(){
		costStr=string.Empty;
		// Each entry appends its short name, its amount and a space, so the result ends with a
		// trailing space, and an empty cost leaves the string empty.
		for(int i=0;i<cost.Length;i++){
			costStr=costStr + cost[i].resShortName + cost[i].resValue.ToString()+" ";
		}
	}//end make string

	/// <summary>
	/// Returns the string cached at construction rather than rebuilding it from cost.
	/// </summary>
	public string getCostStr(){
		return costStr;
	}
}
