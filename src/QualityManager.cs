/// <summary>
/// Graphics quality: the fluency switch in the settings picks the fastest quality.
/// </summary>
public static class QualityManager
{
	public static bool IsFastest()
	{
		return GameSettings.FluencySwitch == 1;
	}
}
