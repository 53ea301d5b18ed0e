/*
 * Plays the game's background music and sound effects through one AudioSource per sound, reachable
 * from other scripts through the static instance. On Awake it reads the saved option data, so
 * SaveManager.status must already be set, then applies the two volume sliders and starts the saved
 * track. Effects are picked by the string constants, and each volume is the slider value times
 * that sound's maximum.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public const string BUTTONCLICKSOUND = "BUTTONCLICKSOUND";
	public const string MININGSOUND = "MININGSOUND";
	public const string WALKINGSOUND = "WALKINGSOUND";
	public const string GETGEMSSOUND = "GETGEMSSOUND";
	public const string NOTIFSOUND = "NOTIFSOUND";
	public const string LEVELUPSOUND = "LEVELUPSOUND";
	public const string GETSTAR = "GETSTAR";
	public const string POLISH = "POLISH";
	public const string NOTENOUGHMONEY = "NOTENOUGHMONEY";
	public const string GEMSDROP = "GEMSDROP";

	public const float BGM_MAKS_VOLUME = 0.3f;
	public const float SFX_CLICK_BUTTON_MAKS_VOLUME = 0.8f;
	public const float SFX_GET_ITEM_MAKS_VOLUME = 0.8f;
	public const float SFX_LEVEL_UP_MAKS_VOLUME = 0.8f;
	public const float SFX_MINING_MAKS_VOLUME = 0.6f;
	public const float SFX_WALKING_MAKS_VOLUME = 0.5f;
	public const float SFX_NOTIF_MAKS_VOLUME = 0.6f;
	public const float SFX_GETSTAR_MAKS_VOLUME = 1.0f;
	public const float SFX_POLISH_MAKS_VOLUME = 1.0f;
	public const float SFX_NOTENOUGHMONEY_MAKS_VOLUME = 1.0f;
	public const float SFX_GEMSDROP = 1.0f;

	public static SoundManager instance;

	public AudioSource as_bgm1;
	public AudioSource as_bgm2;
	public AudioSource as_buttonClick;
	public AudioSource as_mining;
	public AudioSource as_walking;
	public AudioSource as_getGem;
	public AudioSource as_notif;
	public AudioSource as_levelUp;
	public AudioSource as_getStar;
	public AudioSource as_polish;
	public AudioSource as_notEnoughMoney;
	public AudioSource as_gemsdrop;

	void Awake(){
		// Keeps this object alive across scene loads, and the static instance points at it.
		DontDestroyOnLoad (this);
		instance = this;
		this.setBgmVolume (SaveManager.status.optionData.bgmSliderValue);
		this.setSfxVolume (SaveManager.status.optionData.sfxSLiderValue);
		if (SaveManager.status.optionData.indexBgm == 1) {
						this.playBgm (1);
				} else {
			this.playBgm (2);
				}
	}

	/// <summary>
	/// Only two tracks exist: 1 picks the first and any other value picks the second, stopping the
	/// other so they do not overlap.
	/// </summary>
	public void playBgm(int indexBgm){
		if (indexBgm == 1) {
						as_bgm1.Play ();
						as_bgm2.Stop ();
				} else {
			as_bgm2.Play();
			as_bgm1.Stop();
				}
	}

	/// <summary>
	/// Unknown names fall to the default case and play nothing.
	/// </summary>
	public void playSfx(string whatSfx){
		switch (whatSfx) {
		case BUTTONCLICKSOUND : 
			as_buttonClick.Play();
			break;
		case MININGSOUND:
			as_mining.Play();
			break;
		case WALKINGSOUND:
			as_walking.Play();
			break;
		case GETGEMSSOUND : 
			as_getGem.Play();
			break;
		case NOTIFSOUND:
			as_notif.Play();
			break;
		case LEVELUPSOUND:
			as_levelUp.Play();
			break;
		case GETSTAR:
			as_getStar.Play();
			break;
		case POLISH:
			as_polish.Play();
			break;
		case NOTENOUGHMONEY:
			as_notEnoughMoney.Play();
			break;
		case GEMSDROP:
			as_gemsdrop.Play();
			break;
		default :
			break;
		}
	}

	/// <summary>
	/// Only the walking sound can be stopped here; every other name is ignored.
	/// </summary>
	public void stopSfx(string whatSfx){
		switch (whatSfx) {
		case WALKINGSOUND:
			as_walking.Stop();
			break;
		default:
			break;
		}
	}

	public void setBgmVolume(float sliderValue){
		// With the slider at 0.5, both music sources play at 0.15.
		as_bgm1.volume = sliderValue * BGM_MAKS_VOLUME;
		as_bgm2.volume = as_bgm1.volume;
	}

	public void setSfxVolume(float sliderValue){
		// Slider 1 gives each effect its full maximum, for example 0.8 for the click; slider 0
		// mutes every effect.
		as_buttonClick.volume = sliderValue * SFX_CLICK_BUTTON_MAKS_VOLUME;
		as_mining.volume = sliderValue * SFX_MINING_MAKS_VOLUME;
		as_walking.volume = sliderValue * SFX_WALKING_MAKS_VOLUME;
		as_getGem.volume = sliderValue * SFX_GET_ITEM_MAKS_VOLUME;
		as_notif.volume = sliderValue * SFX_NOTIF_MAKS_VOLUME;
		as_levelUp.volume = sliderValue * SFX_LEVEL_UP_MAKS_VOLUME;
		as_getStar.volume = sliderValue * SFX_GETSTAR_MAKS_VOLUME;
		as_polish.volume = sliderValue * SFX_POLISH_MAKS_VOLUME;
		as_notEnoughMoney.volume = sliderValue * SFX_NOTENOUGHMONEY_MAKS_VOLUME;
		as_gemsdrop.volume = sliderValue * SFX_GEMSDROP;
	}
}
