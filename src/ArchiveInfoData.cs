public class ArchiveInfoData {
	/// <summary>
	/// Indexed by rank id: entry n is the rank the n-th exam level gives, so there is one entry
	/// per exam level after rank 0. Skill points rise with the index.
	/// </summary>
	public readonly static ArchiveInfo[] datas = {
		new ArchiveInfo(0, 25001, "Rookie", "BadgeLarge00", "BadgeFg00", 0, 10f),
		new ArchiveInfo(1, 25002, "Bronze III", "BadgeLarge01", "BadgeFg01", 10, 11f),
		new ArchiveInfo(2, 25003, "Bronze II", "BadgeLarge02", "BadgeFg02", 25, 12f),
		new ArchiveInfo(3, 25004, "Bronze I", "BadgeLarge03", "BadgeFg03", 45, 13f),
		new ArchiveInfo(4, 25005, "Silver III", "BadgeLarge04", "BadgeFg04", 70, 14f),
		new ArchiveInfo(5, 25006, "Silver II", "BadgeLarge05", "BadgeFg05", 100, 15f),
		new ArchiveInfo(6, 25007, "Silver I", "BadgeLarge06", "BadgeFg06", 140, 16f),
		new ArchiveInfo(7, 25008, "Gold III", "BadgeLarge07", "BadgeFg07", 190, 17f),
		new ArchiveInfo(8, 25009, "Gold II", "BadgeLarge08", "BadgeFg08", 250, 18f),
		new ArchiveInfo(9, 25010, "Gold I", "BadgeLarge09", "BadgeFg09", 320, 19f),
		new ArchiveInfo(10, 25011, "Platinum", "BadgeLarge10", "BadgeFg10", 400, 20f),
		new ArchiveInfo(11, 25012, "Diamond", "BadgeLarge11", "BadgeFg11", 500, 21f),
		new ArchiveInfo(12, 25013, "Legend", "BadgeLarge12", "BadgeFg12", 650, 22f)
	};
}
