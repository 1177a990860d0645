/*
 * A named level record stored as JSON in PlayerPrefs under nameLevel. setVal or the setters must
 * fill nameLevel before init or saveData is called. init only reads the saved entry and never
 * writes defaults.
 */
using UnityEngine;
using LitJson;
public class Level {
	public Level(){
	}

    public string nameLevel {get;set;}
    public string data {get;set;}
    public void setVal(string _name,string _data)
    {
        nameLevel = _name;
        data = _data;
    }
   
    // Initialize data
    public void init()
    {
        getData();
    }

    private void getData() 
	{
		string _data = PlayerPrefs.GetString(nameLevel);
		Level _level = JsonMapper.ToObject<Level>(_data);        
        nameLevel = _level.nameLevel;
        data = _level.data;
	}

	public void saveData() 
	{
		PlayerPrefs.SetString(nameLevel, JsonMapper.ToJson (this));
	}
}
