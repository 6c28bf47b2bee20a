using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// One dialogue script from TextData, popped a line at a time. The file is a table: a header
    /// row, then one row a line with talkerName, creatureNo, align (right, left or centre), isFlip,
    /// isHideBackground and the text, tab-separated. A row with a creatureNo (0 for none) sets the
    /// speaker; one without keeps the last. A text of EndOfTalk closes the box there, and a text
    /// holding HideDialog hides the window until the next advance.
    /// </summary>
    public class DialogData
    {
        public const string HideDialog = "HideDialog";
        public const string EndOfTalk = "EndOfTalk";
        public const string EndOfFile = "EndOfFile";

        enum Column
        {
            TalkerName = 0,
            CreatureNo,
            Align,
            IsFlip,
            IsHideBackground,
            Text,
        };

        private List<string[]> _lineList = new List<string[]>();
        private int _lineIndex;
        private string _talkerName = string.Empty;
        private int _creatureNo;
        private string _align = string.Empty;
        private bool _isFlip;
        private bool _isHideBackground;
        private bool _isChangedInfo;

        /// <summary>
        /// Run once by ResetDialogData, when the dialogue ends or is skipped.
        /// </summary>
        public EventDelegate.Callback[] completeCallFunc;

        public string talkerName { get { return _talkerName; } }
        public int creatureNo { get { return _creatureNo; } }
        public bool isFlip { get { return _isFlip; } }
        public bool isHideBackground { get { return _isHideBackground; } }

        /// <summary>
        /// The speaker's side: the first line's before the first pop, then the last speaker's.
        /// </summary>
        public string align { get { return _align; } }

        /// <summary>
        /// Raised when a popped line changes the speaker; the reader clears it once it has shown
        /// the speaker.
        /// </summary>
        public bool isChangedInfo
        {
            get { return _isChangedInfo; }
            set { _isChangedInfo = value; }
        }

        /// <summary>
        /// Clears the last dialogue, its callbacks included, and reads the file folder + name.
        /// A missing file gives a dialogue with no line.
        /// </summary>
        public void LoadDialogData(string folder, string name)
        {
            Clear();
            TextAsset textAsset = (TextAsset)ResourceLoader.LoadResource(folder + name, typeof(TextAsset));
            if (textAsset == null)
            {
                return;
            }

            string[] lineString = textAsset.text.Split('\n');
            // Line 0 is the header.
            for (int i = 1; i < lineString.Length; ++i)
            {
                string[] splitData = lineString[i].Split('\r')[0].Split('\t');
                if (splitData.Length <= (int)Column.Text) continue;
                _lineList.Add(splitData);
            }

            if (_lineList.Count > 0 && _lineList[0][(int)Column.CreatureNo].Length > 0)
            {
                SetInfo(_lineList[0]);
            }
        }

        /// <summary>
        /// The next line's text, or EndOfFile once there is none.
        /// </summary>
        public string PopDialogLine()
        {
            if (_lineIndex >= _lineList.Count)
            {
                return EndOfFile;
            }

            string[] line = _lineList[_lineIndex++];
            _isHideBackground = line[(int)Column.IsHideBackground] == "1";
            if (line[(int)Column.CreatureNo].Length > 0)
            {
                SetInfo(line);
            }
            return line[(int)Column.Text];
        }

        /// <summary>
        /// Ends the dialogue: clears it, then runs its callbacks once.
        /// </summary>
        public void ResetDialogData()
        {
            EventDelegate.Callback[] callbacks = completeCallFunc;
            Clear();
            if (callbacks == null)
            {
                return;
            }
            foreach (EventDelegate.Callback callback in callbacks)
            {
                callback();
            }
        }

        private void SetInfo(string[] line)
        {
            string talkerName = line[(int)Column.TalkerName];
            int creatureNo = System.Convert.ToInt32(line[(int)Column.CreatureNo]);
            string align = line[(int)Column.Align];
            bool isFlip = line[(int)Column.IsFlip] == "1";
            // The first line always shows its speaker.
            if (_lineIndex <= 1 || talkerName != _talkerName || creatureNo != _creatureNo || align != _align || isFlip != _isFlip)
            {
                _isChangedInfo = true;
            }
            _talkerName = talkerName;
            _creatureNo = creatureNo;
            _align = align;
            _isFlip = isFlip;
        }

        private void Clear()
        {
            _lineList.Clear();
            _lineIndex = 0;
            _talkerName = string.Empty;
            _creatureNo = 0;
            _align = string.Empty;
            _isFlip = false;
            _isHideBackground = false;
            _isChangedInfo = false;
            completeCallFunc = null;
        }
    }
}
