/*
 * Holds client-wide settings as static fields and uses two selectors, _connectTarget and
 * serviceNation, to pick the login server endpoint and the server-list URL.
 * InitializeLoginServerInfo fills _loginServerInfo from a nested switch on those two values. An
 * override staged earlier by DoResetLoginServerInfo then replaces whatever the switch chose. The
 * read-only properties _loginServerIP, _loginServerPort and _protocolVersion expose the result.
 * Callers must set _connectTarget and serviceNation first, stage any override, and call
 * InitializeLoginServerInfo before reading the endpoint. InitializeLoginServerListInfo resolves
 * _loginServerInfoListGetUrl from the same selectors, and the currency-code and market-platform
 * setters log their changes.
 */
using System.Collections.Generic;

namespace Creatures {
public class CreaturesConfig {       


    public CreaturesConfig() {
    }


    public static Language _language = Language.None;

    public static string _languageCode = string.Empty;

    public static string _countryCode = string.Empty;

    /// <summary>
    /// Backing field for serviceNation. It defaults to KOR, so InitializeLoginServerInfo picks the
    /// KOR entries when no nation has been assigned.
    /// </summary>
    private static ServiceNations _serviceNationCode = ServiceNations.KOR;

    // 타겟 App 버전 
    public static string _targetAppVersion = string.Empty;
    // 강제 업데이트 여부
    public static bool _isForceUpdate = false;
    // 리로드 된 앱 버전 여부
    public static bool _isLoadAppVersionName = false;
    public static string _appVersion = "1.0.0";

    //서버정보
    public static ConnectTarget _connectTarget = ConnectTarget.None;

    /// <summary>
    /// Active login endpoint. Only InitializeLoginServerInfo writes it, and _loginServerIP,
    /// _loginServerPort and _protocolVersion read it, so reads reflect the latest call to that
    /// method.
    /// </summary>
    private static LoginServerInfo _loginServerInfo;
    /// <summary>
    /// Override staged by DoResetLoginServerInfo. It is copied into _loginServerInfo only at the
    /// end of InitializeLoginServerInfo, and only while _isResetLoginServerInfo is true.
    /// </summary>
    private static LoginServerInfo resetServerInfo;

    //serversave list
    public static string _loginServerInfoListGetUrl = string.Empty;
    public static string _loginServerInfoListSignKey = "<LOGIN_SERVER_LIST_SIGN_KEY>";

    // 购买需要用到的
    public static string _marketURL = string.Empty;
    /// <summary>
    /// Backing field for marketCurrencyCode. It stays USD until the setter receives a code that
    /// differs from it ignoring case.
    /// </summary>
    private static string _marketCurrencyCode = "USD";

    // noti
    public static List<string> _noticeUrlList = new List<string>();
    public static List<bool> _noticeActiveList = new List<bool>();

    // 异包
    public static bool _isUsingOBB = false;

    // 앱 리뷰 가능 설정 파일의 실행을 강제할지에 대한 설정
    public static bool _isEnableAppReview = true;  

    // 판매 플랫폼
    private static MarketPlatform _marketPlatform = MarketPlatform.None;//현재 market platform

    /// <summary>
    /// DoResetLoginServerInfo sets this and nothing in this class clears it. Once an override is
    /// staged, every later InitializeLoginServerInfo call ends with the override values.
    /// </summary>
    private static bool _isResetLoginServerInfo = false;//로그인 정보 초기화 상태


    /// <summary>
    /// Changing the nation does not move the endpoint by itself. InitializeLoginServerInfo and
    /// InitializeLoginServerListInfo must run again to pick up the new value.
    /// </summary>
    public static ServiceNations serviceNation {
        get { return _serviceNationCode; }
        set { _serviceNationCode = value; }
    }
    /// <summary>
    /// These three read-only views return the fields of _loginServerInfo exactly as the latest
    /// InitializeLoginServerInfo call left them.
    /// </summary>
    public static string _loginServerIP{
        get{ return _loginServerInfo._ip; }
    }
    public static int _loginServerPort {
        get { return _loginServerInfo._port; }
    }
    public static string _protocolVersion {
        get { return _loginServerInfo._protocolVersion; }
    }
    public static string marketCurrencyCode {
        get { return _marketCurrencyCode; }
        set {
            // The comparison ignores case, so setting "usd" while "USD" is stored keeps "USD" and
            // logs nothing. Only a different code is stored and logged.
            if ( !_marketCurrencyCode.Equals(value, System.StringComparison.OrdinalIgnoreCase) ) {
                _marketCurrencyCode = value;
                Util.LOG.DebugUI(" CreatureConfig.cs> Change Market Currency Code : " + value);
            }
        }
    }


