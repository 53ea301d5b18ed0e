/*
 * Runs one countdown button for either the auction slot (indexButton 1) or the cutting slot (any
 * other index), and keeps that slot's saved timer data in step. Awake resumes a running saved
 * countdown minus the saved elapsed totals. Update then ticks it down once per second, and
 * updateTextTimer draws hh:mm:ss and writes the fields back to the save on every call. Reaching
 * 00:00:00 stops the timer, shows "Done", slides the notification in and clears the saved running
 * flag. hideNotif later clears the text and slides the notification back out.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class ButtonTimerData
{
    public bool isTimerRunning;
    public int second;
    public int minute;
    public int hour;
}


public class ButtonTimer : MonoBehaviour {

	public Text txt_timer;
	public Text txt_notif;
	public NotifAnim notif;

	public int indexButton;

	private bool isTimerRunning;
    private bool isNotifWillShow = false;
	private float timer;
	private int second;
	private int minute;
	private int hour;

	private string secondString;
	private string minuteString;
	private string hourString;

	private Image image;

	private Button button;

    // Use this for initialization
    void Awake () {
		
		image = GetComponent<Image> ();
		button = GetComponent<Button> ();

		// Only a save marked as running is resumed; otherwise the fields stay at zero and the
		// button keeps its default look.
		if (indexButton == 1) {
			if (SaveManager.status.auctionTimerData.isTimerRunning) {
				isTimerRunning = true;
				txt_notif.text = string.Empty;

				second = SaveManager.status.auctionTimerData.second;
				minute = SaveManager.status.auctionTimerData.minute;
				hour = SaveManager.status.auctionTimerData.hour;

				// Subtracts the saved elapsed totals from the saved remaining time. For example,
				// 01:30:20 less 0h 10m 25s gives 01:19:55, as a negative field borrows from the next.
				// If more time has passed than remains, it stops at once.
				if (SaveManager.status.totalHour > hour) {
					stopNowAfterLoad ();
				} else {
					hour = hour - SaveManager.status.totalHour;

					if (SaveManager.status.totalMenit > minute && hour == 0) {
						stopNowAfterLoad ();
					} else {
						minute = minute - SaveManager.status.totalMenit;

						if (SaveManager.status.totalSecond > second && minute == 0 && hour == 0) {
							stopNowAfterLoad ();
						} else {
							second = second - SaveManager.status.totalSecond;
							if (second < 0) { second += 60; minute--; }
							if (minute < 0) { minute += 60; hour--; }

							image.color = Color.grey;
						}
					}
				}


			}
		} else {
			if (SaveManager.status.cuttingTimerData.isTimerRunning) {
				isTimerRunning = true;
				txt_notif.text = string.Empty;

				second = SaveManager.status.cuttingTimerData.second;
				minute = SaveManager.status.cuttingTimerData.minute;
				hour = SaveManager.status.cuttingTimerData.hour;

				// Same subtraction and borrowing as the auction branch above, applied to the
				// cutting data.
				if (SaveManager.status.totalHour > hour) {
					stopNowAfterLoad ();
				} else {
					hour = hour - SaveManager.status.totalHour;

					if (SaveManager.status.totalMenit > minute && hour == 0) {
						stopNowAfterLoad ();
					} else {
						minute = minute - SaveManager.status.totalMenit;

						if (SaveManager.status.totalSecond > second && minute == 0 && hour == 0) {
							stopNowAfterLoad ();
						} else {
							second = second - SaveManager.status.totalSecond;
							if (second < 0) { second += 60; minute--; }
							if (minute < 0) { minute += 60; hour--; }

							image.color = Color.grey;
						}
					}
				}


			} else if (SaveManager.status.cuttingData.isFilled) {
				// The cut ended before the quit and the gem was not taken: it shows Done again.
				stopNowAfterLoad ();
			}

		}
	}

	// Update is called once per frame
	void Update () {

		// timer adds up frame time; once it reaches one second it goes back to zero and one second
		// is taken off the countdown.
		if (isTimerRunning) {

			timer += Time.deltaTime;

			if (timer >= 1f) {

				timer = 0f;
				second--;

				if (second < 0) {
					second = 59;
					minute--;

					if (minute < 0) {
						minute = 59;
						hour--;

                        // Only reached when a tick starts at 00:00:00, such as a resume that lands
                        // exactly on zero. The fields are clamped so that updateTextTimer below
                        // sees zero and stops the timer.
                        if (hour < 0)
                        {
							second = 0;
							minute = 0;
							hour = 0;
							secondString = "00";
							minuteString = "00";
							hourString = "00";
                        }
                    }
				}

				updateTextTimer ();
			}
		}
	}

	public void showBtn()
	{
		// A running timer stays grey. An idle one turns white and shows "Done" only while a
		// finished result has not been dismissed.
		if (isTimerRunning) {
			image.color = Color.grey;
		} else {
			image.color = Color.white;
			txt_timer.text = string.Empty;

			if (isNotifWillShow) 
			{
				txt_notif.text = "Done";
			} else {
				txt_notif.text = string.Empty;
			}
		}
	}

	public void stopTimer()
	{
		image.color = Color.white;
		isTimerRunning = false;
		txt_timer.text = string.Empty;
		// Marks the result as pending so that showBtn keeps showing "Done" until hideNotif clears
		// it; the saved running flag is cleared in updateTextTimer.
		isNotifWillShow = true;
		txt_notif.text = "Done";
	}

	public void hideNotif()
	{
		isNotifWillShow = false;
		txt_notif.text = string.Empty;
		notif.moveRight ();
	}

	public void setTimer(int inMinute)
	{
		image.color = Color.grey;
		isTimerRunning = true;

		if (indexButton == 1) {
			SaveManager.status.auctionTimerData.isTimerRunning = true;
		} else {
			SaveManager.status.cuttingTimerData.isTimerRunning = true;
		}

		second = 0;

		// For example, 90 gives 01:30:00; seconds always start at 0.
		if (inMinute > 60) {
			hour = 1;
			minute = inMinute - 60;
		} else {
			hour = 0;
			minute = inMinute;
		}

		updateTextTimer ();

	}

	public void updateTextTimer()
	{
		// Each field is zero-padded to two digits, so 1h 5m 3s gives "01:05:03".
		if (second <= 9) {
			secondString = "0" + second;
		} else {
			secondString = string.Empty + second;
		}

		if (minute <= 9) {
			minuteString = "0" + minute;
		} else {
			minuteString = string.Empty + minute;
		}

		if (hour <= 9) {
			hourString = "0" + hour;
		} else {
			hourString = string.Empty + hour;
		}

		txt_timer.text = hourString + ":" + minuteString + ":" + secondString;

		// Writing back on every redraw means a save taken at any moment holds the current
		// remaining time.
		if (indexButton == 1) {
			SaveManager.status.auctionTimerData.second = second;
			SaveManager.status.auctionTimerData.minute = minute;
			SaveManager.status.auctionTimerData.hour = hour;
		} else {
			SaveManager.status.cuttingTimerData.second = second;
			SaveManager.status.cuttingTimerData.minute = minute;
			SaveManager.status.cuttingTimerData.hour = hour;
		}

		// This stop path is shared by a normal expiry and by stopNowAfterLoad.
		if (second == 0 && minute == 0 && hour == 0) {
            stopTimer();
            notif.moveLeft();

            if (indexButton == 1) {
				SaveManager.status.auctionTimerData.isTimerRunning = false;
			} else {
				SaveManager.status.cuttingTimerData.isTimerRunning = false;
			}
		}
	}

	/// <summary>
	/// Zeroing the fields and then redrawing runs the same stop path as a normal finish, so the
	/// button shows "Done" and the notification slides in.
	/// </summary>
	public void stopNowAfterLoad()
	{
		second = 0;
		minute = 0;
		hour = 0;

		updateTextTimer ();

	}

	public bool isBtnTimerRunning()
	{
		return isTimerRunning;
	}

	public bool isBtnShowNotif()
	{
		return isNotifWillShow;
	}

}
