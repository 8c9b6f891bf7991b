/*
 * Holds queried user entries alongside the inherited status and ranking fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResponseUserQuery : ResponseQueryBase
{
    public List<EntityUserInfo> userList { get; set; }
}
