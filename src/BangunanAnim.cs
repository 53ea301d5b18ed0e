/*
 * Plays a short building animation by setting the Animator's index to 1, then resetting it to 0
 * after a quarter second.
 */
using UnityEngine;
using System.Collections;

public class BangunanAnim : MonoBehaviour {

	private Animator animator;

	void Awake(){
				animator = GetComponent<Animator> ();
		}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void doAnim(){
		animator.SetInteger ("index", 1);
		StartCoroutine (waitForAnim());
	}
	
	IEnumerator waitForAnim(){
		yield return new WaitForSeconds(0.25f);
		animator.SetInteger ("index", 0);
	}
}
