/*
 * Swaps the Button's highlighted, pressed and disabled sprites between two sets: changeSprite
 * applies the second set and changeToAwal restores the first. The normal sprite is never changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonChange : MonoBehaviour {

	public Sprite onDownSprite;
	public Sprite onUpSprite;

	public Sprite onDownSprite2;
	public Sprite onUpSprite2;

	private Button btn;
	private SpriteState state;

	// Use this for initialization
	void Awake () {
	
		btn = GetComponent<Button> ();
		state = btn.spriteState;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changeSprite()
	{
		state.highlightedSprite = onUpSprite2;
		state.pressedSprite = onDownSprite2;
		state.disabledSprite = onUpSprite2;

		// SpriteState is a struct, so the edited copy has to be assigned back before it takes
		// effect.
		btn.spriteState = state;
	}

	public void changeToAwal()
	{
		state.highlightedSprite = onUpSprite;
		state.pressedSprite = onDownSprite;
		state.disabledSprite = onUpSprite;

		btn.spriteState = state;


	}


}
