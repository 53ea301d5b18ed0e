/*
 * Handles the title screen buttons: swapping between the title and credit canvases, loading the
 * LoadingScreen scene, and opening external pages in the browser.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour {

	public Canvas uiCanvas;
	public Canvas creditCanvas;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Exactly one of the two canvases is enabled after either call.
	/// </summary>
	public void showCredit(){
		uiCanvas.enabled = false;
		creditCanvas.enabled = true;
	}

	public void showTitle(){
		uiCanvas.enabled = true;
		creditCanvas.enabled = false;
	}

	public void toGame(){
		Application.LoadLevel("LoadingScreen");
	}

	public void toFacebook(){
		Application.OpenURL("https://www.facebook.com/ExampleGamePage");
	}
	public void toTwitter(){
		Application.OpenURL("https://twitter.com/ExampleStudio");
	}
	public void toMiverio(){
		Application.OpenURL("http://studio-blog.example/");
	}
}
