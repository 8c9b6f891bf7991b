/*
 * Holds award rank results together with a record path.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResponseAwardRankRecode : ResponseQueryBase
{
	public string recordPath { get; set; }

	public  List<EntityAwardRankResult> awardList { get; set; }
}
