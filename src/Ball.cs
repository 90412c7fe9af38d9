using UnityEngine;

public class Ball : MonoBehaviour {

	public int type;
	private GameObject Gamemanager;

	void Start ()
	{
		Gamemanager = GameObject.Find ("GameManager");
	}

	// GameManager's ballforce pushes the ball sideways every physics step: that is how a curved
	// flick bends back.
	void FixedUpdate ()
	{
		rigidbody.AddForce (Gamemanager.GetComponent<GameManager> ().ballforce);
	}
}
