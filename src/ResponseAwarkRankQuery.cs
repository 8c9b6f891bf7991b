/*
 * Carries a list of award rank items plus the inherited ranking fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResponseAwarkRankQuery : ResponseQueryBase
{
	public  List<EntityAwardRankItem> rankList { get; set; }
}
