/*
 * Skill upgrade record stored as JSON in PlayerPrefs under the skill name. It is filled from
 * SKILLDEFINE.INFO_SKILL on the first init and reloaded from PlayerPrefs afterwards.
 */
using UnityEngine;
using LitJson;
public class SkillHero {
	public SkillHero(){
	}

	public SkillHero(string _name,int _level, int _price)
	{
		name = _name;
		levelUpgrade = _level;
		price = _price;
	}

	public string name {get;set;}
	public int levelUpgrade {get;set;}   
	public int price {get;set;}

	// Initialize data
	public void init()
	{
		// Defaults are written only when no entry exists yet, so saved upgrade levels survive
		// later init calls.
		if(!PlayerPrefs.HasKey(name))
		{
			string json = SKILLDEFINE.INFO_SKILL[name];
			SkillHero p = JsonMapper.ToObject<SkillHero>(json);
			name = p.name;
			levelUpgrade = p.levelUpgrade;			
			price = p.price;
			saveData();
		}
		getData();
	}

	// GET DATA : UPDATE DATA FROM FILE
	private void getData() 
	{
		string _data = PlayerPrefs.GetString(name);
		SkillHero _skill = JsonMapper.ToObject<SkillHero>(_data);        
		name = _skill.name;
		levelUpgrade = _skill.levelUpgrade;		
		price = _skill.price;
	}

	public void addLevelUpgrade(int _num) 
	{
		// Adds to the current level, e.g. 2 plus 1 gives 3, and saves at once.
		levelUpgrade += _num;
		saveData();
	}

	public void addLevelUpgradeConstant(int _num)
	{
		// Sets the level to _num outright instead of adding to it, then saves.
		levelUpgrade = _num;
		saveData();
	}

	// NOTE : Save data to file
	public void saveData() 
	{
		PlayerPrefs.SetString(name, JsonMapper.ToJson(this));
	}
}
