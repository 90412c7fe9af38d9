/*
 * Launches test balls from a Gesture component's swipe events. OnSwipe, when the start ray hits a
 * collider and launch is active, stores a force and sets a flag that the next FixedUpdate consumes
 * to spawn the ball prefab chosen by GameManagerForTest's balltype. Each ball is destroyed after
 * 10 seconds, and launch reappears once Update has counted one second since the last shot.
 */
using UnityEngine;

public class FlickShootForTest : MonoBehaviour {

	public Transform source;
	public GameObject[] shootObject;
	
	public Vector3 ballPos;
	public float forceModifier = 1f;
	public GameObject launch;
	private float timePadding;
	private GameObject GestureObj;
	private Gesture Gesture;

	private Vector3 forcevex;
	private float tempforce;
	private bool shooting;
	
	//two types of force used to shoot shere
	private int forceFactor = 1;
	
	// Use this for initialization
	void Start ()
	{
		forcevex = new Vector3 ();

	}
	
	/// <summary>
	/// Subscriptions here are paired with the removals in OnDisable, and the Gesture object is
	/// found by name each time the component is enabled.
	/// </summary>
	void OnEnable () {
		GestureObj = GameObject.Find("Gesture");
		this.Gesture = GestureObj.GetComponent<Gesture>();
		
		this.Gesture.onSwipeStartE += OnSwipeStart;
		this.Gesture.onSwipeEndE += OnSwipeEnd;
		this.Gesture.onSwipeE += OnSwipe;
		this.Gesture.onSwipingE += OnSwiping;
	}
	
	void OnSwiping (SwipeInfo sw) 
	{
	}

	void FixedUpdate()
	{
		if(shooting)
		{
			shooting = false;
			GameObject obj = (GameObject)Instantiate (shootObject[GetComponent<GameManagerForTest>().balltype], source.TransformPoint(new Vector3(0,0.5f,0.5f)), Quaternion.identity);
			obj.rigidbody.AddForce( forcevex * tempforce * 8.3f);
			obj.rigidbody.AddTorque (Vector3.left*200, ForceMode.Impulse);
			Destroy (obj, 10);
		}
	}
	
	void Update ()
	{
		timePadding = timePadding + Time.deltaTime;
		// timePadding keeps growing past 1, so launch is re-shown every frame until the next swipe
		// resets it to zero.
		if(timePadding >= 1f)
		{
			launch.SetActive(true);
		}
	}

	void OnDisable () {
		this.Gesture.onSwipeStartE -= OnSwipeStart;
		this.Gesture.onSwipeEndE -= OnSwipeEnd;
		this.Gesture.onSwipeE -= OnSwipe;  
		this.Gesture.onSwipingE -= OnSwiping;
	}

	void OnSwipeStart (SwipeInfo sw) {
		Ray ray = Camera.main.ScreenPointToRay(sw.startPoint);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
			if (hit.transform == source) {
			}
		}
	}
	
	void OnSwipeEnd (SwipeInfo sw) {
	}
	void OnSwipe(SwipeInfo sw) {
		Ray ray = Camera.main.ScreenPointToRay(sw.startPoint);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
			if (launch.activeInHierarchy) {
			if (forceFactor == 0) {
					float force = Mathf.Clamp(sw.direction.magnitude*forceModifier*2.5f, 30, 1600f);
					sw.direction.Normalize();					
					
					audio.Play ();
				} else
				if (forceFactor == 1) {
					// Force is clamped to 100–1800, and the vertical swipe component drives both y
					// and z, so an upward swipe also lifts the ball. Direction (0,1) with force
					// 1000 gives (0, 6640, 24900).
					float force = Mathf.Clamp( sw.speed*forceModifier*0.5f, 100f, 1800f);
					sw.direction.Normalize();
					
					forcevex.x = sw.direction.x * 1.2f;
					forcevex.y = sw.direction.y * 0.8f;
					forcevex.z = sw.direction.y * 3f;					
					
					tempforce = force;
					audio.Play();
					launch.SetActive(false);
					timePadding = 0f;
					shooting = true;
					
				}
			}
		}
	}
}
