/*
 * A physics object whose collisions drive the round: each hit plays a sound at the camera, tagged
 * contacts push it up or sideways, and the first wall hit ends the round through playerCtrl.Reset.
 */
using UnityEngine;

public class keepUp : MonoBehaviour {

	public playerCtrl PC;

	Vector3 StartPos;
	Quaternion StartRot;
	Rigidbody RB;

	public AudioClip hitWall;
	public AudioClip LoseSound;
	public Transform Cam;
	/// <summary>
	/// Set on the first wall hit so the lose sequence runs only once.
	/// </summary>
	bool Done;

	public ParticleSystem Smoke;

	void Start () {

		RB = GetComponent<Rigidbody> ();
		
	}

	public void StartBox ()
	{
		// Hands the body over to physics; playerCtrl calls this on the first input.
		RB.isKinematic = false;
	}

	void OnCollisionEnter (Collision C)
	{

		AudioSource.PlayClipAtPoint (hitWall, Cam.position);

		if(C.collider.CompareTag("Wall") && !Done)
		{

			//Lose
			 
			AudioSource.PlayClipAtPoint (LoseSound, Cam.position, 0.6f);


			GetComponent<MeshRenderer> ().material.color = Color.black;
			transform.localScale = new Vector3(80,80,80);
			Smoke.Play();
			Done = true;
			Reset ();
		}

		if(C.collider.CompareTag("Player"))
		{
			RB.AddForce(Vector3.up * 10, ForceMode.Impulse);
		}

		if(C.collider.CompareTag("Left"))
		{
			RB.AddForce(Vector3.right * 10, ForceMode.Impulse);
		}

		if(C.collider.CompareTag("Right"))
		{
			RB.AddForce(Vector3.left * 10, ForceMode.Impulse);
		}
	}

	void Reset ()
	{
		PC.Reset ();
	}

}
