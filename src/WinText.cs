/*
 * Shows one of ten congratulation lines, picked at random on Start, in the tk2dTextMesh on the
 * same object.
 */
using System;
using UnityEngine;

public class WinText : MonoBehaviour {

	string[] Good=new string[] {
		"Bravo! Safe driving is no accident",
		"Superb! Driving is a privilege, not a right",
		"Amazing! Champs drive crazy",
		"Kudos! You can drive even with closed eyes",
		"Super! But don't just drive the car, Master it",
		"Whoa !! That was fast..",
		"Guess, Speed is your middle name!",
		"Smoked the record!!!",
		"Amazing! You made the front page news",
		"Awesome, Parked like a boss!!!",
	};

	// Use this for initialization
	void Start () {
		// Integer Range excludes the upper bound, so the index runs from 0 to Good.Length-1 and
		// every line can be picked.
		GetComponent<tk2dTextMesh>().text=Good[UnityEngine.Random.Range(0,Good.Length)];	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
