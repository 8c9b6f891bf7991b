/// <summary>
/// A level's race type. Race passes in the top 3, TimeTrial always passes (stars go by the time
/// limits), OutRun passes in the top 2 (RaceUI_NGUI.ShowFinishFont).
/// </summary>
public class LevelTypeConfig {
	public enum LevelType {
		Race = 0,
		TimeTrial = 1,
		OutRun = 2,
	}

	/// <summary>
	/// Indexed by LevelType.
	/// </summary>
	public readonly static LevelTypeConfig[] datas = {
		new LevelTypeConfig((int)LevelType.Race, "Race", "Finish in the top 3"),
		new LevelTypeConfig((int)LevelType.TimeTrial, "Time Trial", "Beat the time limits for stars"),
		new LevelTypeConfig((int)LevelType.OutRun, "Out Run", "Finish in the top 2")
	};

	private int mId;
	private string mModeName;
	private string mDesc;

	public LevelTypeConfig(int id, string modeName, string desc){
		mId = id;
		mModeName = modeName;
		mDesc = desc;
	}

	public int Id{
		get{ return mId; }
	}

	public string ModeName{
		get{ return mModeName; }
	}

	public string Desc{
		get{ return mDesc; }
	}
}
