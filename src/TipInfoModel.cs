/// <summary>
/// Hints shown on the loading screen.
/// </summary>
public static class TipInfoModel {
	private static readonly string[] tips = {
		"Drift through a whole bend to fill your nitro.",
		"Pick up the nitro cans on the road.",
		"Upgrade your car in the garage to raise its top speed.",
		"Pass the exams to climb the ranks.",
		"Sign in every day for a reward."
	};

	/// <summary>
	/// A single generator is shared by every call and created when the type is first used.
	/// </summary>
	private static readonly System.Random random = new System.Random();

	public static string GetRandomTip(){
		// Next(n) returns 0 to n - 1, so any pick is a valid index into the five tips.
		return tips[random.Next(tips.Length)];
	}
}
