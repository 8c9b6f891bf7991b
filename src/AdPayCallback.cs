using System;
using UnityEngine;

/// <summary>
/// Receives the platform's answer to a purchase or restore: the callbacks set last get it, once.
/// </summary>
public class AdPayCallback
{
    public static AdPayCallback Instance = new AdPayCallback();

    private Action<string> onSuccess;
    private Action onFail;

    public void SetCallback(Action<string> onSuccess, Action onFail)
    {
        this.onSuccess = onSuccess;
        this.onFail = onFail;
    }

    /// <summary>
    /// The order was paid; msg names what was bought.
    /// </summary>
    public void OnPaySuccess(string msg)
    {
        Action<string> callback = onSuccess;
        SetCallback(null, null);
        if (callback != null)
        {
            callback(msg);
        }
    }

    /// <summary>
    /// The order was not paid (failed or cancelled).
    /// </summary>
    public void OnPayFail(string msg)
    {
        Debug.Log("pay failed: " + msg);
        Action callback = onFail;
        SetCallback(null, null);
        if (callback != null)
        {
            callback();
        }
    }
}
