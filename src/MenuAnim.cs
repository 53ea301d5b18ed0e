using UnityEngine;

/// <summary>
/// A menu's opening animation, played through its Animator as BangunanAnim plays a building's.
/// </summary>
public class MenuAnim : BangunanAnim {

	public void playAnim()
	{
		doAnim();
	}
}
