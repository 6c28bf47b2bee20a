/*
 * Stages a big boss's entrance as a chain of timed steps. A stone drops while the camera shakes,
 * then the screen fades while the view zooms onto the stone. An element rune and a summon effect
 * play, the boss drops onto its tile, and a name and rarity panel shows briefly. AppearStart is
 * the only entry point: it replaces any running entrance, hides the blue team's arrows, gauges and
 * chat button, and starts AppearAct, which runs AppearProcess and then AppearFinished. A touch at
 * any moment cuts the chain short and jumps to AppearFinished. Initialize destroys the stone,
 * rune, summon effect and info panel again.
 */
using UnityEngine;
using System.Collections;
using Creatures;

public class BossRepresentation : MonoBehaviour
{
    /// <summary>
    /// Cached from GameHandler.direction in AppearProcess and null until then, so AppearFinished
    /// skips the completion callback when the process never got that far.
    /// </summary>
    private DirectionHandler _dh;
    /// <summary>
    /// Sprite of the main camera's FadeBackground child; it stays null when that child is missing,
    /// which turns every fade into a no-op.
    /// </summary>
    private SpriteRenderer _fadeSprRenderer;
    /// <summary>
    /// Tile position set in FallingStep. It is the anchor for the stone's x, the rune, the boss's
    /// landing spot, the info panel and the spot where AppearFinished snaps the boss.
    /// </summary>
    private Vector3 _bossTargetPosition;
    /// <summary>
    /// Camera ortho size captured in Initialize; the skip path zooms back to it.
    /// </summary>
    private float _originalViewPortSize;
    private CreatureActivatior _creAct;
    /// <summary>
    /// Stone spawned by FallingStep; the zoom-in and the summon effect are aimed at its position.
    /// </summary>
    private Transform _stoneTrans;
    private GameObject _runeObj;
    private GameObject _summonEffObj;
    private GameObject _bossInfoUIObj;

    /// <summary>
    /// The one running entrance. AppearStart sets it, and OnDestroy clears it only while it still
    /// points at this component.
    /// </summary>
    private static BossRepresentation _instance = null;

    /// <summary>
    /// Set by a touch in Update and cleared by Initialize; makes AppearFinished snap fade and zoom
    /// instead of animating them.
    /// </summary>
    public static bool _isSkip = false;
    /// <summary>
    /// True from a successful prefab load in AppearStart until the end of AppearFinished.
    /// </summary>
    public static bool _isAppearStart = false;

    /// <summary>
    /// Shake amounts and length passed to ProduceShakeCamera when the stone starts dropping.
    /// </summary>
    public float _fallShakeX = 5f;
    public float _fallShakeY = 5f;
    public float _fallShakeTime = 10f;

    /// <summary>
    /// Both heights are added to the tile's y: the stone falls from start height to target height,
    /// and later the boss falls from target height down to the tile.
    /// </summary>
    public float _fallStartHeight = 100f;
    public float _fallTargetHeight = 20f;
    public NgMath.EaseType _fallingEaseType = NgMath.EaseType.easeOutBack;
    public float _fallingDuration = 1f;

    public float _fadeTime = 1f;
    /// <summary>
    /// Overwritten by Initialize from the current camera size, so an inspector value does not
    /// survive.
    /// </summary>
    public float _zoomInViewPortSize = 240f;

    /// <summary>
    /// Seconds between the rune appearing and the summon effect.
    /// </summary>
    public float _effectDelayTime = 2.5f;

    /// <summary>
    /// Seconds for the boss's drop from _fallTargetHeight onto the tile.
    /// </summary>
    public float _fallingBossTime = 0.3f;
    public float _appearShakeY = 10f;
    public float _appearShakeTime = 1f;

    [Tooltip("보스 정보 UI 유지 시간")]
    public float _bossInfoUITime = 2f;
    /// <summary>
    /// Vertical offset above the tile position where the info panel is placed.
    /// </summary>
    public float _bossInfoHeight = 100f;

