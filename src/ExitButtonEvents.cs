/*
 * ExitBut loads the scene named "start" instead of quitting.
 */
using UnityEngine;
public class ExitButtonEvents : MonoBehaviour {
	
	
	
	
	public void ExitBut()
	{
		Application.LoadLevel ("start");
	}
}
