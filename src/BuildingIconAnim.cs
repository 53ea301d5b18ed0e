using UnityEngine;

public class BuildingIconAnim : MonoBehaviour {

	private Animator animator;
	// Use this for initialization
	void Awake () {
				animator = this.GetComponent<Animator> ();
		}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Animator index 2 lowers the icon, and index 1 raises it.
	/// </summary>
	public void moveDown(){
		animator.SetInteger ("index", 2);
	}

	public void moveUp(){
		animator.SetInteger ("index", 1);
	}
}
