/*
 * Stores play time as hours, minutes and seconds and formats it as hh:mm:ss, zero-padding values
 * below 10, so 1, 5 and 30 give "01:05:30".
 */
using UnityEngine;

[System.Serializable]
public class TotalPlayingTime {

	public int second;
	public int minute;
	public int hour;

	public string whatTime()
	{
		string hourText;
		string minuteText;
		string secondText;

		if (hour < 10)
			hourText = "0" + hour;
		else
			hourText = hour + string.Empty;

		if (minute < 10)
			minuteText = "0" + minute;
		else
			minuteText = minute + string.Empty;

		if (second < 10)
			secondText = "0" + second;
		else
			secondText = second + string.Empty;

		return hourText + ":" + minuteText + ":" + secondText;
	}
}
