// Stand-in for the social (Facebook) login that backup/restore needs (no login service can be had
// here): a plain local sign-in that gives back a stable user id, SIGNIN_USER_ID from the
// environment if set, else "local-" + the OS user name.
using System;
using UnityEngine;

namespace SignIn
{
    public static class SignInService
    {
        public static void LogIn(Action<string> onUserId)
        {
            string id = Environment.GetEnvironmentVariable("SIGNIN_USER_ID");
            if (string.IsNullOrEmpty(id)) id = "local-" + Environment.UserName;
            Debug.Log("[signin] logged in as " + id);
            onUserId?.Invoke(id);
        }
    }
}
