using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The dungeon scene's start. It makes the battle's parts, which the game reaches through
    /// these statics, and sets the battle up, with its tutorial if it has one.
    /// </summary>
    public class GameHandler : MonoBehaviour
    {
        public const string DUNGEON_UI_PATH = "UI/Dungeon";

        public static DungeonData data;
        public static DungeonRule rule;
        public static DungeonHandler dungeon;
        public static SkillHandler skill;
        public static SkillEffectHandler skillEffect;
        public static DirectionHandler direction;
        public static DamageHandler damage;
        public static ReplayHandler replay;
        public static DungeonUI dungeonUI;

        void Awake()
        {
            // The UI root with the cameras comes first: the direction handler reads the main
            // camera's size.
            GameObject uiRoot = ResourceLoader.CreatePrefab(DUNGEON_UI_PATH);
            uiRoot.name = "UI Root";
            dungeonUI = uiRoot.GetComponent<DungeonUI>();
            data = gameObject.AddComponent<DungeonData>();
            rule = gameObject.AddComponent<DungeonRule>();
            dungeon = new GameObject("Dungeon").AddComponent<DungeonHandler>();
            skill = gameObject.AddComponent<SkillHandler>();
            skillEffect = new GameObject("SkillEffect").AddComponent<SkillEffectHandler>();
            direction = gameObject.AddComponent<DirectionHandler>();
            damage = gameObject.AddComponent<DamageHandler>();
            replay = gameObject.AddComponent<ReplayHandler>();
        }

        void Start()
        {
            rule.Initialize();
            if (data.InitDungeonData())
            {
                dungeon.CreateDungeonBackground();
                TutorialHandler.RunDungeonTutorial(data._currentDungeonNo);
            }
        }
    }
}
