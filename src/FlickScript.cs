/*
 * Turns an upward screen swipe into a launched ball, reading touch on Android and iPhone and the
 * Fire1 button elsewhere. Each input path records the start point and time, tracks the leftmost
 * and rightmost x reached, and clears m_couldbeswipe when the pointer rests or drops below the
 * start height. On release, a valid swipe goes to handleSwipe, which fires only while the
 * GameManager's canshootball is set and then clears it. shoot then classifies the path as curved
 * or straight and spawns the ball.
 */
using UnityEngine;

public class FlickScript : MonoBehaviour
{
	public Transform source;
	public GameObject[] shootObject;
	public GameObject launch;
	public GameObject camobject;
	
	private Vector3 forcevex;
	private float maxtouchx,mintouchx;

	
	private GameObject Gamemanager;
	private GameManager gamemgrscript;

	private Vector3 worldvec;	

    private Vector3 m_touchStart;
    private Vector3 m_touchEnd;
    public float comfortZone = 0.1f;
    private float  m_startTime;
    private bool   m_couldbeswipe;

 void Start ()
	{
		Gamemanager = GameObject.Find ("GameManager");
		gamemgrscript = Gamemanager.GetComponent<GameManager> ();

	}
	void Update ()
	{
	    if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
	        handleMobileInput ();
	    else
	        handleNonMobileInput ();
	}

    void handleMobileInput ()
    {
        if (Input.touchCount > 0) {
            Touch touch = Input.touches [0];
            Vector2 position = touch.position;
            if (touch.phase == TouchPhase.Began) {
                m_touchStart = Input.mousePosition;
                m_couldbeswipe = true;
                m_startTime = Time.timeSinceLevelLoad;
	            maxtouchx = m_touchStart.x;
	            mintouchx = m_touchStart.x;
            }
            if (touch.phase == TouchPhase.Moved) {
                // A move that leaves the pointer less than comfortZone above the start cancels the
                // swipe, and a later move back above restores it, so only the state at release
                // matters.
                if ((position.y - m_touchStart.y) < comfortZone) {
                    m_couldbeswipe = false;
                } else {
                    m_couldbeswipe = true;
					if (position.x < mintouchx)
						mintouchx = position.x;
					if (position.x > maxtouchx)
						maxtouchx = position.x;
                }
            }
            if (touch.phase == TouchPhase.Stationary) {
                m_couldbeswipe = false;
            }
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
                if (m_couldbeswipe) {
                    m_touchEnd.y = position.y;
                    m_touchEnd.x = position.x;
                    handleSwipe ();
                }
            }
        }
    }

    void handleNonMobileInput ()
    {
        if (Input.GetButtonDown ("Fire1")) {
            m_touchStart = Input.mousePosition;
            m_couldbeswipe = true;
            m_startTime = Time.timeSinceLevelLoad;
			maxtouchx = m_touchStart.x;
			mintouchx = m_touchStart.x;
        }
	
        if (Input.GetButton ("Fire1")) {
            Vector3 position = Input.mousePosition;
            Vector3 diff = position - m_touchStart;
            if (diff != Vector3.zero) {// if there has been moved then this is slide or drag not Tap
                if ((position.y - m_touchStart.y) < comfortZone) {
                    m_couldbeswipe = false;
                } else {
                    m_couldbeswipe = true;
					if (position.x < mintouchx)
						mintouchx = position.x;
					if (position.x > maxtouchx)
						maxtouchx = position.x;
                }
            } else {
                // When the button is held without moving, the offset is zero, which is below the
                // default comfortZone of 0.1, so holding still cancels the swipe just as a
                // stationary touch does.
                if ((position.y - m_touchStart.y) < comfortZone) {
                    m_couldbeswipe = false;
                }
            }
        }
	
        if (Input.GetButtonUp ("Fire1") && m_couldbeswipe) {
            m_touchEnd = Input.mousePosition;
            handleSwipe ();
        }
    }

    void handleSwipe ()
    {
        float recogHeight = Mathf.Abs (m_touchEnd.y - m_touchStart.y);
        if (recogHeight > comfortZone) {
            if (!gamemgrscript.canshootball)
				return;		

            float t = Time.timeSinceLevelLoad - m_startTime;
            
            shoot (m_touchStart, m_touchEnd, t, maxtouchx, mintouchx);

            gamemgrscript.canshootball = false;
        }
    }

	void shoot(Vector3 vstart,Vector3 vend,float time,float maxx, float minx)
	{
		int mode;
		// Mode 0 means the path swung more than a sixth of the screen width left of the start and
		// ended over 10 px right of that leftmost point. Mode 2 mirrors this to the right, and
		// anything else is mode 1, straight. Example on a 1200 px screen: start 600, min 350
		// (below 400), end 500 (above 360) gives mode 0.
		if ((vend.x > minx + 10f) && (minx < vstart.x - (Screen.width / 6f)))
			mode = 0;
		else if ((vend.x < maxx - 10f) && (maxx > vstart.x + (Screen.width / 6f)))
			mode = 2;
		else
			mode = 1;
		switch(mode)
		{
		case 0:
			// The GameManager's ballforce.x is 1.2 times the horizontal span, negated in mode 2.
			// The launch x uses the extreme point rather than the end point.
			gamemgrscript.ballforce.x = (maxx - minx) * 1.2f;
			forcevex.x = (minx - vstart.x)/Screen.width;
			forcevex.y = 0;
			forcevex.z = (vend.y - vstart.y)/Screen.height;
			// Normalised offsets are scaled by 19600 sideways and 148000 forward, so a swipe up
			// half the screen gives a z force of 74000.
			forcevex.x = forcevex.x * 98000f * 0.2f;
			forcevex.z = forcevex.z * 148000f;
			break;
		case 1:
			gamemgrscript.ballforce.x = 0f;
			forcevex.x = (vend.x - vstart.x)/Screen.width;
			forcevex.y = 0;
			forcevex.z = (vend.y - vstart.y)/Screen.height;	
			forcevex.x = forcevex.x * 98000f * 0.2f;
			forcevex.z = forcevex.z * 148000f;	
			break;
		case 2:
			gamemgrscript.ballforce.x = (minx - maxx) * 1.2f;
			forcevex.x = (maxx - vstart.x)/Screen.width;
			forcevex.y = 0;
			forcevex.z = (vend.y - vstart.y)/Screen.height;		
			forcevex.x = forcevex.x * 98000f * 0.2f;
			forcevex.z = forcevex.z * 148000f;
			break;
		}

		worldvec = Camera.main.ScreenToWorldPoint(new Vector3(m_touchStart.x,m_touchStart.y,2.6f));
		// The prefab index and the Ball type come from a GameManager on this same object, so
		// balltype must be a valid index into shootObject.
		GameObject obj = (GameObject)Instantiate (shootObject[this.GetComponent<GameManager>().balltype], new Vector3 (worldvec.x,source.transform.position.y, source.transform.position.z), Quaternion.identity);
		camobject.GetComponent<FollowCamera> ().onSetActiveBall (obj.transform);
		obj.GetComponent<Ball>().type = GetComponent<GameManager>().balltype;

		obj.rigidbody.AddForce (forcevex);
		obj.rigidbody.AddTorque (Vector3.right * 1000, ForceMode.Impulse);
		this.GetComponent<GameManager> ().reduceBalls ();
	}
}
