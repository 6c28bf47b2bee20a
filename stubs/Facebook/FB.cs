// Stand-in for the Facebook SDK for Unity (FB): it shows no dialog and reaches no server. It signs in the stand-in user of
// facebook.json (beside it) and answers the Graph paths the game asks for from that file: the user ("/me", with the
// fields asked for) and a page of its friends or invitable friends ("/me/<edge>", limit and offset). An app request goes
// to the friends given. A test makes the next sign-in or app request fail (willFail) or be cancelled (willCancel).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Facebook;
using UnityEngine;

public static class FB
{
    public static bool willFail;
    public static bool willCancel;

    static int _requestCount;

    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get; private set; }

    public static void Init(Action onInitComplete, Action<bool> onHideUnity)
    {
        IsInitialized = true;
        onInitComplete();
    }

    public static void ActivateApp()
    {
    }

    public static void Login(string scope, Action<FBResult> callback)
    {
        if (willFail)
        {
            callback(new FBResult(null, "Stand-in sign-in failed"));
            return;
        }
        IsLoggedIn = !willCancel;
        callback(new FBResult(IsLoggedIn ? "{\"access_token\":\"stand-in\"}" : "{\"cancelled\":true}"));
    }

    public static void Logout()
    {
        IsLoggedIn = false;
    }

    public static void API(string query, HttpMethod method, Action<FBResult> callback, Dictionary<string, string> formData = null)
    {
        if (!IsLoggedIn)
            callback(new FBResult(null, "An active access token must be used to query information about the current user."));
        else
            callback(new FBResult(Graph(query)));
    }

    /// <summary>Sent at once to every friend given: the result names them in "to".</summary>
    public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, Action<FBResult> callback)
    {
        Debug.Log("FB> AppRequest \"" + message + "\" to " + string.Join(", ", to));
        if (willFail || willCancel)
        {
            callback(willFail ? new FBResult(null, "Stand-in request failed") : new FBResult("{\"cancelled\":true}"));
            return;
        }
        callback(new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { { "request", (++_requestCount).ToString() }, { "to", to } })));
    }

    /// <summary>The stand-in user's answer to a Graph path with its query.</summary>
    internal static string Graph(string query)
    {
        string[] pathAndQuery = query.Split('?');
        Dictionary<string, string> args = pathAndQuery.Length < 2 ? new Dictionary<string, string>()
            : pathAndQuery[1].Split('&').Select(arg => arg.Split('=')).ToDictionary(arg => arg[0], arg => arg.Length > 1 ? arg[1] : string.Empty);
        JsonObject user = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Facebook", "facebook.json"))).AsObject();
        string path = pathAndQuery[0].Trim('/');
        if (path == "me")
        {
            JsonObject me = new JsonObject { { "id", user["me"]["id"].DeepClone() } };
            string fields;
            if (args.TryGetValue("fields", out fields))
                foreach (string field in fields.Split(','))
                    if (user["me"][field] != null)
                        me[field] = user["me"][field].DeepClone();
            return me.ToJsonString();
        }

        JsonArray list = user[path.Substring("me/".Length)].AsArray();
        string text;
        int limit = args.TryGetValue("limit", out text) ? int.Parse(text) : 25;
        int offset = args.TryGetValue("offset", out text) ? int.Parse(text) : 0;
        JsonObject paging = new JsonObject();
        if (offset + limit < list.Count)
            paging["next"] = "/" + path + "?limit=" + limit + "&offset=" + (offset + limit);
        return new JsonObject
        {
            { "data", new JsonArray(list.Skip(offset).Take(limit).Select(friend => friend.DeepClone()).ToArray()) },
            { "paging", paging }
        }.ToJsonString();
    }

    public static class AppEvents
    {
        /// <summary>Each purchase logged, as "amount currency {parameters}".</summary>
        public static readonly List<string> purchases = new List<string>();

        public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters)
        {
            purchases.Add(logPurchase + " " + currency + " " + JsonSerializer.Serialize(parameters));
        }
    }
}
