/// <summary>
/// How the main menu was entered: set before the common scene loads.
/// </summary>
public class PanMainController
{
	public static int entry;

	/// <summary>
	/// The car model to show first.
	/// </summary>
	public static int modelid;

	/// <summary>
	/// 1 when the menu may show an interstitial ad.
	/// </summary>
	public static int canShowAd;
}
