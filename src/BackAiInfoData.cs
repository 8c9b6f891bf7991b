/// <summary>
/// Tuning for a car hit from behind: its speed is multiplied by mSubSpeed once per contact.
/// </summary>
public class BackAiInfoData {
	public static BackAiInfoData instance = new BackAiInfoData(0.8f);

	public float mSubSpeed;

	public BackAiInfoData(float subSpeed){
		mSubSpeed = subSpeed;
	}
}
