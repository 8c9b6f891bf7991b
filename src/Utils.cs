using System;

public static class Utils {
	/// <summary>
	/// Race time as "mm:ss.ff", e.g. 83.456 gives "01:23.45".
	/// </summary>
	public static string ConvertTime2String(float seconds){
		int hundredths = (int)(seconds * 100);
		return string.Format("{0:00}:{1:00}.{2:00}", hundredths / 6000, hundredths / 100 % 60, hundredths % 100);
	}

	/// <summary>
	/// At least two digits, e.g. 5 gives "05".
	/// </summary>
	public static string FormatDoubleDigit(int value){
		return value.ToString("00");
	}

	public static bool IsTimeArrived(DateTime time){
		return DateTime.Now >= time;
	}
}
