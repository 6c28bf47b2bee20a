using UnityEngine;
using System.Collections;

#if UNITY_ANDROID
using SA.Common.Pattern;

namespace Creatures
{

    public class GoogleLoginManager : MonoBehaviour
    {
        public int Count = 0;
        static GoogleLoginManager m_Instance = null;
        public static GoogleLoginManager instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = FindObjectOfType(typeof(GoogleLoginManager)) as GoogleLoginManager;
                }

                if (m_Instance == null)
                {
                    GameObject go = new GameObject("GoogleLoginManagerOBJ");
                    m_Instance = go.AddComponent(typeof(GoogleLoginManager)) as GoogleLoginManager;
                    DontDestroyOnLoad(go);
                }
                return m_Instance;
            }
        }

        public delegate void OnLoginCallBack();

        public OnLoginCallBack _onLoginCallBackFunc;

        public bool LoginCheck { get; set; }

        public void Initialize()
        {
            LoginCheck = false;
        }

        public void Login()
        {
            if (Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
            {
                UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
                UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;

                Singleton<UM_GameServiceManager>.Instance.Connect();

            }
            else
            {
                GSingleton<AccountInfo>.instance.SetUserAccount(string.Empty, string.Empty + instance.GetGoogleID(), creatures.Request.SnsType.GOOGLE);
                AccountManager.LoginSucceed();
            }
        }

        public void Login(OnLoginCallBack _delCallBackFunc)
        {
            _onLoginCallBackFunc = _delCallBackFunc;

            if (Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
            {
                UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
                UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;

                Singleton<UM_GameServiceManager>.Instance.Connect();

            }
            else
            {
                GSingleton<AccountInfo>.instance.SetUserAccount(string.Empty, string.Empty + instance.GetGoogleID(), creatures.Request.SnsType.GOOGLE);
                AccountManager.LoginSucceed();
            }
        }

        public void Logout()
        {
            Singleton<UM_GameServiceManager>.Instance.Disconnect();
        }

        public Texture2D GetImage()
        {
            if (Singleton<UM_GameServiceManager>.Instance.Player != null)
            {
                if (Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto != null)
                    return Singleton<UM_GameServiceManager>.Instance.Player.SmallPhoto;
                else
                    Singleton<UM_GameServiceManager>.Instance.Player.LoadSmallPhoto();
            }

            return null;
        }

        public string GetNameGPGS()
        {
            if (Singleton<UM_GameServiceManager>.Instance.Player != null)
            {
                return Singleton<UM_GameServiceManager>.Instance.Player.Name;
            }

            return null;
        }

        public string GetGoogleID()
        {
            if (Singleton<UM_GameServiceManager>.Instance.Player != null)
            {
                return Singleton<UM_GameServiceManager>.Instance.Player.PlayerId;
            }

            return null;
        }

        void OnPlayerConnected()
        {
            UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
            UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;

            Count = 0;
            GSingleton<AccountInfo>.instance.SetUserAccount(string.Empty, string.Empty + instance.GetGoogleID(), creatures.Request.SnsType.GOOGLE);
            AccountManager.LoginSucceed();
        }

        public void OnPlayerDisconnected()
        {
            if (Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTED)
            {
                return;
            }
            if (Singleton<UM_GameServiceManager>.Instance.ConnectionSate == UM_ConnectionState.CONNECTING)
            {
                return;
            }

            StartCoroutine(CheckDisconnected());
        }

        public void GoogleServiceLoginFail()
        {
            NetSingleton<LoginNetHandlder_Clone>.instance.ReStartGame();
        }

        IEnumerator CheckDisconnected()
        {
            Count++;

            yield return new WaitForSeconds(5.0f);
            if (Count > 0)
            {
                UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
                UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;

                AccountManager.LoginFailed("Title_CanNotLogInGoogle", "Cont_CanNotLogInGoogleExplain", GoogleServiceLoginFail);
            }
            yield return null;
        }
    }
}
#endif
