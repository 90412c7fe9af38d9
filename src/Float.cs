using UnityEngine;

public class Float : MonoBehaviour {

	internal float OriginalPosition;
	internal float Phase;
	public float Height = 0.2f;
	public int Speed = 5;

// Use this for initialization
	void Start ()
	{
		// A random phase keeps several floating objects from bobbing in step.
		Phase = Random.value;
		OriginalPosition = transform.position.y;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Height is the full peak-to-peak travel: 0.2 bobs ±0.1 around the start y. Speed is in
		// radians per second.
		transform.position = new Vector3(transform.position.x, OriginalPosition+(Mathf.Sin((Time.time+Phase)*Speed)*Height/2), transform.position.z);
	}
}
