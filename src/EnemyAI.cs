/*
 * Recolours its own mesh renderer's material yellow or red when called.
 */
using UnityEngine;

public class EnemyAI : MonoBehaviour {

	public void SetYellow ()
	{
		GetComponent<MeshRenderer> ().material.color = Color.yellow;
	}

	public void SetRed ()
	{
		GetComponent<MeshRenderer> ().material.color = Color.red;
	}
}
