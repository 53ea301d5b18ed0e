using UnityEngine;

[System.Serializable]
public class TotalPlayingTime {

	public int second;
	public int minute;
	public int hour;

	/// <summary>
	/// Formats as hh:mm:ss with at least two digits each; hours above 99 print in full. For
	/// example, 5 h 7 m 42 s gives "05:07:42" and 120 hours gives "120:00:00".
	/// </summary>
	public string whatTime()
	{
		string second1 = string.Empty;
		string second2 = string.Empty;
		string second3 = string.Empty;
		string second4 = string.Empty;

		if (hour < 10)
			second1 = "0" + hour;
		else
			second1 = hour + string.Empty;

		if (minute < 10)
			second2 = "0" + minute;
		else
			second2 = minute + string.Empty;

		if (second < 10)
			second3 = "0" + second;
		else
			second3 = second + string.Empty;

		second4 = second1 + ":" + second2 + ":" + second3;

		return second4;
	}
}
