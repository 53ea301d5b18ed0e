/*
 * Configures AdColony on Awake, offers interstitial and rewarded video ads, and shows or hides a
 * reward menu that pauses the game while open. A successful rewarded view grants one diamond,
 * shows a message, closes the menu and saves at once.
 */
using UnityEngine;

public class VideoAdsManager : MonoBehaviour {

	private const string adcolonyID ="YOUR_ADCOLONY_APP_ID";
	private const string videoIntersetialID = "YOUR_ADCOLONY_INTERSTITIAL_ZONE_ID";
	private const string v4vcID = "YOUR_ADCOLONY_V4VC_ZONE_ID";
	private bool isShow = false;
	public BgCanvas bgCanvas;
	public Money money;
	public Diamond diamond;
	public WhatIgot whatIGot;
	public Canvas canvas;
	
	void Awake(){
		
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;
		AdColony.Configure("version:4.1.6,store:google", 
		                   adcolonyID,  
		                   videoIntersetialID,
		                   v4vcID );
	}

	void Update(){
		// Escape closes the menu only when it is open and does nothing otherwise.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						if (isShow) {
								hideMenu ();
						}
				}
	}
	
	public void showMenu(){
		isShow = true;
		// These two static flags tell the main game that another menu is open and that play is
		// paused; hideMenu clears both.
		MainManager.isOpenOtherMenu = true;
		canvas.enabled = true;
		bgCanvas.show ();
		MainManager.isPause = true;
	}

	public void hideMenu(){
		isShow = false;
		MainManager.isOpenOtherMenu = false;
		canvas.enabled = false;
		bgCanvas.hide ();
		MainManager.isPause = false;
	}

	public void playVideoIntersetial(){
		if (AdColony.IsVideoAvailable (videoIntersetialID)) {
			AdColony.ShowVideoAd (videoIntersetialID);
		}
	}
	
	public void playV4vc(){
		if (AdColony.IsV4VCAvailable (v4vcID)) {
			AdColony.ShowV4VC (false, v4vcID);
		}else {
				Debug.Log("no video v4vc");
		}
	}
	
	private void OnVideoFinished(bool ad_was_shown)
	{ }
	
	private void OnV4VCResult(bool success, string name, int amount)
	{
		if (success)
		{
			Debug.Log("V4VC SUCCESS: name = " + name + ", amount = " + amount);

			diamond.addDiamond(1);
			whatIGot.setText("Get 150 gold From Video");
			hideMenu();
			// Saving right away keeps the reward even if the game closes before the next 60-second
			// autosave.
			SaveManager.savePlayerData();
		}
		else
		{
			Debug.Log ("V4VC FAILED!");	
		}
	}

	public bool isVideoAvalaible(){
		return AdColony.IsVideoAvailable (videoIntersetialID);
	}
	
	public bool isV4VCAvalaible(){
		return AdColony.IsV4VCAvailable (v4vcID);
	}

}
