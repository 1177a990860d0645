/*
 * Hero stats stored as JSON in PlayerPrefs, keyed by the player's name. init fills the entry once
 * from the HERODEFINE table for the hero type returned by GameSave.getTypeHero. After that it
 * always reloads from PlayerPrefs, so name must be set first.
 */
using UnityEngine;
using LitJson;
[System.Serializable]
public class Player {
	public Player(){
	}

	public Player(string _name,int _level,int _damage,int _hp,int _mana,int _power,int _price)
	{
		name = _name;
		level = _level;
		damage = _damage;
		hp = _hp;
		mana = _mana;
		power = _power;
		price = _price;
	}

	public string name {get;set;}
    public int level {get;set;}
    public int damage {get;set;}
    public int hp {get;set;}
    public int mana {get;set;}
    public int power {get;set;}
	public int price {get;set;}

	// Initialize data
	public void init()
	{
		if(!PlayerPrefs.HasKey(name))
		{
			string json = string.Empty;
			string tHero = GameSave.getTypeHero();

			if(tHero.Equals(DEFINE.SONGOKU))
			{
				json = HERODEFINE.INFO_HERO_SONGOKU[name];
			}
			else if(tHero.Equals(DEFINE.VEGETA))
			{
				json = HERODEFINE.INFO_HERO_VEGETA[name];
			}

			// Every parsed default is copied and saved before getData reloads it, so later init
			// calls keep saved changes such as a raised level.
			Player p = JsonMapper.ToObject<Player>(json);
			name = p.name;
			level = p.level;
			damage = p.damage;
			hp = p.hp;
			mana = p.mana;
			power = p.power;
			price = p.price;
			saveData();
		}
		getData();
	}

	// GET DATA : UPDATE DATA FROM FILE
	private void getData() 
	{
		string _data = PlayerPrefs.GetString(name);
		Player _player = JsonMapper.ToObject<Player>(_data);        
		name = _player.name;
		level = _player.level;
		damage = _player.damage;
		hp = _player.hp;
		mana = _player.mana;
		power = _player.power;
		price = _player.price;
	}

	// NOTE : Save data to file
	public void saveData() 
	{
		// LitJson serializes the public properties, and the key is the current name, so changing
		// name writes to a different entry.
		PlayerPrefs.SetString(name, JsonMapper.ToJson(this));
	}
}
