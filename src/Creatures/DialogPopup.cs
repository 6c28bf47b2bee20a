/*
 * Drives one on-screen dialogue box that plays lines from a text file loaded from the TextData
 * resource folder. LoadDialog hands the file to a DialogData object and marks an event as running,
 * and OpenDialogBox then shows the box, plays the open and portrait tweens and pulls the first
 * line through GoNextText. GoNextText is the one step function. It takes the next line, reacts to
 * the hide, end-of-talk and end-of-file markers, and otherwise shows the text and schedules itself
 * again with Invoke. Lines therefore advance on that timer, on Escape, or on a click forwarded by
 * DialogPopupOnClick. Closing cancels the timer and undoes any pause this popup set.
 */
using System.Text;
using UnityEngine;
using Util;
using Debug = System.Diagnostics.Debug;

namespace Creatures
{
    public class DialogPopup : MonoSingleton<DialogPopup>
    {
        #region UGUI

        /// <summary>
        /// Shared across the game: set when a dialog file is loaded and cleared only at end of file
        /// or on skip, not on an end-of-talk close, so it stays true across several open and close
        /// rounds of one file.
        /// </summary>
        public static bool _isRunningEvent = false;

        public bool isOpen
        {
            get
            {
                return _isOpen;
            }
        }

        private GameObject _contentsRoot;
        private UILabel _contents;
        private UILabel _talkerName;
        private UISprite _illust;
        private UISprite _dialogIllust;
        private UISprite _sprPortrait;
        private UIButton _skipButton;
        private GameObject _dialogPopup;
        /// <summary>
        /// Set when a line holds the hide marker and cleared at the start of the next GoNextText
        /// call.
        /// </summary>
        private bool _isHideWindow = false;
        /// <summary>
        /// Mirrors the background state last applied, so GoNextText toggles the background only
        /// when the dialog data asks for a different one.
        /// </summary>
        private bool _isHideBackground = false;
        private bool _isOpen = false;
        /// <summary>
        /// True only when this popup set Time.timeScale to 0; CloseDialogBox uses it to decide
        /// whether to restore time, and the tweens use it to run on unscaled time.
        /// </summary>
        private bool _isPauseGame = false;
        /// <summary>
        /// Chooses which sprite PortraitAnimation moves: the dialog illustration when the creature
        /// has a dedicated dialog atlas, otherwise the plain illustration.
        /// </summary>
        private bool _isDialogIllust = false;
        /// <summary>
        /// Base horizontal offset for the portrait slide; with the default 20, a right entry starts
        /// at x 60, overshoots to 16 and settles at 20.
        /// </summary>
        private float _alignRightPosX = 20.0f;
        /// <summary>
        /// Holds the loaded lines and the current speaker info; the same object is reused for every
        /// file and emptied by ResetDialogData at end of file or on skip.
        /// </summary>
        private DialogData _curDialog = new DialogData();
        private UtilAndroidBackKey _utilAndroidBackkey;
        /// <summary>
        /// Default y for the dialog illustration; Awake replaces it with the value on the prefab's
        /// DialogPopupValue component.
        /// </summary>
        private float _dialogIllustYPos = 120.0f;
        private GameObject _dialogBg;

        /// <summary>
        /// Indices into the child list that UI.GetUIChildList returns for the popup prefab, so the
        /// order of the prefab's children has to match these values.
        /// </summary>
        enum Parts
        {
            Background = 0,
            Contents,
            Illust,
            DialogIllust,
        };

        /// <summary>
        /// Indices into the child list of the contents root; numbering starts at 1, so index 0 of
        /// that list is not used here.
        /// </summary>
        private enum ContentsParts
        {
            Contents = 1,
            TalkerName,
            SkipButton,
            Portrait,
        };

