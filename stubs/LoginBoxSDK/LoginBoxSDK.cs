// Stand-in for the publisher's login box SDK: it shows no box; asking it to sign in signs in its
// stand-in user (a line in the log).
using UnityEngine;

public class LoginBoxSDK
{
    public static readonly LoginBoxSDK instance = new LoginBoxSDK();

    public void UserLogin()
    {
        Debug.Log("LoginBoxSDK> UserLogin : stand-in user");
    }
}
