using System.Collections.Generic;

public class ENEMYDEFINE
{
	/// <summary>
	/// Enemy stat JSON keyed "&lt;name&gt;_&lt;level&gt;" (Enemy.readData builds namePlayer + "_" + level),
	/// for every name in NAMES and levels 1 to MAXLEVEL. The JSON 'name' equals the key, since
	/// EnemyAttribute saves under it. Level L: hp 1000*L, skill damage 25*L, 50*L and 100*L.
	/// </summary>
	public static readonly string[] NAMES = { "KANEMBAR", "BEERUS", "FROST", "OMEGA" };
	public const int MAXLEVEL = 20;
	public static Dictionary<string, string> ENEMY_INFO = new Dictionary<string, string>();

	static ENEMYDEFINE()
	{
		foreach (string n in NAMES)
			for (int l = 1; l <= MAXLEVEL; l++)
				ENEMY_INFO[n + "_" + l] = "{'name':'" + n + "_" + l + "','hp':" + 1000 * l + ",'damage_skill_1':" + 25 * l + ",'damage_skill_2':" + 50 * l + ",'damage_skill_3':" + 100 * l + "}";
	}
}
