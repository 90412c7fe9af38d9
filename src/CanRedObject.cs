/*
 * Reacts to a collision from an object tagged "ball". It plays its audio, slows game time to 0.4,
 * sets the GameManager's timePadding and calls its reduceCannum, spawns the bomb effect at the
 * ball, pushes nearby rigidbodies outward, and then destroys itself. The GameManager object is
 * looked up by name once, in Start, and reused for every collision.
 */
using UnityEngine;
using System.Collections.Generic;
public class CanRedObject : MonoBehaviour {
	public ParticleSystem bombPS;
	private GameObject Gamemanager;

	private float explosionForce = 30F;
	private float explosionRadius = 10.0F;	

	// Use this for initialization
	void Start () {
		Gamemanager = GameObject.Find ("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision){
		if (collision.transform.tag == "ball") {	
			if(!audio.isPlaying)
				audio.Play();
			Time.timeScale = 0.4F;
			Gamemanager.GetComponent<GameManager> ().timePadding = 0.8F;
			Gamemanager.GetComponent<GameManager>().reduceCannum();
			Instantiate(bombPS, collision.transform.position, Quaternion.identity);
			Bang();
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Gathers each distinct rigidbody whose collider lies within explosionRadius, so a body with
	/// several colliders gets the impulse only once.
	/// </summary>
	void Bang()
	{
		Collider[] affectedObject = Physics.OverlapSphere( transform.position, explosionRadius );
		List<Rigidbody> seenRigidbodies = new List<Rigidbody>();
		
		foreach( Collider currentlyAffectedObject in affectedObject )
		{
			if( currentlyAffectedObject.attachedRigidbody != null && !seenRigidbodies.Contains( currentlyAffectedObject.attachedRigidbody ) )
			{
				seenRigidbodies.Add( currentlyAffectedObject.attachedRigidbody );
			}
		}
		
		foreach( Rigidbody currentlyAffectedRigidbody in seenRigidbodies )
		{
			currentlyAffectedRigidbody.AddExplosionForce( explosionForce, transform.position, explosionRadius, 1.0F, ForceMode.Impulse );
		}
	}
}
