using UnityEngine;

public class Star : MonoBehaviour {

	private tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		sprite=GetComponent<tk2dSprite>();
		// The sprite grows to full size over 0.35 s, spins 720 degrees in 0.15 s, and turns white
		// with particles at 0.2 s.
		Go.to(sprite,0.35f, new GoTweenConfig()
			.vector3Prop("scale",new Vector3(1f,1f,1f)));
		Invoke("ShowParticles",0.2f);
		transform.eulerAnglesTo(0.15f,new Vector3(0,0,720));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void ShowParticles () {
		sprite.color=Color.white;
		// Needs a child object named "Star PS".
		transform.Find("Star PS").gameObject.SetActive(true);
	}
}
