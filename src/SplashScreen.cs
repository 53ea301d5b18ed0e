/*
 * Waits six seconds after Awake, then loads the scene named "Title 1".
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

	void Awake () {
		StartCoroutine(waitForAnim());
	}

	void Update () {
	}

	IEnumerator waitForAnim()
	{
		yield return new WaitForSeconds(6f);

		Application.LoadLevel("Title 1");
	}

}
