// Stand-in for Ultimate Mobile's game service manager (UM_GameServiceManager, Google Play games on Android): it shows
// no sign-in screen; connecting signs in its stand-in player at once and raises OnPlayerConnected. A test makes the
// next connection fail (willFail), which disconnects and raises OnPlayerDisconnected, as a cancelled sign-in does.
using System;
using UnityEngine;

public class UM_GameServiceManager
{
    public static bool willFail;

    public static event Action OnPlayerConnected;
    public static event Action OnPlayerDisconnected;

    public UM_ConnectionState ConnectionSate { get; private set; }
    public UM_Player Player { get; private set; }

    public void Connect()
    {
        ConnectionSate = UM_ConnectionState.CONNECTING;
        if (willFail)
        {
            ConnectionSate = UM_ConnectionState.DISCONNECTED;
            if (OnPlayerDisconnected != null)
                OnPlayerDisconnected();
            return;
        }
        Player = new UM_Player("g07261534121508291743", "Stand-in Player");
        ConnectionSate = UM_ConnectionState.CONNECTED;
        if (OnPlayerConnected != null)
            OnPlayerConnected();
    }

    public void Disconnect()
    {
        Player = null;
        ConnectionSate = UM_ConnectionState.DISCONNECTED;
    }
}

public enum UM_ConnectionState
{
    CONNECTING,
    CONNECTED,
    DISCONNECTED,
}

/// <summary>The signed-in player; its photo is a blank texture once loaded.</summary>
public class UM_Player
{
    public UM_Player(string playerId, string name)
    {
        PlayerId = playerId;
        Name = name;
    }

    public string PlayerId { get; private set; }
    public string Name { get; private set; }
    public Texture2D SmallPhoto { get; private set; }

    public void LoadSmallPhoto()
    {
        SmallPhoto = new Texture2D(48, 48);
    }
}
