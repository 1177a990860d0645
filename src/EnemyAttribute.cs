/*
 * Enemy stats stored as JSON in PlayerPrefs, keyed by the enemy's name. init fills the entry from
 * ENEMYDEFINE.ENEMY_INFO only the first time, then always reloads it from PlayerPrefs. The name
 * must therefore be set before init is called.
 */
using UnityEngine;
using LitJson;

public class EnemyAttribute {
	public EnemyAttribute(){
	}

	public EnemyAttribute(string _name,int _hp,int _dame1,int _dame2,int _dame3){
		name = _name;
		hp = _hp;
		damage_skill_1 = _dame1;
		damage_skill_2 = _dame2;
		damage_skill_3 = _dame3;
	}

	public string name {get;set;}
	public int hp {get;set;}
	public int damage_skill_1 {get;set;}
	public int damage_skill_2 {get;set;}
	public int damage_skill_3 {get;set;}

	public void init()
	{
		// Defaults are written only when no entry exists yet, so any values saved later survive
		// further init calls.
		if(!PlayerPrefs.HasKey(name))
		{
			string json = ENEMYDEFINE.ENEMY_INFO[name];
			EnemyAttribute enemy = JsonMapper.ToObject<EnemyAttribute>(json);
			name = enemy.name;
			hp = enemy.hp;
			damage_skill_1 = enemy.damage_skill_1;
			damage_skill_2 = enemy.damage_skill_2;
			damage_skill_3 = enemy.damage_skill_3;
			saveData();
		}
		getData();
	}

	private void getData() 
	{
		string _data = PlayerPrefs.GetString(name);
		EnemyAttribute enemy = JsonMapper.ToObject<EnemyAttribute>(_data);
		name = enemy.name;
		hp = enemy.hp;
		damage_skill_1 = enemy.damage_skill_1;
		damage_skill_2 = enemy.damage_skill_2;
		damage_skill_3 = enemy.damage_skill_3;
	}

	public void saveData() 
	{
		// LitJson serializes the whole object, name included, and stores it under that same name
		// as the key.
		PlayerPrefs.SetString(name, JsonMapper.ToJson(this));
	}
}
