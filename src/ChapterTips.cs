/*
 * Shows one tip, picked at random from a fixed list of seven, on this object's text mesh when the
 * scene starts.
 */
using UnityEngine;

public class ChapterTips : MonoBehaviour {
    string[] texttip=new string[7];
	// Use this for initialization
	void Start () {
              texttip[0] ="Parking Mode: 120 challenging levels of parking!" ; 
              texttip[1] ="Speed Mode: Race the tracks before time runs out!!!" ; 
              texttip[2] ="Both modes consists of Car, Truck and a local Bus, try it!" ; 
              texttip[3] ="Try beating the time in the all new Speed mode"; 
              texttip[4] ="Test your driving skills by completing all 120 levels of parking"; 
              texttip[5] ="Help us to make more awesome content free by Rating us!"; 
              texttip[6] ="Like telraRix Gaming Studio on Facebook and Twitter!"; 
        // The integer overload of Random.Range excludes its upper bound, so the index runs from 0
        // to 6 and every tip can appear.
        GetComponent<tk2dTextMesh>().text = texttip[Random.Range(0,texttip.Length)];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
