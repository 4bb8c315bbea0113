/*
 * Shows the intro for ten seconds of scaled time, then activates HomeUI and hides itself.
 */
using UnityEngine;
using System.Collections;

public class IntroDelay : MonoBehaviour
{
	
	void Awake ()
	{
		StartCoroutine (Wait ());
	}
	public  GameObject HomeUI;
	
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (10f);
			HomeUI.SetActive (true);
		this.gameObject.SetActive (false);
	}
}
