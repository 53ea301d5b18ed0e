/*
 * Makes two music-choice pointers act as a toggle. Clicking the pointer whose sprite is off turns
 * it on, stores its indexBgm in the saved options, starts its track and turns the other pointer
 * off through anotherPointer. Clicking the pointer that is already on does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonBgm : MonoBehaviour, IPointerClickHandler {

	public ButtonBgm anotherPointer;

	public Sprite spr_pointerOn;
	public Sprite spr_pointerOff;
	public int indexBgm;

	private bool isHide;
	private Image image;

	// Use this for initialization
	void Awake()
	{
		image = GetComponent<Image> ();
	}

	// Update is called once per frame
	void Update () {
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		onClick ();
	}

	public void hide()
	{
		image.sprite = spr_pointerOff;
		isHide = true;
	}

	public void show()
	{
		image.sprite = spr_pointerOn;
		isHide = false;
		SaveManager.status.optionData.indexBgm = indexBgm;

		// Index 1 plays track 1; any other value plays track 2.
		if (indexBgm == 1) {
			SoundManager.instance.playBgm (1);
		} else {
			SoundManager.instance.playBgm (2);
		}
	}

	public void onClick()
	{
		if (isHide) {
			show ();
			anotherPointer.hide ();
		}
	}
}
