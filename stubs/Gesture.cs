// Replaces the swipe-gesture plug-in (outside code, not served by any registry): own code written
// from its callers, with only the members they use. A finger arrives through the mirrored mouse.
using UnityEngine;

public class Gesture : MonoBehaviour {

	public delegate void SwipeHandler (SwipeInfo sw);

	public event SwipeHandler onSwipeStartE;
	public event SwipeHandler onSwipingE;
	public event SwipeHandler onSwipeE;
	public event SwipeHandler onSwipeEndE;

	// A shorter drag is a click, not a swipe.
	public float minSwipeLength = 5f;
	private Vector3 startPoint;
	private Vector3 lastPoint;
	private float startTime;

	void Update ()
	{
		Vector3 point = Input.mousePosition;
		if (Input.GetButtonDown ("Fire1")) {
			startPoint = lastPoint = point;
			startTime = Time.time;
			Fire (onSwipeStartE, point);
		} else if (Input.GetButton ("Fire1") && point != lastPoint) {
			lastPoint = point;
			Fire (onSwipingE, point);
		}
		if (Input.GetButtonUp ("Fire1") && (point - startPoint).magnitude > minSwipeLength) {
			Fire (onSwipeE, point);
			Fire (onSwipeEndE, point);
		}
	}

	void Fire (SwipeHandler handler, Vector3 point)
	{
		if (handler == null)
			return;
		SwipeInfo sw = new SwipeInfo ();
		sw.startPoint = startPoint;
		sw.direction = point - startPoint;
		sw.speed = sw.direction.magnitude / (Time.time - startTime);
		handler (sw);
	}
}
