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
		// The key must match a sound name known to SoundManager.
		SoundManager.instance.playSfx ("BUTTONCLICKSOUND");
	}
}
