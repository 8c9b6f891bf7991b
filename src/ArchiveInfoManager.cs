using System.Collections.Generic;

public static class ArchiveInfoManager {
	/// <summary>
	/// Nothing to load: the rank follows from the exam levels passed, read on each call.
	/// </summary>
	public static void Init(){
	}

	/// <summary>
	/// The player's rank: n when the n-th exam level is the furthest one passed, else rank 0.
	/// </summary>
	public static ArchiveInfo GetCurrentArchivement(){
		List<LevelInfo> exams = LevelInfoManager.GetExamChapter().LevelInfos;
		int rank = 0;
		for (int i = 0; i < exams.Count; i++)
		{
			if (GameSettings.GetLevelFirstPass(exams[i].Id) == 1)
			{
				rank = i + 1;
			}
		}
		return ArchiveInfoData.datas[rank];
	}

	/// <summary>
	/// The highest rank whose SkillPoint the given points reach.
	/// </summary>
	public static ArchiveInfo GetArchivementBySkillPoint(int skillPoint){
		for (int i = ArchiveInfoData.datas.Length - 1; i > 0; i--)
		{
			if (skillPoint >= ArchiveInfoData.datas[i].SkillPoint)
			{
				return ArchiveInfoData.datas[i];
			}
		}
		return ArchiveInfoData.datas[0];
	}
}
