// Replaces the swipe-gesture plug-in (outside code, not served by any registry): own code written
// from its callers, with only the members they use.
using UnityEngine;

public class SwipeInfo {
	// In screen pixels; direction is the swipe's end less its start, a field so callers normalize it in place.
	public Vector2 startPoint;
	public Vector2 direction;
	// Pixels per second over the swipe.
	public float speed;
}
