// Stand-in for the publisher's login box SDK: it shows no box; asking it to sign in signs in its
// stand-in user.
using UnityEngine;

public class LoginBoxSDK
{
    public static readonly LoginBoxSDK instance = new LoginBoxSDK();

    public bool isLogin { get; private set; }

    public void UserLogin()
    {
        isLogin = true;
        Debug.Log("LoginBoxSDK> UserLogin : stand-in user");
    }
}
