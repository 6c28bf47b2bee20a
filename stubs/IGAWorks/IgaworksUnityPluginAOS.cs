// Stand-in for IGAWorks' Android plug-in (IgaworksUnityPluginAOS: Common, LiveOps, Adbrix): it sends nothing anywhere and
// keeps each call it is sent.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace IgaworksUnityAOS
{
    /// <summary>
    /// Every call goes through Send, which puts the arguments, joined by ", ", in brackets after
    /// the call's name, adds that text to sent and writes it to the Unity log; nothing in this stub
    /// raises OnGetRewardInfo or OnDidGiveRewardItemRequestResult.
    /// </summary>
    public static class IgaworksUnityPluginAOS
    {
        /// <summary>Each call sent, as "Kind.method(arg, ...)", in order.</summary>
        public static readonly List<string> sent = new List<string>();

        public static Action<string, string, string, string, string> OnGetRewardInfo;
        public static Action<bool, string> OnDidGiveRewardItemRequestResult;

        public static void InitPlugin()
        {
            Send("InitPlugin");
        }

        static void Send(string call, params object[] args)
        {
            call += "(" + string.Join(", ", args) + ")";
            sent.Add(call);
            Debug.Log("IgaworksUnityPluginAOS> " + call);
        }

        public enum CohortVariable
        {
            COHORT_1,
            COHORT_2,
            COHORT_3
        }

        public static class Common
        {
            public static void startApplication() { Send("Common.startApplication"); }
            public static void startSession() { Send("Common.startSession"); }
            public static void endSession() { Send("Common.endSession"); }
            public static void setUserId(string userId) { Send("Common.setUserId", userId); }
        }

        public static class LiveOps
        {
            public static void initialize() { Send("LiveOps.initialize"); }
            public static void setNotificationIconStyle(string smallIcon, string largeIcon, string color) { Send("LiveOps.setNotificationIconStyle", smallIcon, largeIcon, color); }
            public static void enableService(bool enable) { Send("LiveOps.enableService", enable); }
            public static void flushTargetingData() { Send("LiveOps.flushTargetingData"); }
            public static void resume() { Send("LiveOps.resume"); }
        }

        public static class Adbrix
        {
            public enum Currency
            {
                KR_KRW
            }

            public static void firstTimeExperience(string name) { Send("Adbrix.firstTimeExperience", name); }
            public static void retention(string name) { Send("Adbrix.retention", name); }
            public static void setCustomCohort(CohortVariable cohort, string value) { Send("Adbrix.setCustomCohort", cohort, value); }

            public static void purchase(string channel, string productId, string productName, double price, int quantity, Currency currency, string category)
            {
                Send("Adbrix.purchase", channel, productId, productName, price, quantity, currency, category);
            }
        }
    }
}
