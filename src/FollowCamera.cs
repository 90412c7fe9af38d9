using UnityEngine;

public class FollowCamera : MonoBehaviour {

	private Transform ball;
	private Vector3 offset;

	// The camera keeps the offset it has to the new ball now.
	public void onSetActiveBall (Transform ball)
	{
		this.ball = ball;
		offset = transform.position - ball.position;
	}

	void LateUpdate ()
	{
		if (ball != null)
			transform.position = ball.position + offset;
	}
}
