/*
 * Runs the startup chain of game-info requests one at a time in a coroutine, where each request
 * object sends itself and its callback fills the shared stores. StartProcess fills the queue in a
 * fixed order. The exceptions are a move from Prologue into the Dungeon, or from Contents back
 * into the Dungeon; in those cases the coroutine runs on whatever is already queued. After each
 * response, CheckExitCondition may clear the queue to cut the chain short. Once the queue is
 * empty, the coroutine may redirect to a saved story dungeon, loads new-mark data when this is not
 * the day's first login, saves, and then raises isCompleteProcess.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using creatures;

namespace Creatures
{
    public class RequestGameInfoProcessor : MonoBehaviour
    {
        /// <summary>
        /// Exposed as requestGameInfoQueue by reference, so callers can add to or clear the same
        /// queue that ProcessingCoroutine drains.
        /// </summary>
        private Queue<RequestGameInfo> _requestGameInfoQueue = new Queue<RequestGameInfo>();
        /// <summary>
        /// Set from outside through the write-only isMyInfoEmpty. When true, the GET_MY_INFO step
        /// picks the next scene itself and drops every remaining request.
        /// </summary>
        private bool _isMyInfoEmpty = false;
        private bool _isReconnectArena = false;
        private bool _isJoinGuild = false;
        private bool _isCompleteProcess = false;

        public Queue<RequestGameInfo> requestGameInfoQueue { get { return _requestGameInfoQueue; } }
        public bool isMyInfoEmpty { set { _isMyInfoEmpty = value; } }

        public bool isReconnectArena
        {
            get { return _isReconnectArena; }
            set { _isReconnectArena = value; }
        }

        public bool isJoinGuild
        {
            get { return _isJoinGuild; }
            set { _isJoinGuild = value; }
        }

        /// <summary>
        /// Becomes true once the last response has been handled and the game data saved.
        /// </summary>
        public bool isCompleteProcess
        {
            get { return _isCompleteProcess; }
        }

        /// <summary>
        /// Both early returns start the coroutine without enqueuing anything, so it runs only
        /// requests already queued and then does its save step.
        /// </summary>
        public void StartProcess(EventDelegate.Callback updateLoadingProgressFunc)
        {
            if(SceneChanger.curScene == SceneList.Prologue && SceneChanger.nextScene == SceneList.Dungeon)
            {
                StartCoroutine(ProcessingCoroutine());
                return;
            }

            if (SceneChanger.preScene == SceneList.Contents && SceneChanger.nextScene == SceneList.Dungeon)
            {
                StartCoroutine(ProcessingCoroutine());
                return;
            }

            // GET_MY_INFO goes first so that CheckExitCondition, run on its response, can still
            // drop every later request.
            _requestGameInfoQueue.Enqueue(new RequestGetMyInfo(this));
            _requestGameInfoQueue.Enqueue(new RequestCreatureList(this));
            _requestGameInfoQueue.Enqueue(new RequestItemList(this));
            _requestGameInfoQueue.Enqueue(new RequsetEventRegions(this));
            _requestGameInfoQueue.Enqueue(new RequestGetWelcomeRewardInfo(this));
            _requestGameInfoQueue.Enqueue(new RequsetUpgradePlusBonusEvent(this));
            _requestGameInfoQueue.Enqueue(new RequsetNewMark(this));
			_requestGameInfoQueue.Enqueue(new RequestGetMainQuestProgress(this));
			_requestGameInfoQueue.Enqueue(new RequestGetDailyRetentionRewardInfo(this));
            _requestGameInfoQueue.Enqueue(new RequestContentsOnOff(this));
            _requestGameInfoQueue.Enqueue(new RequestCreatureCollection(this));
            _requestGameInfoQueue.Enqueue(new RequestItemCollection(this));
            _requestGameInfoQueue.Enqueue(new RequestAttainmentPackage(this));
            _requestGameInfoQueue.Enqueue(new RequestGetRubyKingRewardInfo(this));
            _requestGameInfoQueue.Enqueue(new RequestGetMyGuildInfo(this));

            StartCoroutine(ProcessingCoroutine());
        }

        private IEnumerator ProcessingCoroutine()
        {
            RequestGameInfo requestGameInfo = null;

            // Strictly serial: the next request is not sent until the current one reports
            // isReceived, and the check repeats once per frame.
            while (_requestGameInfoQueue.Count > 0)
            {
                requestGameInfo = _requestGameInfoQueue.Dequeue();
                requestGameInfo.Request();

                while (requestGameInfo.isReceived == false)
                {
                    yield return null;
                }

                // Runs after the response has been handled, so clearing the queue here stops all
                // requests still waiting.
                CheckExitCondition(requestGameInfo.command);
                yield return null;
            }

            // A saved dungeon runs last and so overrides any nextScene chosen in
            // CheckExitCondition, switching to the story dungeon.
            if (GSingleton<StorageDungeon>.instance.IsHaveSaveData())
            {
                GSingleton<StorageDungeon>.instance.dungeonProcessorType = DungeonProcessorType.StoryDungeon;
                SceneChanger.nextScene = SceneList.Dungeon;
            }

            if (GSingleton<StorageUser>.instance.isTodayFirstLogin == false)
            {
                GSingleton<NewMarkInfo>.instance.Load();
            }

            // isCompleteProcess turns true only after the save, so anything polling it sees saved
            // data.
            GSingleton<UserSaveGameData>.instance.Save();
            _isCompleteProcess = true;
        }

        /// <summary>
        /// Only GET_MY_INFO has a rule; every other command passes through unchanged.
        /// </summary>
        public void CheckExitCondition(C2S_Command currnetcommand)
        {
            switch (currnetcommand)
            {
                case C2S_Command.GET_MY_INFO:
                    // Empty info is resolved by tutorial progress. Creature-create done leads to
                    // Contents and connects chat; big-boss combat done leads to Create; otherwise
                    // a tutorial dungeon is set up.
                    if (_isMyInfoEmpty)
                    {
                        if (GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CreatureCreate))
                        {
                            SceneChanger.nextScene = SceneList.Contents;
                            NetSingleton<ChatNetHandler_Clone>.instance.ConnectServer(null);
                        }
                        else if (GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CombatBigboss))
                        {
                            SceneChanger.nextScene = SceneList.Create;
                        }
                        else
                        {
                            StorageDungeon storageDungeon = GSingleton<StorageDungeon>.instance;
                            storageDungeon.dungeonProcessorType = DungeonProcessorType.TutorialDungeon;
                            SceneChanger.nextScene = SceneList.Dungeon;
                            // Region, start dungeon and random area list are set in this order
                            // because each step reads the value set before it.
                            storageDungeon.currentRegionNo = TableInitData.GetTutorialDefaultRegionNo(1);
                            storageDungeon.currentDungeonNo = TableRegion.GetStartDungeonNo(GSingleton<StorageDungeon>.instance.currentRegionNo);
                            storageDungeon.currentAreaList.Clear();
                            storageDungeon.currentAreaList = TableDungeon.ComposeRandomArea(storageDungeon.currentDungeonNo);
                        }
                        _requestGameInfoQueue.Clear();
                    }
                    else if (SceneChanger.preScene == SceneList.Title && _isReconnectArena == true)
                    {
                        // Coming from Title with an arena reconnect, the rest of the chain is
                        // skipped and nextScene is left as it was.
                        _requestGameInfoQueue.Clear();
                    }
                    break;
            }
        }
    }
}
