using System.Collections.Generic;

/// <summary>
/// Pairs a chapter id with its list of levels; the list is stored and returned as given.
/// </summary>
public class ChapterInfo {
	private int mId;
	private List<LevelInfo> mLevelInfos;

	public ChapterInfo(int id, List<LevelInfo> levelInfos){
		mId = id;
		mLevelInfos = levelInfos;
	}

	public int Id{
		get{ return mId; }
	}

	public List<LevelInfo> LevelInfos{
		get{ return mLevelInfos; }
	}
}
