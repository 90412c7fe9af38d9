/*
 * Launches a ball from a Gesture component's swipe events. OnSwipe turns a swipe whose start ray
 * hits any collider, while launch is active, into a stored force and sets shooting. The next
 * FixedUpdate spawns the ball chosen by GameManager's balltype, hands it to the follow camera and
 * applies the force. Hiding launch and resetting timePadding blocks further shots until Update has
 * counted one second.
 */
using UnityEngine;

public class FlickShoot : MonoBehaviour {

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
	
	public GameObject camobject;
    // Use this for initialization
    void Start ()
	{
		forcevex = new Vector3 ();

    }
	
	/// <summary>
	/// Handlers are attached here and removed in OnDisable, so an object named "Gesture" must exist
	/// whenever this component is enabled.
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
		// Forces are applied in the physics step, and the flag is cleared first so each swipe
		// spawns one ball.
		if(shooting)
		{
			shooting = false;
			GameObject obj = (GameObject)Instantiate (shootObject[GetComponent<GameManager>().balltype], source.TransformPoint(new Vector3(0,0.5f,0.5f)), Quaternion.identity);
			camobject.GetComponent<FollowCamera> ().onSetActiveBall (obj.transform);
			obj.rigidbody.AddForce( forcevex * tempforce * 8.3f);
			obj.rigidbody.AddTorque (Vector3.left*200, ForceMode.Impulse);
		}
	}
	
	void Update ()
	{
		timePadding = timePadding + Time.deltaTime;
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
					// Force is speed-based and clamped to 500–1700; speed 2000 with modifier 1
					// gives 1000. The applied force is direction times 2.2 sideways and 10.1
					// forward, times 1000, times 8.3.
					float force = Mathf.Clamp( sw.speed*forceModifier*0.5f, 500f, 1700f);
					sw.direction.Normalize();
					
					forcevex.x = sw.direction.x * 2.2f;
					forcevex.y = 0f;
					forcevex.z = sw.direction.y * 10.1f;					
					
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
