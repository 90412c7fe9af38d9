using UnityEngine;

public class Ball : MonoBehaviour {

	public int type;
	private GameManager gamemgrscript;

	void Start ()
	{
		gamemgrscript = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	}

	// GameManager's ballforce pushes the ball sideways every physics step: that is how a curved
	// flick bends back.
	void FixedUpdate ()
	{
		rigidbody.AddForce (gamemgrscript.ballforce);
	}
}
