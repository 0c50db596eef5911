// Stand-in for the Twitter sign-in and sharing plugin (TwitterAndroid, TwitterManager): signs in at once
// (the caller goes on to post itself, so no login event is raised) and logs what would be posted, the
// message included.
using System;
using UnityEngine;

public static class TwitterManager
{
    public static event Action<string> loginSucceededEvent;
}

public static class TwitterAndroid
{
    static bool loggedIn;

    public static void init(string consumerKey, string consumerSecret)
    {
    }

    public static bool isLoggedIn()
    {
        return loggedIn;
    }

    public static void showLoginDialog()
    {
        loggedIn = true;
    }

    public static void postStatusUpdate(string status, byte[] image)
    {
        Debug.Log("Twitter post: " + status + " (image " + image.Length + " bytes)");
    }
}