    private void OnDestroy()
    {
        // Stops any shake still running and puts the camera back at its local origin, so a
        // destroyed entrance leaves no offset behind. An entrance that a newer one replaced
        // leaves the newer one's shake and reference alone.
        if (_instance == this)
        {
            StopMainCamShakeTween("shakeposition");
            _instance = null;
        }
        Initialize();
    }

    /// <summary>
    /// Destroys leftover spawned objects, clears the skip flag and the boss reference, and re-reads
    /// the camera size. AppearStart runs it before the sequence, and OnDestroy runs it again
    /// afterwards.
    /// </summary>
    private void Initialize()
    {
        if(_stoneTrans != null)
        {
            Destroy(_stoneTrans.gameObject);
            _stoneTrans = null;
        }
        if(_runeObj != null)
        {
            Destroy(_runeObj);
            _runeObj = null;
        }
        if(_summonEffObj != null)
        {
            Destroy(_summonEffObj);
            _summonEffObj = null;
        }
        if (_bossInfoUIObj != null)
        {
            Destroy(_bossInfoUIObj);
            _bossInfoUIObj = null;
        }

        _isSkip = false;
        _creAct = null;
        _originalViewPortSize = GameHandler.direction.mainCameraOrthoSize;
        // Keeps the zoom-in size at 240/440 of the current size: an original size of 440 gives
        // 240, and 330 gives 180.
        _zoomInViewPortSize = 240f * _originalViewPortSize / 440f;
    }

    /// <summary>
    /// Any touch stops all coroutines on this component, including a running fade or zoom, and
    /// starts AppearFinished with _isSkip set. While a finger stays down, this repeats every frame.
    /// </summary>
    private void Update()
    {
        if (Input.touchCount > 0)
        {
            _isSkip = true;
            StopAllCoroutines();
            StartCoroutine(AppearFinished());
        }
    }