    /// <summary>
    /// Stages an endpoint override without touching the active endpoint. It takes effect on the
    /// next InitializeLoginServerInfo call, where it replaces the switch result for any target and
    /// nation.
    /// </summary>
    public static void DoResetLoginServerInfo(string ip, int port, string protocolVer) {
        _isResetLoginServerInfo = true;

        resetServerInfo._ip              = ip;
        resetServerInfo._port            = port;
        resetServerInfo._protocolVersion = protocolVer;
    }

    /// <summary>
    /// Resolves the endpoint in two stages. First the switch on _connectTarget and then
    /// serviceNation writes ip, port and protocol version; then a staged override, if any, replaces
    /// all three. A combination with no matching case leaves the earlier field values in place. For
    /// example, qc with TWN writes nothing here, and neither does any nation while _connectTarget
    /// is still None.
    /// </summary>
    public static void InitializeLoginServerInfo() {
        switch ( _connectTarget ) {
            case ConnectTarget.live:
                // Live sets a shared port before the nation switch, and nations that set no port
                // of their own keep it. Global overwrites it, so live plus Global ends at port
                // 20571 with protocol 1.17.0. A nation with no live case, such as FENRADOR, gets
                // only this port and keeps its previous ip and protocol.
                _loginServerInfo._port = 10571;
                switch ( serviceNation ) {
                    case ServiceNations.KOR:
                        _loginServerInfo._ip = "live-farm.operator-a.example";
                        _loginServerInfo._protocolVersion = "1.19.0";
                        break;
                    case ServiceNations.Global:
                        _loginServerInfo._ip = "login.operator-b.example";
                        _loginServerInfo._port = 20571;
                        _loginServerInfo._protocolVersion = "1.17.0";
                        break;
                    case ServiceNations.PG:
                        _loginServerInfo._ip = "s2001.operator-c.example";
                        _loginServerInfo._port = 10571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.MJ:
                        _loginServerInfo._ip = "dzs2.operator-d.example";
                        _loginServerInfo._protocolVersion = "1.19.0";
                        break;
                    case ServiceNations.TWN:
                        _loginServerInfo._ip = "farm1.operator-e.example";
                        _loginServerInfo._protocolVersion = "0.3.1";
                        break;
                    case ServiceNations.VNM:
                        _loginServerInfo._ip = "login.operator-f.example";
                        _loginServerInfo._protocolVersion = "1.6.0";
                        break;
                    case ServiceNations.SEA:
                        _loginServerInfo._ip = "login-sea.operator-f.example";
                        _loginServerInfo._protocolVersion = "1.6.0";
                        break;
                    case ServiceNations.AUDIT:
                        _loginServerInfo._ip = "203.0.113.10";
                        _loginServerInfo._protocolVersion = "1.5.0";
                        break;
                    case ServiceNations.GODLIKE:
                        _loginServerInfo._ip = "login1.operator-g.example";
                        _loginServerInfo._port = 10571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                }
                break;
            case ConnectTarget.qc:
                // Unlike live, every qc case sets its own port, and this switch has no default
                // branch.
                switch ( serviceNation ) {
                    case ServiceNations.KOR:
                        _loginServerInfo._ip = "qc-farm.operator-a.example";
                        _loginServerInfo._port = 30571;
                        _loginServerInfo._protocolVersion = "1.19.0";
                        break;
                    case ServiceNations.Global:
                        _loginServerInfo._ip = "qc-farm.operator-b.example";
                        _loginServerInfo._port = 21571;
                        _loginServerInfo._protocolVersion = "1.17.0";
                        break;
                    case ServiceNations.PG:
                        _loginServerInfo._ip = "s1999.operator-c.example";
                        _loginServerInfo._port = 12571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.MJ:
                        _loginServerInfo._ip = "dzs1.operator-d.example";
                        _loginServerInfo._port = 12571;
                        _loginServerInfo._protocolVersion = "1.19.0";
                        break;
                    case ServiceNations.VNM:
                        _loginServerInfo._ip = "logintest.operator-f.example";
                        _loginServerInfo._port = 10571;
                        _loginServerInfo._protocolVersion = "1.6.0";
                        break;
                    case ServiceNations.SEA:
                        _loginServerInfo._ip = "logintest.operator-f.example";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.6.0";
                        break;
                    case ServiceNations.AUDIT:
                        _loginServerInfo._ip = "203.0.113.10";
                        _loginServerInfo._port = 10571;
                        _loginServerInfo._protocolVersion = "1.5.0";
                        break;
                    case ServiceNations.GODLIKE:
                        _loginServerInfo._ip = "test1.operator-g.example";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.FENRADOR:
                        _loginServerInfo._ip = "203.0.113.11";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.VELVORO:
                        _loginServerInfo._ip = "203.0.113.12";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                }
                break;
            case ConnectTarget.develop:
                switch ( serviceNation ) {
                    case ServiceNations.KOR:
                        _loginServerInfo._ip = "203.0.113.13";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.19.0";
                        break;
                    case ServiceNations.GODLIKE:
                        _loginServerInfo._ip = "172.27.30.100";
                        _loginServerInfo._port = 14571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.AUDIT:
                        _loginServerInfo._ip = "203.0.113.10";
                        _loginServerInfo._port = 10571;
                        _loginServerInfo._protocolVersion = "1.5.0";
                        break;
                    case ServiceNations.TWN:
                        _loginServerInfo._ip = "203.0.113.14";
                        _loginServerInfo._port = 13571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.PG:
                        _loginServerInfo._ip = "203.0.113.15";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.MJ:
                        _loginServerInfo._ip = "dzs1.operator-d.example";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.19.0";
                        break;
                    case ServiceNations.MJ_RENBEZA:
                        _loginServerInfo._ip = "203.0.113.16";
                        _loginServerInfo._port = 13571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.MARKETING:
                        _loginServerInfo._ip = "203.0.113.13";
                        _loginServerInfo._port = 11581;
                        _loginServerInfo._protocolVersion = "1.19.0";
                        break;
                    case ServiceNations.FENRADOR:
                        _loginServerInfo._ip = "203.0.113.11";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                    case ServiceNations.VELVORO:
                        _loginServerInfo._ip = "203.0.113.12";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;


                    // Only the develop switch has a default branch, so under develop every nation
                    // resolves to some endpoint.
                    default:
                        _loginServerInfo._ip = "203.0.113.14";
                        _loginServerInfo._port = 11571;
                        _loginServerInfo._protocolVersion = "1.18.0";
                        break;
                }
                break;
        }

        // This step has to run after the switch, because placed before it the per-target values
        // would overwrite the override. For example, after DoResetLoginServerInfo with port 5000,
        // every target and nation ends with port 5000.
        if ( _isResetLoginServerInfo ) {
            _loginServerInfo._ip                = resetServerInfo._ip;
            _loginServerInfo._port              = resetServerInfo._port;
            _loginServerInfo._protocolVersion   = resetServerInfo._protocolVersion;
        }
    }

