/*
 * Shows or hides the previous and next arrow images by comparing the content's anchored position
 * with two limits, batas1 and batas2, on either axis. It can also widen the content.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollController : MonoBehaviour {

	private const float addWidth =  115.001f;

	public Image img_prev;
	public Image img_next;

	public RectTransform rect;

	public float batas1;
	public float batas2;
	// Use this for initialization
	void Awake () 
	{
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void whenScrollHorizontal()
	{
		// On the horizontal axis, x at or above batas1 hides prev, x at or below batas2 hides
		// next, and anywhere strictly between shows both.
		if (rect.anchoredPosition.x >= batas1) 
		{
			
			if (img_prev.enabled) 
			{
				img_prev.enabled = false;
			}

		} 
		else if (rect.anchoredPosition.x <= batas2) {
			
			if (img_next.enabled) {
				img_next.enabled = false;
			}

		} 
		else if (rect.anchoredPosition.x < batas1) 
		{
			
			if (rect.anchoredPosition.x > batas2) {

				if (!img_prev.enabled) {
					img_prev.enabled = true;
				}

				if (!img_next.enabled) {
					img_next.enabled = true;
				}
			}
		}
	}
		

	public void whenScrollVertical()
	{
		// The vertical axis uses the opposite sense: y at or below batas1 hides prev and y at or
		// above batas2 hides next.
		if (rect.anchoredPosition.y <= batas1) {

			if (img_prev.enabled)
			{
				img_prev.enabled = false;
			}

		} 
		else if (rect.anchoredPosition.y >= batas2)
		{
			if (img_next.enabled)
			{
				img_next.enabled = false;
			}

		}
		else if (rect.anchoredPosition.y > batas1)
		{
			if (rect.anchoredPosition.y < batas2) {

				if (!img_prev.enabled) {
					img_prev.enabled = true;
				}

				if (!img_next.enabled) {
					img_next.enabled = true;
				}
			}
		}
	}

	public void addGameObjectWidth()
	{
		// batas2 drops by the same amount the width grows, so -200 becomes -315.001.
		batas2 = batas2 - addWidth;

		rect.sizeDelta = new Vector2 (rect.rect.width + addWidth, rect.rect.height);
	}
}
