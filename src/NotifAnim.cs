using UnityEngine;

public class NotifAnim : MonoBehaviour {

	private Animator animator;

	// Use this for initialization
	void Awake () {
	
		animator = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The Animator controller needs an integer parameter "index". 1 moves left and 2 moves right.
	/// </summary>
	public void moveLeft()
	{
		animator.SetInteger ("index", 1);
	}

	public void moveRight()
	{
		animator.SetInteger ("index", 2);
	}
}
