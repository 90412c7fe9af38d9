/*
 * Plays the flick game end to end. xUnit makes a new GameTests for each test, and its constructor
 * loads a fresh scene. A test then plays input lines or single Host frames and reads GameManager's
 * counters, the active balls, time and the camera. Tests run one at a time because scene, time and
 * input are static.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test plays the start's scene, as `dotnet run --project example` does.
public class GameTests {

	/// <summary>
	/// An upward flick at the centre, 240 pixels long, which is half the 480-pixel screen height.
	/// </summary>
	const string Flick = "drag 320,100 320,200 320,340";

	static GameManager Manager { get { return GameObject.Find ("GameManager").GetComponent<GameManager> (); } }
	static Ball[] Balls { get { return UnityEngine.Object.FindObjectsOfType<Ball> (); } }

	public GameTests ()
	{
		Game.Load ("FlickScript");
	}

	[Fact]
	public void FpsLabelShowsFrameTimeAndRate ()
	{
		// At time scale 1 each frame lasts 1/60 s, or 16.7 ms.
		Assert.EndsWith ("label \"16.7 ms (60 fps)\"", Game.Play ("wait 2"));
	}

	[Fact]
	public void LaunchBobsByItsHeight ()
	{
		float[] heights = Enumerable.Range (0, 20).Select (i => { Game.Play ("wait 0.1"); return GameObject.Find ("launch").transform.position.y; }).ToArray ();
		Assert.InRange (heights.Min (), -0.1f, -0.08f);
		Assert.InRange (heights.Max (), 0.08f, 0.1f);
	}

	[Theory]
	[InlineData ("click exit", " quit")]
	[InlineData ("click menu", " level start")]
	public void ButtonsQuitOrLoadStart (string click, string end)
	{
		Assert.EndsWith (end, Game.Play (click));
	}

	[Fact]
	public void MouseFlickShootsOneBallATurnAndTheCameraFollows ()
	{
		Game.Play ("wait 1.1");
		Game.Play (Flick);
		// The second flick comes in the same turn and is refused, so one ball remains; a straight
		// centre flick has no sideways speed.
		Game.Play (Flick);
		Assert.Equal (0f, Balls.Single ().rigidbody.velocity.x);
		Assert.True (Balls[0].rigidbody.velocity.z > 10f);
		Assert.True (Manager.ballnum == 4 && !Manager.canshootball && Manager.ballforce.x == 0f);
		// This passes the one-second turn end, so the next flick shoots again.
		Game.Play ("wait 1.5");
		Game.Play (Flick);
		Ball second = Balls.Single (b => b.transform.position.z < 0f);
		Vector3 offset = Camera.main.transform.position - second.transform.position;
		// For 0.3 s the camera must keep its offset to the new ball.
		Game.Play ("wait 0.3");
		Assert.True ((Camera.main.transform.position - second.transform.position - offset).magnitude < 0.001f);
		Assert.Equal (3, Manager.ballnum);
	}

	[Theory]
	[InlineData ("drag 320,100 150,200 320,340", 1)]
	[InlineData ("drag 320,100 490,200 320,340", -1)]
	public void SwungFlickCurvesBack (string drag, int side)
	{
		// The drag swings out to x 150 (left) or 490 (right) before it ends at the centre. Side 1
		// expects a positive ballforce.x, and the sideways velocity must grow toward that side.
		Game.Play (drag);
		Rigidbody ball = Balls.Single ().rigidbody;
		float vx = ball.velocity.x;
		Game.Play ("wait 0.5");
		Assert.True (side * Manager.ballforce.x > 0f && side * (ball.velocity.x - vx) > 0f);
	}

	[Theory]
	[InlineData ("drag 320,340 320,200 320,100")]
	[InlineData ("drag 320,100 320,100")]
	public void DownwardDragOrClickShootsNothing (string drag)
	{
		// The second case is a click of zero length, under Gesture's 5-pixel minimum, so no swipe
		// is reported; neither case spends a ball.
		Game.Play (drag);
		Assert.Empty (Balls);
		Assert.Equal (5, Manager.ballnum);
	}

	[Theory]
	[InlineData ("touch 320,100 320,200 320,340", 1)]
	[InlineData ("touch 320,100 320,340 320,340 320,340", 0)]
	public void FingerFlickShootsUnlessItPausesBeforeLifting (string touch, int balls)
	{
		// Input.Step turns the first touch into the mouse and the button; the second case holds
		// still at 340 for a frame before Ended.
		Game.Play (touch);
		Assert.Equal (balls, Balls.Length);
	}

	[Fact]
	public void BallKnocksDownACanInSlowMotion ()
	{
		Game.Play (Flick);
		for (int i = 0; i < 120 && Manager.cannum == 3; i++)
			Host.Frame ();
		float hit = Time.time;
		CanRedObject[] cans = UnityEngine.Object.FindObjectsOfType<CanRedObject> ();
		Assert.True (cans.Length == 2 && Manager.cannum == 2 && Time.timeScale == 0.4f);
		Assert.True (cans[0].rigidbody.velocity.x < 0f && cans[1].rigidbody.velocity.x > 0f);
		ParticleSystem bomb = UnityEngine.Object.FindObjectsOfType<ParticleSystem> ().Single ();
		Assert.True ((bomb.transform.position - Balls[0].transform.position).magnitude < 1f);
		// Slow motion runs from the hit's timePadding of 0.8 to 1 second: 0.2 s of game time, or
		// 30 frames of 0.4/60 s.
		for (int i = 0; i < 120 && Time.timeScale < 1f; i++)
			Host.Frame ();
		Assert.InRange (Time.time - hit, 0.18f, 0.22f);
	}

	[Fact]
	public void ContactWithoutABallLeavesTheCan ()
	{
		// A body with no Ball starts at z 8 moving at 5 units a second. In one second it passes
		// through the middle can at z 10 to about z 13 and must not knock it down.
		GameObject rock = new GameObject ("rock");
		rock.transform.position = new Vector3 (0f, 0f, 8f);
		rock.AddComponent<SphereCollider> ();
		rock.AddComponent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 5f);
		Game.Play ("wait 1");
		Assert.True (Manager.cannum == 3 && Time.timeScale == 1f && rock.transform.position.z > 10f);
		Assert.Equal (3, UnityEngine.Object.FindObjectsOfType<CanRedObject> ().Length);
	}

	[Theory]
	[InlineData (0, 3)]
	[InlineData (5, 0)]
	public void NoShotWithoutBallsOrCans (int balls, int cans)
	{
		Manager.ballnum = balls;
		Manager.cannum = cans;
		// Once past one second, GameManager clears canshootball because the balls or the cans are
		// at zero.
		Game.Play ("wait 1.1");
		Game.Play (Flick);
		Assert.False (Manager.canshootball);
		Assert.Empty (Balls);
	}

	[Fact]
	public void SwipeFromTheLauncherShootsAndLaunchComesBack ()
	{
		// With FlickShoot, a drag at x 50, away from the launch at the lower middle, shoots
		// nothing; the centre flick then hides launch.
		Game.Load ("FlickShoot");
		Game.Play ("drag 50,100 50,200 50,340");
		Game.Play ("wait 0.1");
		Assert.Empty (Balls);
		Assert.Contains ("launch False", Game.Play (Flick));
		Game.Play ("wait 0.1");
		Ball ball = Balls.Single ();
		Assert.True (ball.rigidbody.velocity.z > 10f && ball.rigidbody.velocity.x == 0f);
		Assert.Equal (-5.5f, Camera.main.transform.position.z - ball.transform.position.z, 3);
		Assert.Contains ("launch True", Game.Play ("wait 2"));
	}

	[Fact]
	public void TestShotRisesAndGoesAfterTenSeconds ()
	{
		Game.Load ("FlickShootForTest");
		Game.Play (Flick);
		Game.Play ("wait 9.8");
		Assert.True (Balls.Single ().rigidbody.velocity.y > 0f);
		Game.Play ("wait 0.4");
		Assert.Empty (Balls);
	}

	[Fact]
	public void GestureReportsADragButNoClick ()
	{
		Gesture gesture = GameObject.Find ("Gesture").GetComponent<Gesture> ();
		List<string> seen = new List<string> ();
		gesture.onSwipeStartE += sw => seen.Add ("start");
		gesture.onSwipingE += sw => seen.Add ("swiping");
		gesture.onSwipeE += sw => seen.Add (string.Format ("swipe {0} {1} {2} {3} {4:0}", sw.startPoint.x, sw.startPoint.y, sw.direction.x, sw.direction.y, sw.speed));
		gesture.onSwipeEndE += sw => seen.Add ("end");
		// Frame 1 presses at 100,100, frame 2 moves, and frame 3 releases at 160,180. The
		// direction is 60,80, a length of 100 over 2/60 s, so the speed is 3000. The release frame
		// sends no swiping event, and the click after it only starts.
		Game.Play ("drag 100,100 130,120 160,180");
		Game.Play ("drag 100,100 100,100");
		Assert.Equal (new[] { "start", "swiping", "swipe 100 100 60 80 3000", "end", "start" }, seen);
	}
}