    /// <summary>
    /// ZoomInOut moves the camera's parent, so resetting the camera's own local position removes
    /// the shake offset without undoing the zoom.
    /// </summary>
    private void StopMainCamShakeTween(string type)
    {
        if (Camera.main != null)
        {
            iTween.Stop(Camera.main.gameObject, type);
            Camera.main.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Starts an entrance for creature ca on tileId. An entrance already running is destroyed
    /// first, and its OnDestroy stops its shake and clears its objects. If the prefab or its
    /// component is missing, the call returns before any flag or UI change.
    /// </summary>
    public static void AppearStart(CreatureActivatior ca, int tileId)
    {
        if (_instance != null)
        {
            Destroy(_instance.gameObject);
            _instance = null;
        }
        GameObject go = ResourceLoader.CreatePrefab("SystemPrefab/BossRepresentation");
        if (go == null) { return; }
        _instance = go.GetComponent<BossRepresentation>();
        if (_instance == null) { return; }
        _isAppearStart = true;
        // Hides each blue-team creature's talk boxes, attack arrow and HP gauge; AppearFinished
        // shows the arrows and gauges again but not the talk boxes.
        for (int i = 0; i < GameHandler.data.blueTeamCreatures.Count; ++i)
        {
            GameHandler.data.blueTeamCreatures[i].CloseAllTalkBox();
            GameHandler.data.blueTeamCreatures[i].GetAttackArrow().SetActiveAttackArrow(false);
            GameHandler.data.blueTeamCreatures[i].SetActiveHPGauge(false);
        }
        GameHandler.dungeonUI.EnableChatButton(false);
        // Runs before the sequence so the original and zoom-in sizes come from the camera as it is
        // now.
        _instance.Initialize();
        _instance.StartCoroutine(_instance.AppearAct(ca, tileId));
    }

    /// <summary>
    /// Eases the main camera's parent and the UI camera to targetPos, and both ortho sizes to
    /// targetViewportSize, with easeOutQuart so the world and UI views stay aligned. It does
    /// nothing while the dungeon chat view is open. A duration of 0 or less, or a missing easing
    /// function, applies the end state at once.
    /// </summary>
    private IEnumerator ZoomInOut(Vector3 targetPos, float targetViewportSize, float duration)
    {
        if (GameHandler.dungeonUI.isOpenDungeonChatView == true) yield break;

        Camera mainCam = Camera.main;
        Transform mainCamTrans = mainCam.transform.parent;
        Vector3 camPos = mainCamTrans.localPosition;
        Camera uiCam = GameObject.Find("/UI Root/UICamera").GetComponent<Camera>();
        Transform uiCamTrans = uiCam.transform;
        float viewportSize = 1;
        float startViewportSize = mainCam.orthographicSize;
        float startX = camPos.x;
        float startY = camPos.y;
        NgMath.EasingFunction easeFunc = NgMath.GetEasingFunction(NgMath.EaseType.easeOutQuart);
        if (easeFunc == null)
        {
            mainCamTrans.localPosition = targetPos;
            mainCam.orthographicSize = targetViewportSize;
            uiCamTrans.localPosition = targetPos;
            uiCam.orthographicSize = targetViewportSize;
            yield break;
        }
        if (duration > 0f)
        {
            float recipDuration = 1f / duration;
            float timeStamp = 0f;
            // The last frame's ratio can pass 1: with duration 1 and frames ending at 0.9 and then
            // 1.1, the last ratio is 1.1. That is why the exact target is written after the loop.
            while (timeStamp < duration)
            {
                timeStamp += Time.deltaTime;
                float easeValue = timeStamp * recipDuration;
                camPos.x = easeFunc(startX, targetPos.x, easeValue);
                camPos.y = easeFunc(startY, targetPos.y, easeValue);
                mainCamTrans.localPosition = camPos;
                uiCamTrans.localPosition = camPos;
                viewportSize = easeFunc(startViewportSize, targetViewportSize, easeValue);
                mainCam.orthographicSize = viewportSize;
                uiCam.orthographicSize = viewportSize;
                yield return null;
            }
        }
        mainCamTrans.localPosition = targetPos;
        mainCam.orthographicSize = targetViewportSize;
        uiCamTrans.localPosition = targetPos;
        uiCam.orthographicSize = targetViewportSize;
    }

    /// <summary>
    /// Eases the fade sprite's alpha from its current value to targetAlpha with easeOutQuart. A
    /// duration of 0 sets it in the same call, which the skip path relies on.
    /// </summary>
    private IEnumerator FadeInOut(float targetAlpha, float duration)
    {
        if (_fadeSprRenderer == null) yield break;
        Color col = _fadeSprRenderer.color;
        float startAlpha = col.a;
        NgMath.EasingFunction easeFunc = NgMath.GetEasingFunction(NgMath.EaseType.easeOutQuart);
        if (easeFunc == null)
        {
            yield break;
        }
        if (duration > 0f)
        {
            float recipDuration = 1f / duration;
            float timeStamp = 0f;
            while (timeStamp < duration)
            {
                timeStamp += Time.deltaTime;
                col.a = easeFunc(startAlpha, targetAlpha, timeStamp * recipDuration);
                _fadeSprRenderer.color = col;
                yield return null;
            }
        }
        col.a = targetAlpha;
        _fadeSprRenderer.color = col;
    }

    /// <summary>
    /// AppearFinished starts only after AppearProcess and every step it yields on have ended.
    /// </summary>
    private IEnumerator AppearAct(CreatureActivatior ca, int tileId)
    {
        yield return StartCoroutine(AppearProcess(ca, tileId));
        StartCoroutine(AppearFinished());
    }

    private IEnumerator AppearProcess(CreatureActivatior ca, int tileId)
    {
        // Without a creature, the entrance object is destroyed and the process returns before
        // touching any tile.
        if (ca == null)
        {
            Destroy(_instance.gameObject);
            yield break;
        }

        _creAct = ca;
        _creAct.SetTileIndex(tileId);

        // Marks the four tiles listed in the creature's tileIndexArray as BigBoss tiles owned by
        // this creature.
        int arrIndex = 0;
        while (arrIndex < 4)
        {
            GameHandler.data.SetTileInfo(_creAct.GetCreatureGameData().tileIndexArray[arrIndex], TileAttr.BigBoss, _creAct);
            ++arrIndex;
        }

        _dh = GameHandler.direction;
        if (_dh == null)
        {
            yield break;
        }
        Transform fadeTrans = Camera.main.transform.FindChild("FadeBackground");
        if (fadeTrans == null)
        {
            _fadeSprRenderer = null;
        }
        else
        {
            _fadeSprRenderer = fadeTrans.GetComponent<SpriteRenderer>();
        }

        // Multiplies the current x and y scale by the big-boss factor: scale 1 with factor 1.5
        // becomes 1.5, and z is left as it was.
        Vector3 bossScale = _creAct.transform.localScale;
        bossScale.x *= _dh.creatureValue._bigBossScale.x;
        bossScale.y *= _dh.creatureValue._bigBossScale.y;
        _creAct.transform.localScale = bossScale;
        _creAct.ForceSetSortingLayer("Boss");
        _creAct.UpdateChildParticleScale();
        yield return StartCoroutine(FallingStep(tileId));
        // The fade is started without waiting, so it runs alongside the zoom onto the stone; both
        // last _fadeTime.
        StartCoroutine(FadeInOut(1f, _fadeTime));
        yield return StartCoroutine(ZoomInOut(_stoneTrans.position, _zoomInViewPortSize, _fadeTime));
        yield return StartCoroutine(RuneStep());
        yield return StartCoroutine(BossFallingStep());
        // The zoom back is not awaited, so AppearFinished starts while it is still running and its
        // fade-out overlaps it.
        StartCoroutine(ZoomInOut(Vector3.zero, GameHandler.direction.mainCameraOrthoSize, _fadeTime));
    }

    /// <summary>
    /// Puts the boss exactly on its tile, undoes the fade and zoom, calls the completion callback,
    /// restores the blue team's arrows, gauges and chat button, and destroys the entrance.
    /// </summary>
    private IEnumerator AppearFinished()
    {
        if (_creAct != null)
        {
            _creAct.transform.position = _bossTargetPosition;
            // On skip, fade and zoom are started with duration 0, so each completes inside its own
            // StartCoroutine call.
            if (_isSkip == true)
            {
                _creAct.UpdateSortingLayer();
                StartCoroutine(FadeInOut(0f, 0f));
                StartCoroutine(ZoomInOut(Vector3.zero, _originalViewPortSize, 0f));
            }
            else
            {
                yield return StartCoroutine(FadeInOut(0f, _fadeTime));
                _creAct.UpdateSortingLayer();
            }
        }
        // When _dh is set but has no completion callback, the coroutine ends here, so the camera
        // reset, UI restore, flag clear and Destroy below do not run.
        if (_dh != null)
        {
            if (_dh._onCompleteBigBossApeear == null)
            {
                yield break;
            }
            _dh._onCompleteBigBossApeear();
        }
        GameHandler.direction.ResetCameraOrthoSize(); ;
        for (int i = 0; i < GameHandler.data.blueTeamCreatures.Count; ++i)
        {
            GameHandler.data.blueTeamCreatures[i].GetAttackArrow().SetActiveAttackArrow(true);
            GameHandler.data.blueTeamCreatures[i].SetActiveHPGauge(true);
        }
        GameHandler.dungeonUI.EnableChatButton(true);
        _isAppearStart = false;
        // Destroy takes effect at the end of the frame, so the tutorial check below still runs.
        Destroy(_instance.gameObject);

        // 튜토리얼 중이면
        if (MonoSingleton<TutorialHandler>.instance.isRunTutorial == true)
        {
            MonoSingleton<TutorialHandler>.instance.isBigBossAppearComplete = true;
        }
    }
    /// <summary>
    /// Shakes the camera, spawns the creature's appear stone on the Boss sorting layer, and drops
    /// it with _fallingEaseType. With the default heights and a tile at y 50, it starts at 150 and
    /// ends at 70 after _fallingDuration.
    /// </summary>
    private IEnumerator FallingStep(int tileId)
    {
        //카메라 흔듬
        _dh.ProduceShakeCamera(CameraShakeType.Managed, _fallShakeX, _fallShakeY, _fallShakeTime, iTween.LoopType.none);

        //바위 출력
        string imgName = TableCreature.GetAppearImgName(_creAct.GetCreatureGameData().tableIndex);
        GameObject stone = ResourceLoader.CreatePrefab("DungeonCommon/", imgName + ".prefab");

        if (stone == null)
        {
            yield break;
        }
        ChildSortingLayer csl = stone.AddComponent<ChildSortingLayer>();
        csl.UpdateSortingLayer("Boss");

        // Set before the easing check, so the rune, boss drop, info panel and AppearFinished all
        // depend on this step reaching this line.
        _bossTargetPosition = GameHandler.data.GetBigBossTilePos(tileId);
        NgMath.EasingFunction easeFunc = NgMath.GetEasingFunction(_fallingEaseType);
        if (easeFunc == null) { yield break; }
        float recipDuration = 1f / _fallingDuration;
        float timeStamp = 0f;
        float x = _bossTargetPosition.x;
        float sY = _bossTargetPosition.y + _fallStartHeight;
        float eY = _bossTargetPosition.y + _fallTargetHeight;
        Vector3 pos = new Vector3(x, sY, 0f);
        // Assigned only once the stone has loaded; the later zoom and summon effect read its
        // position.
        _stoneTrans = stone.transform;
        while (timeStamp < _fallingDuration)
        {
            timeStamp += Time.deltaTime;
            pos.y = easeFunc(sY, eY, timeStamp * recipDuration);
            _stoneTrans.position = pos;
            yield return null;
        }
        pos.y = eY;
        _stoneTrans.position = pos;
    }

    /// <summary>
    /// Spawns the rune effect for the boss's element at the tile, waits _effectDelayTime, then
    /// spawns the summon effect at the stone, doubled in x and y. An element other than the five
    /// listed leaves the prefab name empty. If no rune object results, the step ends before the
    /// delay and the summon effect.
    /// </summary>
    private IEnumerator RuneStep()
    {
        ElementalType eleType = TableCreature.GetElemental(_creAct.GetCreatureGameData().tableIndex);

        string runePrefabName = string.Empty;
        switch (eleType)
        {
        case ElementalType.Fire:
            runePrefabName = "EffectCombat/eff_boss_fire_01.prefab";
            break;
        case ElementalType.Water:
            runePrefabName = "EffectCombat/eff_boss_water_01.prefab";
            break;
        case ElementalType.Forest:
            runePrefabName = "EffectCombat/eff_boss_forest_01.prefab";
            break;
        case ElementalType.Light:
            runePrefabName = "EffectCombat/eff_boss_light_01.prefab";
            break;
        case ElementalType.Dark:
            runePrefabName = "EffectCombat/eff_boss_dark_01.prefab";
            break;
        }
        _runeObj = ResourceLoader.CreatePrefab(runePrefabName);
        if (_runeObj == null) { yield break; }
        _runeObj.transform.position = _bossTargetPosition;
        ChildSortingLayer csl = _runeObj.GetComponentInChildren<ChildSortingLayer>();
        if (csl != null)
        {
            csl.UpdateSortingLayer("Boss");
        }

        yield return new WaitForSeconds(_effectDelayTime);

        _summonEffObj = ResourceLoader.CreatePrefab("EffectCombat/", "eff_ui_getcreature_01.prefab", _stoneTrans.position);
        _summonEffObj.transform.localScale = new Vector3(2f, 2f, 1f);
    }

    /// <summary>
    /// Drops the boss from _fallTargetHeight above its tile onto it with easeInQuart, then shakes
    /// the camera vertically only. It shows the name and rarity panel for _bossInfoUITime and then
    /// destroys it. Missing table data, UI Root or panel prefab ends the step right after the
    /// shake.
    /// </summary>
    private IEnumerator BossFallingStep()
    {
        Transform caTrans = _creAct.transform;
        NgMath.EasingFunction easeFunc = NgMath.GetEasingFunction(NgMath.EaseType.easeInQuart);
        if (easeFunc == null) { yield break; }
        float recipDuration = 1f / _fallingBossTime;
        float timeStamp = 0f;
        float sY = _bossTargetPosition.y + _fallTargetHeight;
        float eY = _bossTargetPosition.y;
        Vector3 pos = new Vector3(_bossTargetPosition.x, sY, 0f);
        // The last frame can pass a ratio above 1, so the final position is set after the loop.
        while (timeStamp < _fallingBossTime)
        {
            timeStamp += Time.deltaTime;
            pos.y = easeFunc(sY, eY, timeStamp * recipDuration);
            caTrans.localPosition = pos;
            yield return null;
        }
        pos.y = eY;
        caTrans.localPosition = pos;
        _dh.ProduceShakeCamera(CameraShakeType.Managed, 0f, _appearShakeY, _appearShakeTime, iTween.LoopType.none);

        TableCreatureData tcd = TableCreature.GetData(_creAct.GetCreatureGameData().tableIndex);
        if (tcd == null) { yield break; }

        GameObject uiRootObj = GameObject.Find("/UI Root");
        if (uiRootObj == null) { yield break; }
        _bossInfoUIObj = ResourceLoader.CreatePrefab("DungeonCommon/ui_boss_action_01.prefab");
        if (_bossInfoUIObj == null) { yield break; }
        // The panel is parented to UI Root and takes the tile position plus _bossInfoHeight as its
        // local position.
        Vector3 uiPos = _bossTargetPosition;
        uiPos.y += _bossInfoHeight;

        _bossInfoUIObj.transform.parent = uiRootObj.transform;
        _bossInfoUIObj.transform.localPosition = uiPos;
        _bossInfoUIObj.transform.localScale = Vector3.one;
        _bossInfoUIObj.transform.localRotation = Quaternion.identity;

        Transform nameTrans = _bossInfoUIObj.transform.Find("txt_boss_name");
        if (nameTrans != null)
        {
            UILabel nameLabel = nameTrans.GetComponent<UILabel>();
            if (nameLabel != null)
            {
                nameLabel.text = tcd.name;
            }
        }

        Transform rarityTrans = _bossInfoUIObj.transform.Find("RarityStarList");
        if (rarityTrans != null)
        {
            // The table's rarity counts from 1: rarity 3 gives index 2, so only the third star
            // child stays active. A rarity outside the child range hides every star.
            int rarity = tcd.rarity -1;
            int rarityTransCount = rarityTrans.childCount;
            for (int i = 0; i < rarityTransCount; ++i)
            {
                rarityTrans.GetChild(i).gameObject.SetActive(i == rarity);
                if (i == rarity)
                {
                    Util.GameContents.GetOneStarImgName(rarityTrans.GetChild(i));
                }
            }
        }

        // A skip before this wait ends leaves the panel for Initialize to destroy in OnDestroy.
        yield return new WaitForSeconds(_bossInfoUITime);
        Destroy(_bossInfoUIObj);
    }
}
