/*
 * Closes the goals menu by disabling the canvas on its object.
 */
using UnityEngine;

public class GoalsManager : MonoBehaviour {

	private Canvas canvas;

	void Awake () {
		canvas = GetComponent<Canvas>();
	}

	public void hideMenu()
	{
		canvas.enabled = false;
	}
}
