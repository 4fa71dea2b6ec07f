/*
 * Repeatedly spawns a slime or a bat at random intervals, and sometimes recolours it yellow or red
 * through EnemyAI.
 */
using UnityEngine;

public class spawnManager : MonoBehaviour {

	public Transform SlimeSpot;
	public Transform BatSpot;

	public GameObject SlimeFab;
	public GameObject BatFab;

	void Start () {

		Invoke ("Spawn", Random.Range (1f, 2f));
	
	}


	void Spawn ()
	{

		// Random.Range(0, 10) returns 0 to 9, so 6 to 9 (40%) picks a slime and anything else a
		// bat.
		if (Random.Range (0, 10) > 5) 
		{
			GameObject go = Instantiate (SlimeFab, SlimeSpot.position, SlimeSpot.rotation);

			// Values 6 to 8 (30%) turn the enemy yellow and 9 (10%) red; the rest keep the
			// prefab's look.
			int C = Random.Range(0,10);
			if(C > 5 && C < 9)
			{
				go.GetComponent<EnemyAI> ().SetYellow();
			}
			
			if(C >= 9)
			{
				go.GetComponent<EnemyAI> ().SetRed();
			}
		}
		else 
		{
			GameObject go = Instantiate (BatFab, BatSpot.position, BatSpot.rotation);

			int C = Random.Range(0,10);
			if(C > 5 && C < 9)
			{
				go.GetComponent<EnemyAI> ().SetYellow();
			}
			
			if(C >= 9)
			{
				go.GetComponent<EnemyAI> ().SetRed();
			}
		}

		Invoke ("Spawn", Random.Range (0.2f, 2f));
	}
}