        /// <summary>
        /// Builds the popup from the SystemPrefab resource under this object and starts it hidden,
        /// 300 units below its parent origin. It caches each widget by its child index, and the
        /// skip button is wired to TutorialSkip here.
        /// </summary>
        void Awake()
        {
            _dialogPopup = Creatures.ResourceLoader.CreatePrefab("SystemPrefab", "DialogPopup", transform);
            _dialogPopup.SetActive(false);
            _dialogPopup.transform.localPosition = Vector3.down * 300.0f;

            var value = _dialogPopup.GetComponent<DialogPopupValue>();
            _dialogIllustYPos = value._dialogIllustYPos;

            var childList = UI.GetUIChildList<GameObject>(_dialogPopup.gameObject);
            _illust = childList[(int)Parts.Illust].GetComponent<UISprite>();
            _dialogIllust = childList[(int)Parts.DialogIllust].GetComponent<UISprite>();

            _contentsRoot = childList[(int)Parts.Contents];
            var childContentsList = UI.GetUIChildList<GameObject>(_contentsRoot);
            _contents = childContentsList[(int)ContentsParts.Contents].GetComponent<UILabel>();
            _talkerName = childContentsList[(int)ContentsParts.TalkerName].GetComponent<UILabel>();
            _skipButton = childContentsList[(int)ContentsParts.SkipButton].GetComponent<UIButton>();
            EventDelegate.Add(_skipButton.onClick, TutorialSkip);
            _sprPortrait = childContentsList[(int)ContentsParts.Portrait].GetComponent<UISprite>();

            // If no object with that name exists yet, the field stays null.
            FindAndroidBackKey();
            _dialogBg = childList[(int)Parts.Background];
        }


        void FindAndroidBackKey()
        {
            // Returns early once the helper is found, so repeated calls skip the scene-wide
            // GameObject.Find.
            if (_utilAndroidBackkey != null) return;

            GameObject gameObjAndroidBackkey = GameObject.Find("UtilAndroidBackKey");
            if (gameObjAndroidBackkey != null)
            {
                _utilAndroidBackkey = gameObjAndroidBackkey.GetComponent<UtilAndroidBackKey>();
            }
        }

        /// <summary>
        /// Escape advances the dialog only while the box is active, and only in the Windows or
        /// macOS editor or on Android, where Unity reports the back button as Escape.
        /// </summary>
        void Update()
        {
            if (_dialogPopup.activeSelf == false)
            {
                return;
            }

            if ((Application.platform == RuntimePlatform.WindowsEditor)
               || (Application.platform == RuntimePlatform.OSXEditor)
               || (Application.platform == RuntimePlatform.Android))
            {
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                    GoNextText();
                }
            }
        }


        /// <summary>
        /// Time.timeScale is restored only if this popup paused the game, so a pause set by other
        /// code is left alone. The pending auto-advance is cancelled, so the next line waits for
        /// the next open.
        /// </summary>
        public void CloseDialogBox()
        {
            CancelInvoke("GoNextText");

            if (_isPauseGame)
            {
                _isPauseGame = false;
                Time.timeScale = 1;
            }

            _dialogPopup.gameObject.SetActive(false);
            _isOpen = false;
        }

        /// <summary>
        /// Opens without pausing the game.
        /// </summary>
        public void OpenDialogBox()
        {
            OpenDialogBox(false);
        }

        /// <summary>
        /// Shows the box, replays the open and portrait tweens and shows the next line at once.
        /// Passing false leaves an earlier pause by this popup in place, because _isPauseGame is
        /// only ever set here, never cleared.
        /// </summary>
        public void OpenDialogBox(bool isPause)
        {
            if (isPause)
            {
                _isPauseGame = isPause;
                // Freezes scaled time; the line timer uses Invoke, which runs on scaled time, so
                // lines will not auto-advance while paused. The open and portrait tweens run on
                // unscaled time then.
                Time.timeScale = 0;
            }

            _dialogPopup.gameObject.SetActive(true);
            _isOpen = true;
            PlayOpenAnimationForContents();
            // Animates with the speaker align already held in _curDialog, before GoNextText pops
            // the next line; if that line changes speaker, GoNextText replays both animations.
            PortraitAnimation(_curDialog.align);
            GoNextText();
        }