    /// <summary>
    /// Chooses the server-list URL from the same two selectors. Only KOR and GODLIKE have entries
    /// under each target. Any other nation, or a None target, leaves _loginServerInfoListGetUrl
    /// unchanged, which is the empty string unless something set it earlier. No staged override
    /// applies here.
    /// </summary>
    public static void InitializeLoginServerListInfo() {
        switch ( _connectTarget ) {
            case ConnectTarget.live:
                switch ( serviceNation ) {
                    case ServiceNations.KOR:
                        _loginServerInfoListGetUrl = "http://live-web.operator-a.example/login_info/login_info.php";
                        break;
                    case ServiceNations.GODLIKE:
                        _loginServerInfoListGetUrl = "http://logdb1.operator-g.example/login_info/login_info.php";
                        break;
                }
                break;
            case ConnectTarget.qc:
                switch ( serviceNation ) {
                    case ServiceNations.KOR:
                        _loginServerInfoListGetUrl = "http://qc-farm.operator-a.example:30577/login_info/login_info.php";
                        break;
                    case ServiceNations.GODLIKE:
                        _loginServerInfoListGetUrl = "http://test1.operator-g.example/login_info/login_info.php";
                        break;
                }
                break;
            case ConnectTarget.develop:
                switch ( serviceNation ) {
                    case ServiceNations.KOR:
                        _loginServerInfoListGetUrl = "http://203.0.113.13:2380/login_info/login_info.php";
                        break;
                    case ServiceNations.GODLIKE:
                        _loginServerInfoListGetUrl = "http://172.27.30.100/login_info/login_info.php";
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Every assignment is logged, even when the value does not change, unlike marketCurrencyCode.
    /// </summary>
    public static MarketPlatform MarketPlatform {
        get { return _marketPlatform; }
        set {
            _marketPlatform = value;
            Util.LOG.DebugUI(" CreaturesConfig.cs> Market Platform Set : " + value.ToString());
        }
    }
}
}
