using UnityEngine;

/// <summary>
/// Response query base.
/// </summary>
public class ResponseQueryBase
{
    /// <summary>
    /// 返回码  1正常  
    /// </summary>
    public int? status { get; set; }

    /// <summary>
    /// 当前账号在排行榜中的排名
    /// </summary>
    public int? myPosition { get; set; }

    /// <summary>
    /// 排行表中总数
    /// </summary>
    public int? totalCount { get; set; }

    /// <summary>
    /// 当前页第一名的排名
    /// </summary>
    public int? pageOffset { get; set; }

}
