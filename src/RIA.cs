using UnityEngine;

/// <summary>
/// The RIA channel's WIFI passport (used only when Payment.IsRIAChannel()).
/// </summary>
public class RIA
{
    public static RIA instance = new RIA();

    public void RequestWIFIPassport(object a, object b)
    {
        Debug.Log("RIA: WIFI passport requested");
    }
}