        /// <summary>
        /// Loads the named file from the TextData resource folder into the shared DialogData and
        /// marks an event as running. It does not show the box, so OpenDialogBox has to follow
        /// before anything appears.
        /// </summary>
        public void LoadDialog(string dialogName)
        {
            LOG.DebugLog("LoadDialog() = " + dialogName);

            _isRunningEvent = true;
            
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("TextData/");
            var createPath = stringBuilder.ToString();
            
            var nameBuilder = new StringBuilder();
            nameBuilder.Append(dialogName);
            
            _curDialog.LoadDialogData(createPath, nameBuilder.ToString());
        }

        /// <summary>
        /// Stores the callbacks on the DialogData after loading; nothing in this class invokes
        /// them.
        /// </summary>
        public void LoadDialog(string dialogName, params EventDelegate.Callback[] completeCallFunc)
        {
            this.LoadDialog(dialogName);
            _curDialog.completeCallFunc = completeCallFunc;
        }

        /// <summary>
        /// Records the state even when the background object is missing, so the comparison in
        /// GoNextText stays in step.
        /// </summary>
        public void HideBackground(bool isHide)
        {
            _isHideBackground = isHide;
            if (_dialogBg != null)
            {
                _dialogBg.SetActive(!isHide);
            }
        }

        public void HideWindow(bool isHide)
        {
            _isHideWindow = isHide;
        }

        /// <summary>
        /// Advances one line. Each call first cancels the pending timed call, so a manual advance
        /// replaces the timer instead of adding a second one.
        /// </summary>
        public void GoNextText()
        {
            CancelInvoke("GoNextText");

            // A hidden window lasts for one line only, because the next advance clears it.
            if (_isHideWindow)
            {
                HideWindow(false);
            }

            if (_curDialog == null)
            {
                return;
            }

            var popDialog = _curDialog.PopDialogLine();
            // Background visibility is read from the data after the pop, so a line can switch it
            // on or off; it is applied only when it differs from the last state set.
            if (_isHideBackground != _curDialog.isHideBackground)
            {
                HideBackground(_curDialog.isHideBackground);
            }

            // The hide marker is matched anywhere in the line. Such a line shows no text and
            // schedules no timer, so the next advance has to come from a click or Escape.
            if (popDialog.Contains(DialogData.HideDialog))
            {
                HideWindow(true);
            }
            else if (popDialog == DialogData.EndOfFile)
            {
                // End of file empties the data and ends the event before closing. End of talk
                // closes but keeps the remaining lines and the event flag, so a later
                // OpenDialogBox continues the same file.
                _curDialog.ResetDialogData();
                _isRunningEvent = false;
                CloseDialogBox();
            }
            else if (popDialog == DialogData.EndOfTalk)
            {
                CloseDialogBox();
            }
            else
            {
                // Speaker info is applied only when the data flags a change, so consecutive lines
                // by the same speaker don't restart the portrait slide.
                if (_curDialog.isChangedInfo)
                {
                    SetDialogInfo(_curDialog.talkerName, _curDialog.creatureNo, _curDialog.align, _curDialog.isFlip);
                    PlayOpenAnimationForContents();
                    PortraitAnimation(_curDialog.align);
                    _curDialog.isChangedInfo = false;
                }

                // Turns the two-character sequence backslash n from the text file into a real line
                // break.
                _contents.text = popDialog.Replace("\\n", "\n");

                // Schedules the auto-advance after the pass time that the table returns for
                // argument 1.
                Invoke("GoNextText", TableInitData.GetDialogPassTimeSec(1));
            }
        }

