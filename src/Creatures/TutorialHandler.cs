using System;
using System.Collections;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// Runs the tutorial of the dungeon being set up. The big boss one (CombatBigboss): the boss's
    /// entrance, then the help image, then the arrow and the finger's drag onto the boss, each
    /// going on at the player's click; at the end it is recorded as completed. The boss, its first
    /// tile and the tile the finger drags from come from the dungeon's gameTutorialFile.
    /// </summary>
    public class TutorialHandler : MonoSingleton<TutorialHandler>
    {
        public const string TUTORIAL_DATA_PATH = "TutorialData/";
        public const string TUTORIAL_UI_PATH = "UI/Tutorial/";
        public const string CREATURE_PATH = "Creature/";

        public float _arrowHeight = 150f;
        public float _fingerDownHeight = 20f;

        private bool _isClickedTutorial;

        public bool isRunTutorial { get; set; }
        public bool isBigBossAppearComplete { get; set; }
        public bool isShowImage { get; set; }
        public bool isOpenDirection { get; set; }
        public bool isOpenGambleDirection { get; set; }

        /// <summary>
        /// Runs the big boss tutorial when the dungeon has it and it is not completed.
        /// </summary>
        public static void RunDungeonTutorial(int dungeonNo)
        {
            if (TableDungeon.GetGameTutorialNo(dungeonNo) != TutorialNo.CombatBigboss) return;
            if (GSingleton<StorageScenario>.instance.IsCompletedTutorial(TutorialNo.CombatBigboss)) return;

            instance.StartCoroutine(instance.RunCombatBigboss(TableDungeon.GetGameTutorialFile(dungeonNo)));
        }

        private IEnumerator RunCombatBigboss(string tutorialFile)
        {
            isRunTutorial = true;
            isBigBossAppearComplete = false;
            // The scene's cameras are fitted to the screen in their Start first.
            yield return null;

            // Line 0 is the header: bossCreatureNo, bossTileIndex, fingerTileIndex.
            TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource(TUTORIAL_DATA_PATH + tutorialFile, typeof(TextAsset));
            string[] splitData = textAsset.text.Split('\n')[1].Split('\r')[0].Split('\t');
            int bossCreatureNo = Convert.ToInt32(splitData[0]);
            int bossTileIndex = Convert.ToInt32(splitData[1]);
            int fingerTileIndex = Convert.ToInt32(splitData[2]);

            Transform uiRoot = GameObject.Find("/UI Root").transform;
            GameObject tutorialUI = ResourceLoader.CreatePrefab(TUTORIAL_UI_PATH, TutorialNo.CombatBigboss.ToString(), uiRoot);
            tutorialUI.name = "Tutorial";

            // The entrance stops short without its completion callback.
            GameHandler.direction._onCompleteBigBossApeear = OnCompleteBigBossAppear;
            BossRepresentation.AppearStart(CreateBigBoss(bossCreatureNo), bossTileIndex);
            while (!isBigBossAppearComplete)
            {
                yield return null;
            }

            isShowImage = true;
            GameObject helpImage = ResourceLoader.CreatePrefab(TUTORIAL_UI_PATH, "HelpImage", uiRoot);
            helpImage.name = "HelpImage";
            while (isShowImage)
            {
                yield return null;
            }

            Vector3 bossPos = GameHandler.data.GetBigBossTilePos(bossTileIndex);
            Vector3 fingerPos = GameHandler.data.GetTilePos(fingerTileIndex);
            TutorialArrowAlpha arrow = tutorialUI.GetComponentInChildren<TutorialArrowAlpha>(true);
            TutorialFingerAnimation finger = tutorialUI.GetComponentInChildren<TutorialFingerAnimation>(true);
            arrow.BG = tutorialUI.transform.Find("BG").gameObject;
            arrow.transform.localPosition = bossPos + Vector3.up * _arrowHeight;
            arrow.ShowArrow(false);
            finger.StartFingerAnimation(fingerPos, fingerPos + Vector3.down * _fingerDownHeight, bossPos);
            _isClickedTutorial = false;
            EventDelegate.Add(arrow.BG.GetComponent<UIButton>().onClick, OnClickTutorial);
            while (!_isClickedTutorial)
            {
                yield return null;
            }

            arrow.HideArrow();
            finger.StopHandAnimation();
            Destroy(tutorialUI);
            GSingleton<StorageScenario>.instance.SetCompletedTutorial(TutorialNo.CombatBigboss);
            isRunTutorial = false;
            Util.LOG.DebugUI("TutorialHandler.cs> " + TutorialNo.CombatBigboss + " completed");
        }

        /// <summary>
        /// The boss's model with its creature on it, not yet on the board: its entrance puts it
        /// on its 2x2 tiles.
        /// </summary>
        private CreatureActivatior CreateBigBoss(int creatureNo)
        {
            TableCreatureData tableData = TableCreature.GetData(creatureNo);
            GameObject bossObject = ResourceLoader.CreatePrefab(CREATURE_PATH, tableData.creatureResourceNo);
            CreatureActivatior boss = bossObject.AddComponent<CreatureActivatior>();
            CreatureGameData gameData = boss.GetCreatureGameData();
            gameData.tableIndex = creatureNo;
            gameData.elemental = tableData.elemental;
            gameData.hp = gameData.maxHP = tableData.hp;
            gameData.tileIndexArray = new int[4];
            GameHandler.data.bigBoss = boss;
            return boss;
        }

        private void OnCompleteBigBossAppear()
        {
            Util.LOG.DebugUI("TutorialHandler.cs> big boss " + GameHandler.data.bigBoss.GetCreatureGameData().tableIndex + " appeared");
        }

        private void OnClickTutorial()
        {
            _isClickedTutorial = true;
        }
    }
}
