/*
 * Holds queried race records alongside the inherited status and ranking fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResponseRecordQuery : ResponseQueryBase
{
    /// <summary>
    /// 查询到的 玩家指定条数的比赛记录
    /// </summary>
    public List<EntityRecord> recordList { get; set; }
}
