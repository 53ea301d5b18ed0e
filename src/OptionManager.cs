/*
 * Keeps the sound settings in the save data and applies slider changes to SoundManager. OptionData
 * is the serialized record, with defaults of music index 1 and both slider values at 1. On Awake,
 * OptionManager restores the slider positions and which music pointer is shown, then listens for
 * slider changes.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class OptionData {
    public int indexBgm = 1;
    public float sfxSLiderValue = 1;
    public float bgmSliderValue = 1;
}

public class OptionManager : MonoBehaviour
{
    public ButtonBgm bgmPointer1;
    public ButtonBgm bgmPointer2;
    public Slider sfxSlider;
    public Slider bgmSlider;
    private Canvas canvas;

    // Use this for initialization
    void Awake()
    {
        canvas = GetComponent<Canvas>();
        // The values are set before the listeners are added, so restoring them does not trigger
        // the setters.
        sfxSlider.value = SaveManager.status.optionData.sfxSLiderValue;
        bgmSlider.value = SaveManager.status.optionData.bgmSliderValue;
        sfxSlider.onValueChanged.AddListener(onSfxSliderListener);
        bgmSlider.onValueChanged.AddListener(onBgmSLiderListener);
        // Index 1 hides the second pointer, and any other index hides the first.
        if (SaveManager.status.optionData.indexBgm == 1)
        {
            bgmPointer2.hide();
        }
        else
        {
            bgmPointer1.hide();
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void show()
    {
        canvas.enabled = true;
    }
    public void hide()
    {
        canvas.enabled = false;
    }
    
    /// <summary>
    /// Applies the volume and records the slider value in the save status, which Awake reads to
    /// restore the slider.
    /// </summary>
    public void setSfxVolume(float sliderValue) {
            SoundManager.instance.setSfxVolume(sliderValue);
            SaveManager.status.optionData.sfxSLiderValue = sliderValue;
    }
    public void setBgmVolume(float sliderValue) {
            SoundManager.instance.setBgmVolume(sliderValue);
            SaveManager.status.optionData.bgmSliderValue = sliderValue;
    }
    public void onSfxSliderListener(float sliderValue)
    {
        setSfxVolume(sliderValue);
    }
    public void onBgmSLiderListener(float sliderValue)
    {
        setBgmVolume(sliderValue);
    }
}
