/*
 * Holds purchase records for five skills as JSON-style text, keyed by the same string that appears
 * in each record's 'name' field.
 */
using System.Collections.Generic;
using UnityEngine;

public class SKILLDEFINE 
{
    /// <summary>
    /// Keys contain a space, as in "SKILL 3", and must match exactly; any other key makes the
    /// indexer throw KeyNotFoundException.
    /// </summary>
    public   static Dictionary<string,string> INFO_SKILL =new Dictionary<string,string> ()
    {
        {"SKILL 1",INFO_SKILL1 },
        {"SKILL 2",INFO_SKILL2 },
        {"SKILL 3",INFO_SKILL3 },
        {"SKILL 4",INFO_SKILL4 },
        {"SKILL 5",INFO_SKILL5 }
    };
    /// <summary>
    /// Every skill record starts at levelUpgrade 0. SKILL 1 costs 500, and from SKILL 2 (1250)
    /// prices rise by 250 per skill up to 2000.
    /// </summary>
    public const string INFO_SKILL1 = "{\n\t          'name':'SKILL 1',\n              'levelUpgrade':0,\n              'price':500\n\t}";
    public const string INFO_SKILL2 = "{\n\t          'name':'SKILL 2',\n              'levelUpgrade':0,\n'price':1250\n\t}";
    public const string INFO_SKILL3 = "{\n\t          'name':'SKILL 3',\n              'levelUpgrade':0,\n'price':1500\n\t}";
    public const string INFO_SKILL4 = "{\n\t          'name':'SKILL 4',\n              'levelUpgrade':0,\n'price':1750\n\t}";
    public const string INFO_SKILL5 = "{\n\t          'name':'SKILL 5',\n              'levelUpgrade':0,\n'price':2000\n\t}";
}
