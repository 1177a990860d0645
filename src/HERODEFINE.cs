/*
 * Holds fixed per-level stat tables for two heroes, each level stored as a JSON-style text record
 * and looked up by a string key. Each dictionary maps 21 keys, levels 0 through 20 with a hero
 * suffix, to one of the const strings declared below. No method exists here, so any parsing of a
 * record happens outside this class. Nothing has to be called first, because the const values are
 * fixed at compile time and the dictionaries are filled when the class is first touched.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static or const, so the tables are reached through the type name, and an
/// instance would carry no data of its own.
/// </summary>
public class HERODEFINE 
{
    /// <summary>
    /// Maps the keys SSJ0_SGK through SSJ20_SGK to the INFO_SSJ records, so level n gives the key
    /// "SSJ" + n + "_SGK" (level 7 gives SSJ7_SGK). Lookups are case-sensitive under the default
    /// string comparer, and the indexer throws KeyNotFoundException for any key outside this set,
    /// such as SSJ21_SGK. Adding a key that is already present makes the initializer's Add throw,
    /// which fails the type's static initialization.
    /// </summary>
    public static Dictionary<string, string> INFO_HERO_SONGOKU = new Dictionary<string, string>()
    {
        {"SSJ0_SGK", INFO_SSJ0 },
        { "SSJ1_SGK",INFO_SSJ1},
        { "SSJ2_SGK",INFO_SSJ2},
        { "SSJ3_SGK",INFO_SSJ3},
        { "SSJ4_SGK", INFO_SSJ4},
        { "SSJ5_SGK", INFO_SSJ5 },
        { "SSJ6_SGK",INFO_SSJ6 },
        { "SSJ7_SGK", INFO_SSJ7 },
        {"SSJ8_SGK", INFO_SSJ8 },
        { "SSJ9_SGK",INFO_SSJ9 },
        { "SSJ10_SGK",INFO_SSJ10 },
        { "SSJ11_SGK",INFO_SSJ11 },
        { "SSJ12_SGK",INFO_SSJ12 },
        { "SSJ13_SGK",INFO_SSJ13 },
        { "SSJ14_SGK",INFO_SSJ14 },
        { "SSJ15_SGK",INFO_SSJ15 },
        { "SSJ16_SGK",INFO_SSJ16 },
        { "SSJ17_SGK",INFO_SSJ17 },
        { "SSJ18_SGK",INFO_SSJ18 },
        { "SSJ19_SGK",INFO_SSJ19 },
        { "SSJ20_SGK",INFO_SSJ20 }
    };


    /// <summary>
    /// Same layout as the Songoku table, with the _VGT suffix and the VEGETA_INFO_ records. Both
    /// tables use the inner names SSJ0 to SSJ20, so only the dictionary a record came from, not its
    /// 'name' field, tells the heroes apart.
    /// </summary>
    public static Dictionary<string, string> INFO_HERO_VEGETA = new Dictionary<string, string>()
    {
        {"SSJ0_VGT", VEGETA_INFO_SSJ0 },
        { "SSJ1_VGT",VEGETA_INFO_SSJ1},
        { "SSJ2_VGT",VEGETA_INFO_SSJ2},
        { "SSJ3_VGT",VEGETA_INFO_SSJ3},
        { "SSJ4_VGT", VEGETA_INFO_SSJ4},
        { "SSJ5_VGT", VEGETA_INFO_SSJ5 },
        { "SSJ6_VGT",VEGETA_INFO_SSJ6 },
        { "SSJ7_VGT", VEGETA_INFO_SSJ7 },
        {"SSJ8_VGT", VEGETA_INFO_SSJ8 },
        { "SSJ9_VGT",VEGETA_INFO_SSJ9 },
        { "SSJ10_VGT",VEGETA_INFO_SSJ10 },
        { "SSJ11_VGT",VEGETA_INFO_SSJ11 },
        { "SSJ12_VGT",VEGETA_INFO_SSJ12 },
        { "SSJ13_VGT",VEGETA_INFO_SSJ13 },
        { "SSJ14_VGT",VEGETA_INFO_SSJ14 },
        { "SSJ15_VGT",VEGETA_INFO_SSJ15 },
        { "SSJ16_VGT",VEGETA_INFO_SSJ16 },
        { "SSJ17_VGT",VEGETA_INFO_SSJ17 },
        { "SSJ18_VGT",VEGETA_INFO_SSJ18 },
        { "SSJ19_VGT",VEGETA_INFO_SSJ19 },
        { "SSJ20_VGT",VEGETA_INFO_SSJ20 }
    };

    /// <summary>
    /// Vegeta's rows run at about 1.2 times the matching INFO_SSJ row: level 0 has hp 2700 against
    /// 2250, mana 300 against 250 and power 4800 against 4000. The factor is written into the data
    /// rather than computed, and some rows round differently, so level 12 damage is 69500 where
    /// 58000 × 1.2 would give 69600. Changing one hero's numbers leaves the other's as they are.
    /// </summary>
    public const string VEGETA_INFO_SSJ0 = "{\r\n\t          'name':'SSJ0',\r\n              'level':0,\r\n              'damage':400,\r\n              'hp':2700,\r\n              'mana':300,\r\n              'power':4800,\r\n              'price':0\r\n\t}";
    /// <summary>
    /// Levels 0 and 1 both carry price 0 for this hero too, and the first nonzero price appears at
    /// level 2 (2400).
    /// </summary>
    public const string VEGETA_INFO_SSJ1 = "{\r\n\t          'name':'SSJ1',\r\n              'level':1,\r\n              'damage':800,\r\n              'hp':4500,\r\n              'mana':600,\r\n              'power':19000,\r\n              'price':0\r\n\t}";
    public const string VEGETA_INFO_SSJ2 = "{\r\n\t          'name':'SSJ2',\r\n              'level':2,\r\n              'damage':1440,\r\n              'hp':7872,\r\n              'mana':1200,\r\n              'power':57500,\r\n              'price':2400\r\n\t}";
    public const string VEGETA_INFO_SSJ3 = "{\r\n\t          'name':'SSJ3',\r\n              'level':3,\r\n              'damage':2880,\r\n              'hp':11250,\r\n              'mana':1800,\r\n              'power':190000,\r\n              'price':4800\r\n\t}";
    public const string VEGETA_INFO_SSJ4 = "{\r\n\t          'name':'SSJ4',\r\n              'level':4,\r\n              'damage':5400,\r\n              'hp':14630,\r\n              'mana':2400,\r\n              'power':1100000,\r\n              'price':14500\r\n\t}";
    public const string VEGETA_INFO_SSJ5 = "{\r\n\t          'name':'SSJ5',\r\n              'level':5,\r\n              'damage':8000,\r\n              'hp':18000,\r\n              'mana':3000,\r\n              'power':2400000,\r\n              'price':29000\r\n\t}";
    public const string VEGETA_INFO_SSJ6 = "{\r\n\t          'name':'SSJ6',\r\n              'level':6,\r\n              'damage':12000,\r\n              'hp':21350,\r\n              'mana':3600,\r\n              'power':8400000,\r\n              'price':43200\r\n\t}";
    public const string VEGETA_INFO_SSJ7 = "{\r\n\t          'name':'SSJ7',\r\n              'level':7,\r\n              'damage':16800,\r\n              'hp':24720,\r\n              'mana':4200,\r\n              'power':12000000,\r\n              'price':66000\r\n\t}";
    /// <summary>
    /// Mana here is 600 times the level from level 1 on (level 8 gives 4800), with level 0 at 300.
    /// </summary>
    public const string VEGETA_INFO_SSJ8 = "{\r\n\t          'name':'SSJ8',\r\n              'level':8,\r\n              'damage':21600,\r\n              'hp':29250,\r\n              'mana':4800,\r\n              'power':36000000,\r\n              'price':84000\r\n\t}";
    public const string VEGETA_INFO_SSJ9 = "{\r\n\t          'name':'SSJ9',\r\n              'level':9,\r\n              'damage':26400,\r\n              'hp':33750,\r\n              'mana':5400,\r\n              'power':48000000,\r\n              'price':168000\r\n\t}";
    public const string VEGETA_INFO_SSJ10 = "{\r\n\t          'name':'SSJ10',\r\n              'level':10,\r\n              'damage':40800,\r\n              'hp':38250,\r\n              'mana':6000,\r\n              'power':60000000,\r\n              'price':250000\r\n\t}";
    public const string VEGETA_INFO_SSJ11 = "{\r\n\t          'name':'SSJ11',\r\n              'level':11,\r\n              'damage':55200,\r\n              'hp':42750,\r\n              'mana':6600,\r\n              'power':84000000,\r\n              'price':420000\r\n\t}";
    public const string VEGETA_INFO_SSJ12 = "{\r\n\t          'name':'SSJ12',\r\n              'level':12,\r\n              'damage':69500,\r\n              'hp':47250,\r\n              'mana':7200,\r\n              'power':120000000,\r\n              'price':660000\r\n\t}";
    public const string VEGETA_INFO_SSJ13 = "{\r\n\t          'name':'SSJ13',\r\n              'level':13,\r\n              'damage':84000,\r\n              'hp':51750,\r\n              'mana':7800,\r\n              'power':240000000,\r\n              'price':840000\r\n\t}";
    public const string VEGETA_INFO_SSJ14 = "{\r\n\t          'name':'SSJ14',\r\n              'level':14,\r\n              'damage':96000,\r\n              'hp':56250,\r\n              'mana':8400,\r\n              'power':480000000,\r\n              'price':1000000\r\n\t}";
    public const string VEGETA_INFO_SSJ15 = "{\r\n\t          'name':'SSJ15',\r\n              'level':15,\r\n              'damage':108000,\r\n              'hp':60750,\r\n              'mana':9000,\r\n              'power':600000000,\r\n              'price':1200000\r\n\t}";
    public const string VEGETA_INFO_SSJ16 = "{\r\n\t          'name':'SSJ16',\r\n              'level':16,\r\n              'damage':120000,\r\n              'hp':65250,\r\n              'mana':9600,\r\n              'power':720000000,\r\n              'price':1380000\r\n\t}";
    public const string VEGETA_INFO_SSJ17 = "{\r\n\t          'name':'SSJ17',\r\n              'level':17,\r\n              'damage':132000,\r\n              'hp':69750,\r\n              'mana':10200,\r\n              'power':840000000,\r\n              'price':1560000\r\n\t}";
    public const string VEGETA_INFO_SSJ18 = "{\r\n\t          'name':'SSJ18',\r\n              'level':18,\r\n              'damage':144000,\r\n              'hp':74250,\r\n              'mana':10800,\r\n              'power':960000000,\r\n              'price':1800000\r\n\t}";
    public const string VEGETA_INFO_SSJ19 = "{\r\n\t          'name':'SSJ19',\r\n              'level':19,\r\n              'damage':156000,\r\n              'hp':78750,\r\n              'mana':11400,\r\n              'power':1100000000,\r\n              'price':2050000\r\n\t}";
    /// <summary>
    /// Top row of the Vegeta table. Its power, 1200000000, is the largest number in this file and
    /// stays below the 32-bit int limit of 2147483647, but adding two such values would exceed that
    /// limit.
    /// </summary>
    public const string VEGETA_INFO_SSJ20 = "{\r\n\t          'name':'SSJ20',\r\n              'level':20,\r\n              'damage':168000,\r\n              'hp':84000,\r\n              'mana':12000,\r\n              'power':1200000000,\r\n              'price':2400000\r\n\t}";

    /// <summary>
    /// Each record is one text object with the fields name, level, damage, hp, mana, power and
    /// price. Its 'name' is SSJ plus the level, without the hero suffix used in the dictionary key.
    /// Keys and the name value are in single quotes, so reading a record takes a JSON parser that
    /// accepts them. The \r\n, tab and space runs are whitespace between tokens and carry no data.
    /// </summary>
    public const string INFO_SSJ0 = "{\r\n\t          'name':'SSJ0',\r\n              'level':0,\r\n              'damage':333,\r\n              'hp':2250,\r\n              'mana':250,\r\n              'power':4000,\r\n              'price':0\r\n\t}";
    /// <summary>
    /// Songoku mana is 500 times the level from level 1 on (level 1 gives 500, level 20 gives
    /// 10000), with level 0 at 250. Price stays 0 through level 1.
    /// </summary>
    public const string INFO_SSJ1 = "{\r\n\t          'name':'SSJ1',\r\n              'level':1,\r\n              'damage':667,\r\n              'hp':3750,\r\n              'mana':500,\r\n              'power':16000,\r\n              'price':0\r\n\t}";
    public const string INFO_SSJ2 = "{\r\n\t          'name':'SSJ2',\r\n              'level':2,\r\n              'damage':1200,\r\n              'hp':6560,\r\n              'mana':1000,\r\n              'power':48000,\r\n              'price':2000\r\n\t}";
    public const string INFO_SSJ3 = "{\r\n\t          'name':'SSJ3',\r\n              'level':3,\r\n              'damage':2400,\r\n              'hp':9375,\r\n              'mana':1500,\r\n              'power':160000,\r\n              'price':4000\r\n\t}";
    public const string INFO_SSJ4 = "{\r\n\t          'name':'SSJ4',\r\n              'level':4,\r\n              'damage':4500,\r\n              'hp':12190,\r\n              'mana':2000,\r\n              'power':900000,\r\n              'price':12000\r\n\t}";
    public const string INFO_SSJ5 = "{\r\n\t          'name':'SSJ5',\r\n              'level':5,\r\n              'damage':6667,\r\n              'hp':15000,\r\n              'mana':2500,\r\n              'power':2000000,\r\n              'price':24000\r\n\t}";
    public const string INFO_SSJ6 = "{\r\n\t          'name':'SSJ6',\r\n              'level':6,\r\n              'damage':10000,\r\n              'hp':17800,\r\n              'mana':3000,\r\n              'power':7000000,\r\n              'price':36000\r\n\t}";
    public const string INFO_SSJ7 = "{\r\n\t          'name':'SSJ7',\r\n              'level':7,\r\n              'damage':14000,\r\n              'hp':20600,\r\n              'mana':3500,\r\n              'power':10000000,\r\n              'price':55000\r\n\t}";
    /// <summary>
    /// From level 8 to level 19, hp rises by 3750 per level (24375, 28125, … 65625). Earlier steps
    /// are uneven, and the last step, to level 20, is 4375.
    /// </summary>
    public const string INFO_SSJ8 = "{\r\n\t          'name':'SSJ8',\r\n              'level':8,\r\n              'damage':18000,\r\n              'hp':24375,\r\n              'mana':4000,\r\n              'power':30000000,\r\n              'price':70000\r\n\t}";
    public const string INFO_SSJ9 = "{\r\n\t          'name':'SSJ9',\r\n              'level':9,\r\n              'damage':22000,\r\n              'hp':28125,\r\n              'mana':4500,\r\n              'power':40000000,\r\n              'price':140000\r\n\t}";
    public const string INFO_SSJ10 = "{\r\n\t          'name':'SSJ10',\r\n              'level':10,\r\n              'damage':34000,\r\n              'hp':31875,\r\n              'mana':5000,\r\n              'power':50000000,\r\n              'price':210000\r\n\t}";
    public const string INFO_SSJ11 = "{\r\n\t          'name':'SSJ11',\r\n              'level':11,\r\n              'damage':46000,\r\n              'hp':35625,\r\n              'mana':5500,\r\n              'power':70000000,\r\n              'price':350000\r\n\t}";
    public const string INFO_SSJ12 = "{\r\n\t          'name':'SSJ12',\r\n              'level':12,\r\n              'damage':58000,\r\n              'hp':39375,\r\n              'mana':6000,\r\n              'power':100000000,\r\n              'price':550000\r\n\t}";
    /// <summary>
    /// Power doubles from level 12 to level 14 (100000000, 200000000, 400000000), then grows by
    /// 100000000 per level up to 1000000000 at level 20.
    /// </summary>
    public const string INFO_SSJ13 = "{\r\n\t          'name':'SSJ13',\r\n              'level':13,\r\n              'damage':70000,\r\n              'hp':43125,\r\n              'mana':6500,\r\n              'power':200000000,\r\n              'price':700000\r\n\t}";
    public const string INFO_SSJ14 = "{\r\n\t          'name':'SSJ14',\r\n              'level':14,\r\n              'damage':80000,\r\n              'hp':46875,\r\n              'mana':7000,\r\n              'power':400000000,\r\n              'price':850000\r\n\t}";
    public const string INFO_SSJ15 = "{\r\n\t          'name':'SSJ15',\r\n              'level':15,\r\n              'damage':90000,\r\n              'hp':50625,\r\n              'mana':7500,\r\n              'power':500000000,\r\n              'price':1000000\r\n\t}";
    public const string INFO_SSJ16 = "{\r\n\t          'name':'SSJ16',\r\n              'level':16,\r\n              'damage':100000,\r\n              'hp':54375,\r\n              'mana':8000,\r\n              'power':600000000,\r\n              'price':1150000\r\n\t}";
    public const string INFO_SSJ17 = "{\r\n\t          'name':'SSJ17',\r\n              'level':17,\r\n              'damage':110000,\r\n              'hp':58125,\r\n              'mana':8500,\r\n              'power':700000000,\r\n              'price':1300000\r\n\t}";
    public const string INFO_SSJ18 = "{\r\n\t          'name':'SSJ18',\r\n              'level':18,\r\n              'damage':120000,\r\n              'hp':61875,\r\n              'mana':9000,\r\n              'power':800000000,\r\n              'price':1500000\r\n\t}";
    public const string INFO_SSJ19 = "{\r\n\t          'name':'SSJ19',\r\n              'level':19,\r\n              'damage':130000,\r\n              'hp':65625,\r\n              'mana':9500,\r\n              'power':900000000,\r\n              'price':1700000\r\n\t}";
    /// <summary>
    /// Last Songoku row, the one the SSJ20_SGK key returns; neither table has a level above 20.
    /// </summary>
    public const string INFO_SSJ20 = "{\r\n\t          'name':'SSJ20',\r\n              'level':20,\r\n              'damage':140000,\r\n              'hp':70000,\r\n              'mana':10000,\r\n              'power':1000000000,\r\n              'price':2000000\r\n\t}";



}
