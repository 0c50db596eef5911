// Stand-in for the Facebook sign-in and sharing plugin (FB, FBResult, Facebook.HttpMethod): signs in at once,
// calls back right away and logs what would be posted, the message included.
using System;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod
    {
        GET,
        POST
    }
}

public class FBResult
{
    public string Error;
    public string Text;
}

public static class FB
{
    public static bool IsLoggedIn { get; private set; }

    public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
    {
        onInitComplete();
    }

    public static void Login(string scope, Action<FBResult> callback)
    {
        IsLoggedIn = true;
        callback(new FBResult { Text = "logged in (" + scope + ")" });
    }

    public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm formData)
    {
        Debug.Log("FB " + method + " " + query + ": " + formData);
        callback(new FBResult { Text = "posted" });
    }
}
