/*
 * On Start, default tuning is written into GameSave statics: enemy damage and control time 0.8,
 * and hero index 1. loadConfigFromServer sets the same values except control time.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameConfig : MonoBehaviour
{
	Dictionary<string, int> newPriceHero;
	void Start ()
	{
		configDefault ();
	}

	void loadConfigFromServer(){
		GameSave.config_damage_enemy = 0.8f;
		GameSave.config_index_hero = 1f;
	}

	void configDefault(){
		GameSave.config_damage_enemy = 0.8f; // default 
		GameSave.config_timeControl_enemy = 0.8f;
		GameSave.config_index_hero = 1f;	// default 
	}

	void configPriceHero(){
	}
}
