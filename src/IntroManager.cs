using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The guide of a new game. Each dig, throw or sale during the intro shows the next line; after the
/// last one the intro is finished and saved.
/// </summary>
public class IntroManager : MonoBehaviour {

	public static IntroManager instance;
	public Text txt_guide;

	private string[] guideText = {
		"Stand at the hill and press A to dig",
		"Throw junk into the trash can",
		"Sell your gems at the bin"
	};
	private int index;

	void Awake () {
		instance = this;
	}

	void Start () {
		index = 0;
		if (SaveManager.status.isIntroFinished)
		{
			txt_guide.enabled = false;
		}
		else
		{
			txt_guide.enabled = true;
			txt_guide.text = guideText[index];
		}
	}

	public void changeText()
	{
		index++;
		if (index < guideText.Length)
		{
			txt_guide.text = guideText[index];
		}
		else
		{
			SaveManager.status.isIntroFinished = true;
			GuideManager.setGuide(true);
			txt_guide.enabled = false;
			SaveManager.savePlayerData();
		}
	}
}
