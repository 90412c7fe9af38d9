using UnityEngine;

public class GameManager : MonoBehaviour {

	// Index into FlickScript.shootObject.
	public int balltype;
	// Pushes each ball in play sideways every physics step (Ball).
	public Vector3 ballforce;
	public bool canshootball = true;
	// Time since the shot; a can hit sets it to 0.8, so its slow motion lasts 0.2 s.
	public float timePadding;
	public int ballnum;
	public int cannum;

	void Update ()
	{
		timePadding = timePadding + Time.deltaTime;
		// One second after the shot the turn ends: the slow motion stops, and the next ball can be
		// shot while balls are left and cans stand.
		if (timePadding >= 1f) {
			Time.timeScale = 1f;
			canshootball = ballnum > 0 && cannum > 0;
		}
	}

	public void reduceBalls ()
	{
		ballnum--;
		timePadding = 0f;
	}

	public void reduceCannum ()
	{
		cannum--;
	}
}
