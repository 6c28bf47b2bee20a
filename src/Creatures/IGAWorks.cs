/*
 * Wraps the IGAWorks Android plugin for analytics, purchase tracking and LiveOps push, and adds a
 * MonoBehaviour that keeps the plugin session in step with app pause and quit. Every entry point
 * returns at once inside the Unity Editor, so native calls only run on a device.
 * InitIGAWorksPlugin must run first: it spawns a persistent prefab, starts the plugin and opens
 * the first session. AdBrix_SetUserId then sets up LiveOps and raises the shared
 * _isInitializeLiveOps flag, which IGAWorksBehaviour reads so that LiveOps is resumed only after
 * it was initialized.
 */
using UnityEngine;
using System;
using IgaworksUnityAOS;
using Util;
using creatures;

namespace Creatures
{
	public static class IGAWorks {
		/// <summary>
		/// Set only by AdBrix_SetUserId; IGAWorksBehaviour checks it on resume before calling
		/// LiveOps.resume.
		/// </summary>
		static public bool _isInitializeLiveOps = false;
		
		static public void InitIGAWorksPlugin() {
			
			if( Application.isEditor )
				return;
			
			GameObject obj = ResourceLoader.CreatePrefab("ServiceModule/IGAWorksBehaviour");
			// Keeps the spawned prefab alive across scene changes.
			GameObject.DontDestroyOnLoad(obj);
			IgaworksUnityPluginAOS.InitPlugin();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startApplication();
			
			IgaworksUnityPluginAOS.OnGetRewardInfo = mOnGetRewardInfo;
			IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = mOnDidGiveRewardItemRequestResult;
			
			IgaworksUnityPluginAOS.Common.startSession();
			
		}
		
		static public void AdBrix_SetUserId(string userId) {
			
			if( Application.isEditor )
				return;
			
			IgaworksUnityPluginAOS.Common.setUserId(userId);
			IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.initialize();
			IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.setNotificationIconStyle("AppIcon_180_KOR_Google", string.Empty, string.Empty);
			_isInitializeLiveOps = true;
			// Push delivery follows the stored game option, so a user who turned push off gets
			// LiveOps initialized but not enabled.
			IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.enableService( GSingleton<StorageGameOption>.instance.isPushOn );
			IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.flushTargetingData();

		}
		
		static public void AdBrix_FTUE(string contentsName) {
			
			if( Application.isEditor )
				return;
			
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(contentsName);
			
		}
		
		static public void AdBrix_Purchasing(int shopTableId)
		{
			if (Application.isEditor)
				return;
			
			// Non-KOR builds, and KOR builds on a platform not listed below, report the channel as
			// "order".
			string channel = "order";
			if( CreaturesConfig.serviceNation == ServiceNations.KOR ) {
				switch( CreaturesConfig.MarketPlatform ) {
				case MarketPlatform.GOOGLE: channel = "GOOGLE";    break;
				case MarketPlatform.ONE:    channel = "ONESTORE";  break;
				case MarketPlatform.IOS:    channel = "iOS";       break;
				}			
			}
			string orderedProductId = string.Empty;
			string orderedProductName = TableShop.GetProductName (shopTableId);
			int storeTableId = TableShop.GetStoreTableId (shopTableId);
			double productPrice = 0.0f;
			
			string tierStr = TableStoreInfo.GetPriceTier(storeTableId);
			// Splitting on "Tier" with empty entries dropped turns "Tier3" into ["3"], giving tier
			// 3; an empty tier string yields no entries and the price stays 0.
			string[] spTier = tierStr.Split(new string[] { "Tier" }, StringSplitOptions.RemoveEmptyEntries);
			if (spTier.Length > 0) {
				int tierId = Convert.ToInt32 (spTier [0]);
				productPrice = GSingleton<PurchaseManager>.instance.GetMarketCurrencyPrice (tierId);
			}
			
			orderedProductId = TableStoreInfo.GetProductIdForAndroid(storeTableId);
			// Reported as a single unit in KRW whatever the channel or nation.
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.purchase(channel, orderedProductId, orderedProductName, productPrice, 1, IgaworksUnityPluginAOS.Adbrix.Currency.KR_KRW, string.Empty);
		}
		
		static public void AdBrix_Retention(string activityName) {
			if( Application.isEditor )
				return;
			
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.retention(activityName);
		}
		
		static public void AdBrix_SetCohortVariable(string corhort1_value, string corhort2_value, string corhort3_value) {
			if( Application.isEditor )
				return;

			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.setCustomCohort(IgaworksUnityAOS.IgaworksUnityPluginAOS.CohortVariable.COHORT_1, corhort1_value);
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.setCustomCohort(IgaworksUnityAOS.IgaworksUnityPluginAOS.CohortVariable.COHORT_2, corhort2_value);
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Adbrix.setCustomCohort(IgaworksUnityAOS.IgaworksUnityPluginAOS.CohortVariable.COHORT_3, corhort3_value);
		}

		static public void AdBrix_RetentionCombine(string keyword, string valueString){

			if( Application.isEditor )
				return;
			
			// Builds the activity name by plain concatenation, e.g. "stage_" and "12" give
			// "stage_12".
			AdBrix_Retention( keyword + valueString );						
		}

		#region PromotionCallback
		public static void mOnGetRewardInfo(String campaignkey, String campaignname, String quantity, String cv, String rewardkey){
		}
		
		public static void mOnDidGiveRewardItemRequestResult(bool isSuccess, String rewardkey){}

		#endregion
	}

	public class IGAWorksBehaviour : MonoBehaviour {
		void OnApplicationPause (bool paused) {
			if( Application.isEditor )
				return;
			
			// Pausing ends the plugin session; resuming starts a new one and resumes LiveOps only
			// once AdBrix_SetUserId has run.
			if( paused ) {
				IgaworksUnityPluginAOS.Common.endSession();
			} else {
				IgaworksUnityPluginAOS.Common.startSession();
				if( IGAWorks._isInitializeLiveOps )
					IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.resume();		
			}
		}

		void OnApplicationQuit() {
			if( Application.isEditor )
				return;
			
			IgaworksUnityPluginAOS.Common.endSession();
		}
	}

}
