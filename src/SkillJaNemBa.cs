/*
 * On enable, places listCong[0] 4 units left of and 0.5 above parent, detaches both listCong
 * entries and shows the first. control hides objControll's SkillEnemy at zero scale and speed and
 * shows listCong[1] 4 units right of the hero after 1 s. Only after a further 100 s does it move
 * the projectile there at scale 0.75 and speed 20. reset hides both entries and puts objControll
 * under the enemy at scale 1.75.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

 
public class SkillJaNemBa : MonoBehaviour {
    public GameObject hero;

    public GameObject parent;

    public List<GameObject> listCong;

    public GameObject objControll;

    void OnEnable()
    {
        hero = GameController.instance.hero;

        listCong[0].transform.parent = null;
        listCong[0].transform.position = new Vector2(parent.transform.position.x - 4.0f, parent.transform.position.y + 0.5f);

        listCong[1].transform.parent = null;

        listCong[0].SetActive(true);
    } 

    public void control()
    {
        objControll.transform.localScale = Vector2.zero;
        objControll.GetComponent<SkillEnemy>().speed = 0.0f;
        // 100 s is the wait after listCong[1] appears.
        StartCoroutine(delayControl(100f));
        
    }

    IEnumerator delayControl(float times)
    {
        yield return new WaitForSeconds(1.0f);
        listCong[1].transform.position = new Vector2(hero.transform.position.x + 4.0f, hero.transform.position.y);
        listCong[1].SetActive(true);
        yield return new WaitForSeconds(times);

        objControll.transform.localScale = new Vector2(0.75f,0.75f);
        objControll.transform.position = listCong[1].transform.position;

        objControll.GetComponent<SkillEnemy>().speed = 20f;

    }

    public void reset()
    {
        listCong[0].SetActive(false);
        listCong[1].SetActive(false);
        objControll.transform.SetParent(GameController.instance.enemy.transform);
        objControll.transform.localScale = new Vector2(1.75f, 1.75f);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Hero contact calls reset, hiding both entries.
        if (coll.tag == "Hero")
        {
            Debug.Log("Hit");
            reset();
        }
    }
}
