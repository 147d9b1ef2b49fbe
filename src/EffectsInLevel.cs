/*
 * Hides both child effects (child 0 rain, child 1 snow) on Start, then one second later shows rain
 * for level 6 or snow for levels 9 and 10.
 */
using UnityEngine;
using System.Collections;

public class EffectsInLevel : MonoBehaviour 
{
    
    GameObject mg_rain;
    GameObject mg_snow;
	
    
	void Start ()
    {
        mg_rain = transform.GetChild(0).gameObject;
        mg_rain.SetActive(false);
        mg_snow = transform.GetChild(1).gameObject;
        mg_snow.SetActive(false);
        StartCoroutine(Rain_Call(1));
    }
    IEnumerator Rain_Call(int _delay)
    {
        yield return new WaitForSeconds (_delay);
        RainControll();
    }


    public void RainControll () 
    {
        if (StaticVariables.my_levelSelected == 6)
        {
            mg_rain.SetActive(true);
        }
        else if (StaticVariables.my_levelSelected == 9 || StaticVariables.my_levelSelected == 10)
        {
            mg_snow.SetActive(true);
        }
    }
    
}
