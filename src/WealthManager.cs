/*
 * Ranks the player's total wealth into one of ten levels. WealthLevelData holds the level table.
 * WealthManager keeps the total, cached in memory and stored in PlayerPrefs, and maps it to a
 * level id and table entry. UpdateWealth rebuilds the total from coin and nitro counts priced by
 * WealthInfoData, plus unlocked cars and paints, so the level follows those counts only after it
 * runs.
 */
using UnityEngine;
//===========================================wealth level=========================================//
public class WealthLevelData
{
    public const int FORTUNE_1 = 0;
    public const int FORTUNE_2 = 1;
    public const int FORTUNE_3 = 2;
    public const int FORTUNE_4 = 3;
    public const int FORTUNE_5 = 4;
    public const int FORTUNE_6 = 5;
    public const int FORTUNE_7 = 6;
    public const int FORTUNE_8 = 7;
    public const int FORTUNE_9 = 8;
    public const int FORTUNE_10 = 9;
    
    /// <summary>
    /// Count of levels; GetCurrentWealth accepts only ids below it.
    /// </summary>
    public const int _ID_MAX = 10;


    /// <summary>
    /// GetWealthLevelByWealth scans this table from the end and takes the first entry whose
    /// wealthBegin the wealth reaches, so entries must stay in ascending wealthBegin order;
    /// GetWealthLevel(int) then indexes the table by the returned id, so each entry's id must equal
    /// its position.
    /// </summary>
    public static readonly WealthLevel[] datas = new WealthLevel[]
    {
        new WealthLevel(FORTUNE_1,		51001,		564,	0*10000,		1.0f), 
        new WealthLevel(FORTUNE_2,		51002,		565,	3*10000,		1.5f), 
        new WealthLevel(FORTUNE_3,		51003,		566,	10*10000,		2.0f), 
        new WealthLevel(FORTUNE_4,		51004,		567,	30*10000,		2.5f), 
        new WealthLevel(FORTUNE_5,		51005,		568,	50*10000,		3.0f), 
        new WealthLevel(FORTUNE_6,		51006,		569,	100*10000,		3.5f), 
        new WealthLevel(FORTUNE_7,		51007,		570,	150*10000,		4.0f), 
        new WealthLevel(FORTUNE_8,		51008,		571,	300*10000,		4.5f), 
        new WealthLevel(FORTUNE_9,		51009,		572,	500*10000,		5.0f), 
		new WealthLevel(FORTUNE_10,		51010,		573,	700*10000,		7.0f), 
    };
}

public class WealthManager
{
    private const string KEY_WEALTH = "key_total_wealth";
    /// <summary>
    /// Null until the first read loads the stored total; later reads skip PlayerPrefs.
    /// </summary>
    private static int? wealth = null;

    public static int Wealth
    {
        get 
        {
            if (wealth == null)
                wealth = PlayerPrefs.GetInt(KEY_WEALTH, 0);
            return wealth.Value; 
        }
		set 
        { 
            // The cache and the stored value are written together, so they stay equal.
            wealth = value;
            PlayerPrefs.SetInt(KEY_WEALTH, wealth.Value); 
        }
    }
    
    public static int GetWealthLevel()
    {
        return GetWealthLevelByWealth (Wealth);
    }

	public static int GetWealthLevelByWealth(int wealth)
	{
		for (int i = WealthLevelData.datas.Length - 1; i >= 0; i--)
		{
			if (wealth >= WealthLevelData.datas[i].wealthBegin)
			{
				return WealthLevelData.datas[i].id;
			}
		}
		// Reached only when wealth is below every wealthBegin, such as a negative total; level 0
		// is returned.
		return 0;
	}

    public static WealthLevel GetWealthLevel(int wealth)
    {
        return WealthLevelData.datas[GetWealthLevelByWealth(wealth)];
    }

    public static WealthLevel GetCurrentWealth()
    {
        int id = GetWealthLevel();
        // An out-of-range id falls back to the first level.
        if (id >= 0 && id < WealthLevelData._ID_MAX)
        {
            return WealthLevelData.datas[id];
        }
        return WealthLevelData.datas[0];
    }
    
    public static int GetGoodWealthByGoodID(int goodID)
    {
        // Scanning from the end means a duplicated goodID returns its last entry's wealth; an
        // unknown goodID counts as 0.
        for (int i = WealthInfoData.datas.Length - 1; i >= 0; i--)
        {
            if (WealthInfoData.datas[i].goodID == goodID)
            {
                return WealthInfoData.datas[i].wealth;
            }
        }
		return 0;
    }

    public static int GetGoodWealthByGID(int GID)
    {
        for (int i = WealthInfoData.datas.Length - 1; i >= 0; i--)
        {
            if (WealthInfoData.datas[i].GID == GID)
            {
                return WealthInfoData.datas[i].wealth;
            }
        }
        return 0;
    }

    public static void UpdateWealth()
	{
        // Each stock is priced per unit: for example, 500 coins worth 2 each add 1000.
        int totalWealth = GameSettings.CountCoin * GetGoodWealthByGoodID(TypeInfoData._ID_TYPE_COIN);
        totalWealth += GameSettings.CountN2O * GetGoodWealthByGoodID(TypeInfoData._ID_TYPE_N2O);

        totalWealth += CarInfoManager.GetUnlockCarsWealth();
        // Assigning through the setter also stores the new total.
        Wealth = totalWealth + PaintInfoManager.GetUnlockedPaintsWealth();
    }
}
