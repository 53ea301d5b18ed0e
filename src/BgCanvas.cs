using UnityEngine;

/// <summary>
/// Toggles between the inside-mine and outside-mine views. show and hide set the same four flags to
/// opposite values, so exactly one view is visible at a time.
/// </summary>
public class BgCanvas : MonoBehaviour {

	public MeshRenderer mesh_land;
	public Camera particelCamera;
	public Canvas uiCanvas;

	private Canvas canvas;

	// Use this for initialization
	void Awake () {
		// This object must also carry a Canvas, or show and hide will throw.
		canvas = GetComponent<Canvas>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// show bg canvas, when inside mine
	public void show()
	{
		particelCamera.enabled = true;
		canvas.enabled = true;

		uiCanvas.enabled = false;
		mesh_land.enabled = false;
	}

	// show ui canvas,  when outside mine
	public void hide()
	{
		particelCamera.enabled = false;
		canvas.enabled = false;

		uiCanvas.enabled = true;
		mesh_land.enabled = true;
	}
}
