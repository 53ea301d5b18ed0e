using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonPlaySfx : MonoBehaviour, IPointerClickHandler {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		SoundManager.instance.playSfx (SoundManager.BUTTONCLICKSOUND);
	}
}
