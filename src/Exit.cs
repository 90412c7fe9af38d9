/*
 * Quits the application when ExitBut is called, such as from a UI button.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	public void ExitBut()
	{
		Application.Quit ();
	}
}
