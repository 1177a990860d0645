/*
 * Tutorial opponent adding nothing to the behavior inherited from PlayerNPCTutorial.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnemyTutorial : PlayerNPCTutorial
{
   
}