        /// <summary>
        /// Sets the speaker name and picks the art. For a creature number above 0, it loads the
        /// dedicated dialog illustration if the table names an atlas other than None, and the plain
        /// illustration otherwise; a failed atlas load leaves that sprite hidden. For 0 or below,
        /// both illustrations stay hidden, the portrait is unchanged and _isDialogIllust keeps its
        /// previous value.
        /// </summary>
        private void SetDialogInfo(string talkerName, int creatureNo, string portraitAlign, bool isFlip)
        {
            _illust.enabled = false;
            _dialogIllust.enabled = false;

            _talkerName.text = talkerName;
            if (creatureNo > 0)
            {
                _isDialogIllust = false;
                string illustAtlasName = string.Empty;
                string dialogIllustName = string.Empty;

                illustAtlasName = TableCreature.GetDialogIllustAtlasName(creatureNo);
                if (!illustAtlasName.Equals("None"))
                {
                    _isDialogIllust = true;
                    dialogIllustName = TableCreature.GetDialogIllustName(creatureNo);
                    if (ATLAS.ChangeAtlasWithSprite(_dialogIllust, illustAtlasName, dialogIllustName)) // load illust
                    {
                        _dialogIllust.enabled = true;
                        _dialogIllust.flip = isFlip ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing;
                    }
                    else
                    {
                        _dialogIllust.enabled = false;
                    }
                }
                else
                {
                    _isDialogIllust = false;
                    illustAtlasName = TableCreature.GetIllustAtlasName(creatureNo);
                    dialogIllustName = TableCreature.GetIllustName(creatureNo);
                    bool succeed = true;
                    {
                        succeed = ATLAS.ChangeAtlasWithSprite(_illust, illustAtlasName, dialogIllustName); // load illust
                    }
                    if (succeed)                                                                       // load illust
                    {
                        _illust.enabled = true;
                        _illust.flip = isFlip ? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing;
                    }
                    else
                    {
                        _illust.enabled = false;
                    }
                }
                // potrait
                ATLAS.ChangeAtlasWithSprite(_sprPortrait, TableCreature.GetIngamePotraitAtlasName(creatureNo), TableCreature.GetInGamePortraitName(creatureNo));
            }
            else
            {
                _illust.enabled = false;
            }
        }

