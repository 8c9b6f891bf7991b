using System.Collections.Generic;
using UnityEngine;

public static class LevelInfoManager {
	/// <summary>
	/// The level the level list last showed; GameSettings.LoadData turns it into the list page.
	/// </summary>
	public static int curLevelId = 0;

	private static int selectedLevelId = 0;

	private static ChapterInfo examChapter = new ChapterInfo(LevelInfoData.CHAPTER_EXAM, ExamLevels());

	private static List<LevelInfo> ExamLevels(){
		List<LevelInfo> levels = new List<LevelInfo>();
		foreach (LevelInfo info in LevelInfoData.datas)
		{
			if (info.ChapterId >= LevelInfoData.CHAPTER_EXAM)
			{
				levels.Add(info);
			}
		}
		return levels;
	}

	/// <summary>
	/// The first level and the first exam level are always open; the others stay locked (the
	/// GameSettings default) until their lock key is set to -1.
	/// </summary>
	public static void Init(){
		PlayerPrefs.SetInt(Constant.GetKeyLevelLocked(0), -1);
		PlayerPrefs.SetInt(Constant.GetKeyLevelLocked(LevelInfoData.LEVEL_EXAM_FIRST), -1);
	}

	public static LevelInfo GetSelectedLevelInfo(){
		return LevelInfoData.datas[selectedLevelId];
	}

	public static void SetSelectedLevelInfo(int levelId){
		selectedLevelId = levelId;
	}

	public static LevelInfo GetLevelInfoByLevelId(int levelId){
		return LevelInfoData.datas[levelId];
	}

	public static ChapterInfo GetExamChapter(){
		return examChapter;
	}

	/// <summary>
	/// Chapters have no lock of their own: a level's own lock decides.
	/// </summary>
	public static bool IsLevelLocked(int chapterId, int levelId){
		return IsLocked(levelId);
	}

	public static bool IsLocked(int levelId){
		return GameSettings.GetLevelLocked(GetLevelInfoByLevelId(levelId), null, false);
	}
}
