using UnityEngine;

/// <summary>
/// The ad banner, shown once and only while the save says that ads are shown.
/// </summary>
public class IAPManager : MonoBehaviour {

	public Canvas bannerCanvas;
	private bool isBannerShowing;

	public void showBannerIfNotShowing()
	{
		if (SaveManager.status.willShowAds && !isBannerShowing)
		{
			bannerCanvas.enabled = true;
			isBannerShowing = true;
		}
	}
}