        /// <summary>
        /// Slides the active illustration in from the side named by align. It starts at three
        /// offsets out, eases to 0.8 of the offset in 0.15 s, then settles at the offset 0.1 s
        /// later, while fading from 0 to 1 over 0.3 s. Any other align places it at the centre and
        /// plays a 0.1 s scale tween.
        /// </summary>
        public void PortraitAnimation(string align)
        {
            UISprite targetObj = null;

            Vector3 pos1, pos2, pos3, pos4, pos5, pos6, pos7;
            if (_isDialogIllust)
            {
                targetObj = _dialogIllust;

                pos1 = new Vector3(Vector3.right.x * _alignRightPosX * 3.0f, _dialogIllustYPos, 0); //right
                pos2 = new Vector3(Vector3.left.x * _alignRightPosX * 3.0f, _dialogIllustYPos, 0); //left
                pos3 = new Vector3(Vector3.right.x * _alignRightPosX * 0.8f, _dialogIllustYPos, 0); //right
                pos4 = new Vector3(Vector3.left.x * _alignRightPosX * 0.8f, _dialogIllustYPos, 0); //left
                pos5 = new Vector3(Vector3.right.x * _alignRightPosX, _dialogIllustYPos, 0); //right
                pos6 = new Vector3(Vector3.left.x * _alignRightPosX, _dialogIllustYPos, 0); //left
                // The centre position for the dialog illustration reuses the plain illustration's
                // current x.
                pos7 = new Vector3(_illust.transform.localPosition.x, _dialogIllustYPos, 0);
            }

            else
            {
                targetObj = _illust;
                pos1 = Vector3.right * _alignRightPosX * 3.0f + Vector3.down * 220.0f; //right
                pos2 = Vector3.left * _alignRightPosX * 3.0f + Vector3.down * 220.0f; //left
                pos3 = Vector3.right * _alignRightPosX * 0.8f + Vector3.down * 220.0f; //right
                pos4 = Vector3.left * _alignRightPosX * 0.8f + Vector3.down * 220.0f; //left
                pos5 = Vector3.right * _alignRightPosX + Vector3.down * 220.0f; //right
                pos6 = Vector3.left * _alignRightPosX + Vector3.down * 220.0f; //left
                pos7 = Vector3.down * 220.0f;

            }

            // Alpha is zeroed and every iTween on the sprite and its children is destroyed first,
            // so a new slide does not run alongside a leftover one.
            targetObj.alpha = 0.0f;
            var tweens = targetObj.GetComponentsInChildren<iTween>(true);
            foreach (var v in tweens)
            {
                Destroy(v);
            }

            if (align == "right")
            {
                targetObj.transform.localPosition = pos1;
                TweenAlpha.Begin(targetObj.gameObject, 0.3f, 1.0f);
                // ignoretimescale follows _isPauseGame, so the tweens still move while this popup
                // holds time at 0.
                iTween.MoveTo(targetObj.gameObject, iTween.Hash("position", pos3, "easeType", "easeOutQuad", "time", 0.15f, "islocal", true, "ignoretimescale", _isPauseGame));
                iTween.MoveTo(targetObj.gameObject, iTween.Hash("position", pos5, "delay", 0.15f, "easeType", "easeInQuad", "time", 0.1f, "islocal", true, "ignoretimescale", _isPauseGame));
            }

            else if (align == "left")
            {
                TweenAlpha.Begin(targetObj.gameObject, 0.3f, 1.0f);
                targetObj.transform.localPosition = pos2;
                iTween.MoveTo(targetObj.gameObject, iTween.Hash("position", pos4, "easeType", "easeOutQuad", "time", 0.15f, "islocal", true, "ignoretimescale", _isPauseGame));
                iTween.MoveTo(targetObj.gameObject, iTween.Hash("position", pos6, "easeType", "easeInQuad", "delay", 0.15f, "time", 0.1f, "islocal", true, "ignoretimescale", _isPauseGame));
            }
            else
            {
                Vector3 scale = targetObj.transform.localScale;
                TweenAlpha.Begin(targetObj.gameObject, 0.3f, 1.0f);
                targetObj.transform.localPosition = pos7;
                // The target is the scale read just above, so this tween keeps the size as it is.
                iTween.ScaleTo(targetObj.gameObject, iTween.Hash("x", scale.x, "y", scale.y, "time", 0.1f, "ignoretimescale", _isPauseGame));
            }
        }

        /// <summary>
        /// Pops the text panel: it bounces from 0.98 to 1.01 over 0.2 s, then a second tween
        /// delayed by that same 0.2 s brings it to 1, so the two do not overlap.
        /// </summary>
        void PlayOpenAnimationForContents()
        {
            _contentsRoot.transform.localScale = new Vector3(0.98f, 0.98f, 1);
            iTween.ScaleTo(_contentsRoot,
                iTween.Hash("scale", new Vector3(1.01f, 1.01f, 1f),
                    "time", 0.2f,
                    "easeType", iTween.EaseType.easeInOutBounce,
                    "ignoretimescale", _isPauseGame));

            iTween.ScaleTo(_contentsRoot,
                iTween.Hash("scale", new Vector3(1f, 1f, 1f),
                    "time", 0.05f,
                    "delay", 0.2f,
                    "ignoretimescale", _isPauseGame));
        }

        /// <summary>
        /// Skip button handler: drops the rest of the file and ends the event at once, the same
        /// outcome as reaching end of file.
        /// </summary>
        private void TutorialSkip()
        {
            CancelInvoke("GoNextText");
            _curDialog.ResetDialogData();
            _isRunningEvent = false;
            CloseDialogBox();
        }

        #endregion UGUI
    }

}
