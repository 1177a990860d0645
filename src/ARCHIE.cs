/*
 * Keeps two lists of GameArchie, a general one and a daily one. Each list is filled by init from a
 * TASKDEFINE call and written by saveData to PlayerPrefs as JSON under its own key.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class Archie
{
    public List<GameArchie> archies { get; set; }

    public Archie(List<GameArchie> L)
    {
        archies = L;
    }
    public Archie() { }
    public void init()
    {
        Archie archie = TASKDEFINE.getListArchie();
        archies = archie.archies;
    }
    public void saveData()
    {
        string json = JsonMapper.ToJson(this);
        PlayerPrefs.SetString("GAMEARCHIE", json);
    }
}
public class DailyArchieClass
{
    public List<GameArchie> archies { get; set; }

    public DailyArchieClass(List<GameArchie> L)
    {
        archies = L;
    }
    public DailyArchieClass() { }
    public void init()
    {
        // Only the fetched object's archies list is kept, and it is the same list object, not a
        // copy.
        Archie archie = TASKDEFINE.getListArchie_Daily();
        archies = archie.archies;
    }
    public void saveData()
    {
        string json = JsonMapper.ToJson(this);
        PlayerPrefs.SetString("GAMEARCHIE_DAILY", json);
    }
}
