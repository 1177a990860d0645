/*
 * Sets up one fight when enabled. It resets GameSave's per-round flags, reads the selected level
 * file from Resources and spawns the hero. It then preloads every listed enemy as an inactive
 * object and activates the first one, or the first two when GameSave.gameMode is true. destroy and
 * destroyNow end the fight and clear the level lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
    public static GameController instance = null;
    public int numLevel;
    public List<string> listEnemy;
    public List<int> listLevel;

    public List<GameObject> listEnemyPreLoad;
    public string namePath;
    public GameObject hero, enemy, enemy1, pintInstanceEnemy;
    public static bool isStartGame;
    public Transform _cam;

    public void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        GameSave.numSSJ = 0;
        GameSave.isFlag = false;
        GameSave.checkSSJRecall = true;
        GameSave.numClickSSJRecal = 0;
        GameSave.isWatchVideoOKPeace = true;
        GameSave.isWatchVideoOKArmor = true;
        GameSave.totalGoldEarn = 0;
        isStartGame = false;
        GameSave.pauseGame = false;
        GameSave.endGame = false;
        TextAsset t;
        // With gameMode false the file comes from Resources "Level/<n>", and with gameMode true
        // from "Level2/<n>", where n is GameSave.levelSelect. A missing asset leaves t null, and
        // t.text then throws.
        if (!GameSave.gameMode)
        {
            numLevel = GameSave.levelSelect;
            t = Resources.Load("Level/" + numLevel) as TextAsset;
        }
        else
        {
            numLevel = GameSave.levelSelect;
            t = Resources.Load("Level2/" + numLevel) as TextAsset;
        }
        string s = t.text;

        // The text holds '-'-separated "name:level" pairs, so "A:3-B:5" gives listEnemy A, B and
        // listLevel 3, 5. Empty pieces, such as one after a trailing '-', are skipped. A piece
        // without ':' or with a non-integer level throws.
        string[] sSplit = s.Split('-');
        for (int i = 0; i < sSplit.Length; i++)
        {
            if (sSplit[i] != null && sSplit[i] != string.Empty)
            {
                string[] temp = sSplit[i].Split(':');

                // These lists are only appended to here, so reset must run before the next enable
                // or the old entries remain.
                listEnemy.Add(temp[0]);
                listLevel.Add(int.Parse(temp[1]));
            }
        }

        // A new empty list is created with spare capacity; each loadEnemy coroutine adds its
        // object as it finishes.
        listEnemyPreLoad = new List<GameObject>(listEnemy.Count);
        StartCoroutine(loadAllGame());

        loadHero();
        StartCoroutine(delayStart());
    }

    IEnumerator delayStart()
    {
        yield return new WaitForSeconds(0.5f);
        // Passes the number of enemies to GUIINGAME after half a second.
        GUIINGAME.ins.countTotalEnemy = listLevel.Count;
    }
    IEnumerator loadAllGame()
    {
        yield return new WaitForSeconds(0);
        for (var i = 0; i < listEnemy.Count; i++)
        {
            StartCoroutine(loadEnemy(i, listLevel[i], 0));
        }
        // The 0.1-second wait lets the zero-delay loadEnemy coroutines add their objects before
        // slot 0 is used, and slot 1 in gameMode.
        yield return new WaitForSeconds(0.1f);
        listEnemyPreLoad[0].SetActive(true);

        listEnemyPreLoad[0].transform.position = new Vector2(4, -2);
        enemy = listEnemyPreLoad[0];
        if (GameSave.gameMode)
        {
            // The second enemy is used only in gameMode, so those level files need at least two
            // entries.
            listEnemyPreLoad[1].SetActive(true);

            listEnemyPreLoad[1].transform.position = new Vector2(6, 2);
            enemy1 = listEnemyPreLoad[1];
        }
    }
    private void loadEnemy()
    {

    }

    /// <summary>
    /// Activates and places the same slots as the end of loadAllGame, using listEnemyPreLoad as it
    /// stands.
    /// </summary>
    public void loadEnemyWithIndex()
    {
        listEnemyPreLoad[0].SetActive(true);

        listEnemyPreLoad[0].transform.position = new Vector2(4, -2);
        enemy = listEnemyPreLoad[0];
        if (GameSave.gameMode)
        {
            listEnemyPreLoad[1].SetActive(true);

            listEnemyPreLoad[1].transform.position = new Vector2(6, 2);
            enemy1 = listEnemyPreLoad[1];
        }
    }

    IEnumerator loadEnemy(int index, int numLv, float times)
    {
        yield return new WaitForSeconds(times);
        string nameObj = namePath + listEnemy[index];

        // The prefab path is namePath plus the enemy name. The clone is named after the enemy and
        // given its level and list index, then hidden until it is needed.
        GameObject obj = Instantiate(Resources.Load<GameObject>(nameObj), pintInstanceEnemy.transform.position, Quaternion.identity);
        obj.transform.position = pintInstanceEnemy.transform.position;
        obj.name = listEnemy[index];
        obj.GetComponent<Enemy>().level = numLv;
        obj.GetComponent<Enemy>().index = index;

        obj.SetActive(false);
        listEnemyPreLoad.Add(obj);

    }
    public void loadHero()
    {
        // The hero prefab path is namePath plus GameSave.getTypeHero(), and the hero is placed at
        // (-7, -0.5).
        string nameObj = namePath + GameSave.getTypeHero();

        GameObject obj = Instantiate(Resources.Load<GameObject>(nameObj), pintInstanceEnemy.transform.position, Quaternion.identity);
        hero = obj;
        obj.transform.position = new Vector2(-7, -0.5f);
        obj.name = GameSave.getTypeHero();
    }
    /// <summary>
    /// Clears the level data at once and destroys the hero and active enemies after 0.15 seconds;
    /// destroyNow does the same without the delay.
    /// </summary>
    public void destroy()
    {
        reset();
        Destroy(hero, 0.15f);
        Destroy(enemy, 0.15f);
        if (GameSave.gameMode)
        {
            Destroy(enemy1, 0.15f);
        }
    }
    public void destroyNow()
    {
        reset();
        Destroy(hero);
        Destroy(enemy);
        if (GameSave.gameMode)
        {
            Destroy(enemy1);
        }
    }
    public void reset()
    {
        numLevel = 0;
        listEnemy.Clear();
        listLevel.Clear();
    }
}
