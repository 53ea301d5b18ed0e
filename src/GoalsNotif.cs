using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The notice of a goal reached. A goal counts once: it is unlocked, counted, reported as its
/// achievement, and the notice slides down with a sound, then back up.
/// </summary>
public class GoalsNotif : MonoBehaviour {

	/// <summary>
	/// The achievement of each goal, 0 to 41, in GoogleClass order.
	/// </summary>
	private static readonly string[] achievements = {
		GoogleClass.achievement_little_torch,
		GoogleClass.achievement_nice,
		GoogleClass.achievement_keep_it_shiny,
		GoogleClass.achievement_grow_with_us,
		GoogleClass.achievement_neat,
		GoogleClass.achievement_lucky_person,
		GoogleClass.achievement_be_gentle,
		GoogleClass.achievement_masterpiece,
		GoogleClass.achievement_merchant,
		GoogleClass.achievement_thats_escalated_quickly,
		GoogleClass.achievement_sold_out,
		GoogleClass.achievement_master_of_light,
		GoogleClass.achievement_the_polisher,
		GoogleClass.achievement_freee,
		GoogleClass.achievement_super_rich,
		GoogleClass.achievement_little_famous,
		GoogleClass.achievement_the_collector,
		GoogleClass.achievement_good_cutter,
		GoogleClass.achievement_salesman,
		GoogleClass.achievement_hail_hydra,
		GoogleClass.achievement_businessman,
		GoogleClass.achievement_keep_it_up,
		GoogleClass.achievement_student,
		GoogleClass.achievement_you_have_a_good_strength,
		GoogleClass.achievement_wide_room,
		GoogleClass.achievement_the_auctioneer,
		GoogleClass.achievement_specialist,
		GoogleClass.achievement_good_buyer,
		GoogleClass.achievement_baby,
		GoogleClass.achievement_start_small,
		GoogleClass.achievement_be_humble,
		GoogleClass.achievement_damn_pro,
		GoogleClass.achievement_watch_out_your_finger,
		GoogleClass.achievement_expanding_room,
		GoogleClass.achievement_master,
		GoogleClass.achievement_the_neatest_person,
		GoogleClass.achievement_trader,
		GoogleClass.achievement_master_chopper,
		GoogleClass.achievement_ready_to_rumble,
		GoogleClass.achievement_adventure,
		GoogleClass.achievement_green_habit,
		GoogleClass.achievement_nice_stamina
	};

	public Text txt_notif;
	private Animator animator;

	void Awake () {
		animator = GetComponent<Animator>();
	}

	public void moveDown(int index)
	{
		if (SaveManager.status.goalsUnlock[index])
			return;

		SaveManager.status.goalsUnlock[index] = true;
		SaveManager.status.totalGoals++;
		Social.ReportProgress(achievements[index], 100.0, (bool success) => { });
		SoundManager.instance.playSfx(SoundManager.NOTIFSOUND);

		// Animator index 1 slides the notice down and 2 slides it back up.
		txt_notif.text = "Goal reached!";
		animator.SetInteger("index", 1);
		StartCoroutine(moveUp());
	}

	IEnumerator moveUp()
	{
		yield return new WaitForSeconds(2f);
		animator.SetInteger("index", 2);
		txt_notif.text = string.Empty;
	}
}
