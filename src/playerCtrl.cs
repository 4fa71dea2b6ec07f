/*
 * Steers a neck and spine rigidbody pair from mouse or touch input, and scores one point per
 * second once input begins. At round end it offers retry or menu. A persisted play counter gates
 * Chartboost interstitials: one is cached on launches after the second and shown on leaving, which
 * resets the count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;

public class playerCtrl : MonoBehaviour {

	public Rigidbody Neck;
	public Rigidbody Spine;

	public float P;
	public float neckHeight;

	float dH;
	float dV;

	Vector2 normalz;

	bool Dead;
	public GameObject RetryButton;

	int Points;
	public Text ScoreText;

	bool Started;
	public keepUp BC;

	/// <summary>
	/// Persisted launch count; ads are cached and shown only once it exceeds 2.
	/// </summary>
	int Plays;

	void Start () {

		Plays = PlayerPrefs.GetInt("Plays");
		Plays ++;
		PlayerPrefs.SetInt("Plays", Plays);

		if(Plays > 2)
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
		}

		RetryButton.SetActive (false);

	}



	void Update () {

		// Cleared each frame so steering stops when input stops.
		normalz = Vector2.zero;

		if (Application.platform == RuntimePlatform.WebGLPlayer && Input.GetMouseButton (0))
		{

			if(!Started)
			{
				Started = true;
				// Score a point after one second, then every second after that.
				InvokeRepeating ("Point", 1, 1);
				BC.StartBox();
			}

			dH = Input.GetAxis ("Mouse X");
			dV = Input.GetAxis ("Mouse Y");
			normalz = new Vector2 (dH, dV);
			// Only direction matters: a delta of (3, 4) becomes (0.6, 0.8), and a zero delta stays
			// zero.
			normalz.Normalize ();


		} 
		if(Input.touchCount > 0)
		{
	
			foreach(Touch T in Input.touches)
			{

				if(!Started)
				{
					Started = true;
					InvokeRepeating ("Point", 1, 1);
					BC.StartBox();
				}

				if(T.phase == TouchPhase.Moved)
				{
					dH = T.deltaPosition.x;
					dV = T.deltaPosition.y;
					normalz = new Vector2 (dH, dV);
					normalz.Normalize ();
				}
			}
				
		}
	
	}

	void FixedUpdate ()
	{

		if (!Dead) 
		{
	
			if (Neck.position.y < neckHeight) 
			{
				Spine.AddForce (Vector3.up * P);
				Neck.AddForce (Vector3.up * P);
			}

			// A steering force of 600 along the normalized direction, applied every physics step
			// while not dead.
			Neck.AddForce (Vector3.up * normalz.y * 600);
			Neck.AddForce (Vector3.right * normalz.x * 600);
		}


	}


		

	public void Point ()
	{

		if (!Dead)
		{
			
			Points++;
			ScoreText.text = Points + "";

		}

	}

	public void Reset ()
	{
		CancelInvoke ("Point");
		RetryButton.SetActive (true);
	}

	public void Retry ()
	{

		if(Plays > 2 && Chartboost.hasInterstitial(CBLocation.Default))
		{
			PlayerPrefs.SetInt("Plays", 0);
			Chartboost.showInterstitial(CBLocation.Default);
		}

		Invoke ("FinishLoad", 0.2f);

	}

	public void MainMenu ()
	{
		if(Plays > 2 && Chartboost.hasInterstitial(CBLocation.Default))
		{
			PlayerPrefs.SetInt("Plays", 0);
			Chartboost.showInterstitial(CBLocation.Default);
		}

		Invoke ("FinishMenu", 0.2f);
	}




	void FinishMenu ()
	{

		SceneManager.LoadScene (0);

	}

	void FinishLoad ()
	{

		SceneManager.LoadScene (1);

	}
}
