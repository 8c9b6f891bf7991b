using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Response award rank.
/// </summary>
public class ResponseAwardRank : ResponseQueryBase
{
    /// <summary>
    ///  服务器当前时间 ( yyyyMMdd )
    /// </summary>
    public long? curDate { get; set; }

    /// <summary>
    ///  服务器RP排行表 ( --AwardRank )
    /// </summary>
    public List<EntityAwardRank> matchList { get; set; }
 
}
