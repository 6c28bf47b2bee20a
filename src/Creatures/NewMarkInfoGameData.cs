/*
 * Saves and restores NewMarkInfo's new-mark flags as one binary file per user. After the
 * GAMEDATA_FILE header, the body is an int count followed by that many pairs of int category and
 * bool isShow, leaving out DISABLE_BY_OPEN entries. Loading passes each pair to
 * NewMarkInfo.AddNewMarkByFileLoad.
 */
using System.IO;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// 캐싱할 데이터
    ///  - 갯수
    ///  - 카테고리
    ///  - IsShowNewMark 여부
    /// </summary>
    public class NewMarkInfoGameData : GAMEDATA_FILE
    {
        private NewMarkInfo _newMarkInfoInstance;
        
        public NewMarkInfoGameData() : base(GameDataType.NewMarkInfo)
        {
            _newMarkInfoInstance = GSingleton<NewMarkInfo>.instance;
        }

        public override string GetFileFullPath()
        {
            // The path is built once, on the first call, from the user id at that time, and is
            // reused afterwards.
            if (string.IsNullOrEmpty(_fileFullPath))
            {
                var sb = new System.Text.StringBuilder();
                sb.Append(Application.persistentDataPath);
                sb.Append("/newmarkinfo_");
                sb.Append(GSingleton<StorageUser>.instance.userId);
                sb.Append(".data");
                _fileFullPath = sb.ToString();
            }
            return _fileFullPath;
        }

        protected override void SaveData(BinaryWriter binWriter)
        {
            // DISABLE_BY_OPEN 타입은 저장하지 않음.
            var NewMarkDataEnumerator = NewMarkInfo.instance.dicNewMarkData.GetEnumerator();
            NewMarkData markData = null;

            // A first pass counts the entries to write, because the count must come before them in
            // the file.
            int totalSaveCount = 0;
            while (NewMarkDataEnumerator.MoveNext())
            {
                markData = NewMarkDataEnumerator.Current.Value;
                if (markData.markType == MARK_TYPE.DISABLE_BY_OPEN)
                    continue;

                ++totalSaveCount;
            }

            NewMarkDataEnumerator = NewMarkInfo.instance.dicNewMarkData.GetEnumerator();
            binWriter.Write(totalSaveCount);

            int category = 0;
            bool isShow = false;
            while (NewMarkDataEnumerator.MoveNext())
            {
                markData = NewMarkDataEnumerator.Current.Value;
                if (markData.markType == MARK_TYPE.DISABLE_BY_OPEN)
                    continue;

                category = (int)markData.category;
                isShow = markData.IsShowNewMark();

                binWriter.Write(category);
                binWriter.Write(isShow);
            }
        }

        protected override bool LoadData(BinaryReader binReader)
        {
            int totalCount = binReader.ReadInt32();

            NM_CATEGORY category = NM_CATEGORY.NONE;
            bool isShow = false;
            for (int i = 0; i < totalCount; i++)
            {
                category = (NM_CATEGORY)binReader.ReadInt32();
                isShow = binReader.ReadBoolean();
                // Adds or updates the category. LoadData returns true unless a read throws, which
                // LoadFile reports as Exception.
                NewMarkInfo.instance.AddNewMarkByFileLoad(category, isShow);
            }

            return true;
        }
    }
}
