/*
 * Plays a creature evolution sequence over the current screen, then hands off to the creature
 * view. OpenDirection stores the old table index and the new CreatureData, hides the done button
 * and starts RunAni. RunAni builds the scene from the _evolutionBg prefab, fades, swaps the old
 * illustration for the new one, and shows the element effect, stars and result sound. Either
 * RunAni's own end or ClosePopup, which is wired to the done button, starts ResultGambleDirection.
 * That coroutine fades out, restores the music volume, destroys the scene and opens the creature
 * view and popup. The back key stays blocked from OpenDirection until ResultGambleDirection
 * finishes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using creatures;

namespace Creatures
{
    public class EvolutionDirectionPopup : PopupBase
    {
        /// <summary>
        /// Child indices passed to GetPart to fetch the scene parent and the done button.
        /// </summary>
        public enum ChildParts
        {
            Direction = 3,
            Done = 4,
        }
        private GameObject _directionParent;
        private UIButton _done;
        public GameObject _evolutionBg;
        public AudioClip _gacha_summon;
        public AudioClip _gacha_result_01;
        public AudioClip _gacha_result_02;
        public AudioClip _gacha_result_03;
        /// <summary>
        /// Table index of the creature before evolution; it is -1 until OpenDirection sets it.
        /// </summary>
        private int _originNo = -1;
        private CreatureData _target;
        /// <summary>
        /// RunAni saves the music volume here before muting, and ResultGambleDirection writes it
        /// back; 0.5 holds only until the first save.
        /// </summary>
        private float _bgmVolume = 0.5f;

        void Update()
        {
            // Escape closes the popup only while the done button is visible and the gamble
            // tutorial flag is off. The button appears only after RunAni's first one-second wait,
            // so the opening of the sequence can't be cut short.
            if (MonoSingleton<TutorialHandler>.instance.isOpenGambleDirection == true) return;

            if (!_done.gameObject.activeSelf)
                return;

            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.OSXEditor ||
                Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyUp(KeyCode.Escape))
                    PopupBase.CloseLastPopup();
            }
        }

        public override void OnInitialize()
        {
            transform.GetComponent<BoxCollider>().enabled = true;

            _directionParent = GetPart<GameObject>(ChildParts.Direction);

            _done = GetPart<UIButton>(ChildParts.Done);
            // Clearing before adding keeps a repeated initialization from stacking a second
            // ClosePopup handler on the button.
            _done.onClick.Clear();
            EventDelegate.Add(_done.onClick, ClosePopup);
        }

        public void OpenDirection(int origin, CreatureData next)
        {
            OpenPopup(false);
            // Blocks the back key for the whole sequence; ResultGambleDirection sets this back to
            // false.
            ContentsViewBase._backController.isNotBackKey = true;

            _originNo = origin;
            _target = next;

            // Stays hidden until RunAni reaches its summon step, which also keeps Update from
            // reacting to Escape.
            _done.gameObject.SetActive(false);

            // Started by name so that ClosePopup can stop it with StopCoroutine("RunAni"); Unity
            // stops a coroutine by string only if it was started with the string overload.
            StartCoroutine("RunAni");
        }

        private IEnumerator RunAni()
        {
            Color colFrom = new Color(1f, 1f, 1f, 1f);
            Color colTo = new Color(1f, 1f, 1f, 0f);

            // Fades from opaque white to transparent over the scene being built.
            MonoSingleton<Directors>.instance.ScreenColorTo(colFrom, colTo, 1f, 0f);

            AudioSource bgm_01 = GameObject.Find("BGM").gameObject.transform.GetComponent<AudioSource>();
            // Background music is muted for the sequence and restored to its earlier volume in
            // ResultGambleDirection.
            _bgmVolume = bgm_01.volume;
            bgm_01.volume = 0f;
            AudioSource p_audio = transform.GetComponent<AudioSource>();

            string curIllustAtlasName = TableCreature.GetIllustAtlasName(_originNo);
            string curIllustName = TableCreature.GetIllustName(_originNo);

            string nextIllustAtlasName = TableCreature.GetIllustAtlasName(_target.tableIndex);
            string nextIllustName = TableCreature.GetIllustName(_target.tableIndex);

            GameObject evolutionbg_01 = NGUITools.AddChild(_directionParent, _evolutionBg);
            GameObject evolutionani = evolutionbg_01.transform.GetChild(2).gameObject;

            int rarity = TableCreature.GetRarity(_target.tableIndex);

            evolutionani.transform.GetComponent<Animator>().Play("ani_Evolution_Bg_01");

            // ResultGambleDirection finds the scene to destroy by this name, so the two strings
            // must stay equal.
            evolutionbg_01.name = "evolutionbg_001";

            // Child 1 of Creature_Obj holds the old illustration and child 0 the new one. The new
            // one carries the stars at children 0 to 7 and the name and race labels at children 8
            // and 9.
            GameObject illust_01 = evolutionani.transform.Find("Creature_Obj").gameObject.transform.GetChild(1).gameObject;
            GameObject illust_02 = evolutionani.transform.Find("Creature_Obj").gameObject.transform.GetChild(0).gameObject;

            Util.ATLAS.ChangeAtlasWithSprite(illust_01.transform.GetComponent<UISprite>(), curIllustAtlasName, curIllustName);
            Util.ATLAS.ChangeAtlasWithSprite(illust_02.transform.GetComponent<UISprite>(), nextIllustAtlasName, nextIllustName);

            UILabel c_name = illust_02.transform.GetChild(8).gameObject.transform.GetComponent<UILabel>();
            UILabel ctype_name = illust_02.transform.GetChild(9).gameObject.transform.GetComponent<UILabel>();

            string creature_name = Util.GameContents.GetCreatureGradeColorName(_target.tableIndex);
            string creature_type_name = TableCreature.GetRace(_target.tableIndex).ToString();

            c_name.text = creature_name;
            ctype_name.text = creature_type_name;

            GameObject star_01 = illust_02.transform.GetChild(0).gameObject;
            GameObject star_02 = illust_02.transform.GetChild(1).gameObject;
            GameObject star_03 = illust_02.transform.GetChild(2).gameObject;
            GameObject star_04 = illust_02.transform.GetChild(3).gameObject;
            GameObject star_05 = illust_02.transform.GetChild(4).gameObject;
            GameObject star_06 = illust_02.transform.GetChild(5).gameObject;
            GameObject star_07 = illust_02.transform.GetChild(6).gameObject;
            GameObject star_08 = illust_02.transform.GetChild(7).gameObject;

            // Timeline from here: wait 1 s, then the effect and summon sound; wait 2.4 s, flash
            // white; wait 0.5 s, swap illustrations; wait 0.5 s, element effect and stars; wait 3
            // s, result. That is about 7.4 seconds before ResultGambleDirection starts on its own.
            yield return new WaitForSeconds(1f);

            GameObject creature_eff_01 = ResourceLoader.CreatePrefab("EffectCombat/", "eff_creature_gotcha_01.prefab", evolutionbg_01.transform);
            creature_eff_01.name = "_gacha_eff_01";
            creature_eff_01.transform.localPosition = new Vector3(0f, -90f, 0f);

            Util.SOUND.PlaySound(p_audio, _gacha_summon, true);

            // During the opening tutorial the done button stays hidden, so the sequence plays to
            // its end.
            if (!MonoSingleton<TutorialHandler>.instance.isOpenDirection)
                _done.gameObject.SetActive(true); 

            yield return new WaitForSeconds(2.4f);

            // These calls fade to white and back, the second with 0.5 as its last argument. The
            // illustration swap happens after the first 0.5-second wait, between the two calls.
            MonoSingleton<Directors>.instance.ScreenColorTo(colTo, colFrom, 0.5f, 0f);
            MonoSingleton<Directors>.instance.ScreenColorTo(colFrom, colTo, 0.5f, 0.5f);

            yield return new WaitForSeconds(0.5f);

            illust_01.SetActive(false);
            illust_02.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            // Child 1 of the scene is the lower layer that the element effect is parented to. Only
            // Fire, Water, Forest, Light and Dark create an effect, and each is named
            // _gacha_eff_02.
            GameObject effLower = evolutionbg_01.transform.GetChild(1).gameObject;
            ElementalType type = TableCreature.GetElemental(_target.tableIndex);

            if (type == ElementalType.Fire)
            {
                GameObject creature_eff_02 = ResourceLoader.CreatePrefab("EffectCombat/", "eff_creature_gotcha_fire.prefab", effLower.transform);
                creature_eff_02.transform.localPosition = new Vector3(0f, -40f, 0f);
                creature_eff_02.name = "_gacha_eff_02";
            }

            if (type == ElementalType.Water)
            {
                GameObject creature_eff_02 = ResourceLoader.CreatePrefab("EffectCombat/", "eff_creature_gotcha_water.prefab", effLower.transform);
                creature_eff_02.transform.localPosition = new Vector3(0f, -40f, 0f);
                creature_eff_02.name = "_gacha_eff_02";
            }

            if (type == ElementalType.Forest)
            {
                GameObject creature_eff_02 = ResourceLoader.CreatePrefab("EffectCombat/", "eff_creature_gotcha_forest.prefab", effLower.transform);
                creature_eff_02.transform.localPosition = new Vector3(0f, -40f, 0f);
                creature_eff_02.name = "_gacha_eff_02";
            }

            if (type == ElementalType.Light)
            {
                GameObject creature_eff_02 = ResourceLoader.CreatePrefab("EffectCombat/", "eff_creature_gotcha_light.prefab", effLower.transform);
                creature_eff_02.transform.localPosition = new Vector3(0f, -40f, 0f);
                creature_eff_02.name = "_gacha_eff_02";
            }

            if (type == ElementalType.Dark)
            {
                GameObject creature_eff_02 = ResourceLoader.CreatePrefab("EffectCombat/", "eff_creature_gotcha_dark.prefab", effLower.transform);
                creature_eff_02.transform.localPosition = new Vector3(0f, -40f, 0f);
                creature_eff_02.name = "_gacha_eff_02";
            }

            // rarity counts from 1 and the star children from 0, so rarity 4 passes child 3 here
            // together with the transcendence level.
            Util.GameContents.GetOneStarImgName(illust_02.transform.GetChild(rarity - 1), _target.transcendenceLevel);

            // Rarity picks one star object and a result sound: 1 and 2 use _gacha_result_01, 3 and
            // 4 use _gacha_result_02, and 5 to 8 use _gacha_result_03. For example, rarity 6 turns
            // on star_06 (child 5) and plays _gacha_result_03.
            if (rarity == 1)
            {
                star_01.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_01, true);
            }

            if (rarity == 2)
            {
                star_02.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_01, true);
            }

            if (rarity == 3)
            {
                star_03.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_02, true);
            }

            if (rarity == 4)
            {
                star_04.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_02, true);
            }

            if (rarity == 5)
            {
                star_05.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_03, true);
            }

            if (rarity == 6)
            {
                star_06.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_03, true);
            }

            if (rarity == 7)
            {
                star_07.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_03, true);
            }

            if (rarity == 8)
            {
                star_08.SetActive(true);
                Util.SOUND.PlaySound(p_audio, _gacha_result_03, true);
            }

            // The name and race labels filled earlier are shown only now, together with the stars.
            illust_02.transform.GetChild(8).gameObject.SetActive(true);
            illust_02.transform.GetChild(9).gameObject.SetActive(true);

            GameObject creature_eff_03 = GameObject.Find("_gacha_eff_02").gameObject;

            yield return new WaitForSeconds(3f);

            StartCoroutine("ResultGambleDirection");
        }

        public override void ClosePopup()
        {
            // Stops the running sequence so that it can't start ResultGambleDirection a second
            // time after its final wait.
            StopCoroutine("RunAni");

            StartCoroutine("ResultGambleDirection");
        }

        private IEnumerator ResultGambleDirection()
        {
            // Hiding the button prevents a second press, and with it hidden, Update stops watching
            // Escape.
            _done.gameObject.SetActive(false);
            GameObject _directionParent = GetPart<GameObject>(ChildParts.Direction);

            AudioSource bgm_01 = GameObject.Find("BGM").gameObject.transform.GetComponent<AudioSource>();
            GameObject evolutionbg_01 = _directionParent.transform.Find("evolutionbg_001").gameObject;

            Color colFrom = new Color(0f, 0f, 0f, 0f);
            Color colTo = new Color(0f, 0f, 0f, 1f);

            // Fades to black and back; the music and scene are handled after the first 0.5 s,
            // while the screen is dark.
            MonoSingleton<Directors>.instance.ScreenColorTo(colFrom, colTo, 0.5f, 0f);
            MonoSingleton<Directors>.instance.ScreenColorTo(colTo, colFrom, 0.5f, 0.5f);

            yield return new WaitForSeconds(0.5f);

            bgm_01.volume = _bgmVolume;

            // Destroying the instantiated scene also removes the effects parented under it.
            Object.Destroy(evolutionbg_01);

            yield return new WaitForSeconds(0.5f);

            // After the second 0.5 s the creature view opens, and outside the opening tutorial the
            // new creature's popup opens on top of it.
            ContentsViewBase.GetView(ViewNo.Creature).OpenView();

            if (!MonoSingleton<TutorialHandler>.instance.isOpenDirection)
            {
                CreaturePopup popup = (CreaturePopup)PopupBase.GetPopup(PopupUINo.CreaturePopup);
                popup.OpenPopup(_target);
            }

            if (MonoSingleton<TutorialHandler>.instance.isOpenDirection)
                MonoSingleton<TutorialHandler>.instance.isOpenDirection = false;

            // Releases the back key blocked in OpenDirection, just before the base close.
            ContentsViewBase._backController.isNotBackKey = false;

            base.ClosePopup();
        }
    }
}
