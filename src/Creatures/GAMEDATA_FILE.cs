/*
 * Base for binary save files, one per data type. Each file is a header of the data type and the
 * version as two 32-bit ints, then a body that a subclass writes in SaveData and reads back in
 * LoadData. Building a subclass instance stamps it with the current version from FileVersion and
 * registers it in a static map keyed by data type, so GetInstance and DeleteAllGameData reach the
 * latest instance of each type. LoadFile reads the header and then loads the body, tries
 * Migration, or deletes the file when the version does not match. SaveFile writes the whole file
 * beside the target and then moves it into place.
 */
using UnityEngine;
using System;
using System.IO;

namespace Creatures
{
    [Serializable]
    public abstract class GAMEDATA_FILE
    {
        /// <summary>
        /// LoadDataHeader overwrites this with the value read from the file, so after a load it
        /// holds the type that the header recorded.
        /// </summary>
        public GameDataType _dataType;
        /// <summary>
        /// The constructor sets this to the current version. A header read replaces it with the
        /// file's version, and deleting a mismatched file sets it back to current.
        /// </summary>
        public int _version;
        /// <summary>
        /// When true, a version mismatch calls Migration instead of deleting the file. The base
        /// Migration always returns false, so only a subclass override can report success.
        /// </summary>
        public bool _isMigration;
        /// <summary>
        /// A subclass fills this in GetFileFullPath and reuses it from then on; it stays empty
        /// until then.
        /// </summary>
        public string _fileFullPath = string.Empty;

        /// <summary>
        /// Shared by all subclasses. It holds one instance per data type, the one constructed most
        /// recently.
        /// </summary>
        protected static System.Collections.Generic.Dictionary<GameDataType, GAMEDATA_FILE> _dicInstance = new System.Collections.Generic.Dictionary<GameDataType, GAMEDATA_FILE>();

        public GAMEDATA_FILE(GameDataType dataType)
        {
            _dataType = dataType;
            FileVersion.SetVersion(_dataType, ref _version);

            // 이미 _dicInstance에 데이터 타입에 해당하는 인스턴스가 등록되어있다면 지우고
            // 새롭게 인스턴스가 들어온것으로 판단해 다시 만들어준다
            if (_dicInstance.ContainsKey(_dataType))
                _dicInstance.Remove(_dataType);
            _dicInstance.Add(dataType, this);
        }

        public virtual bool Migration(BinaryReader binReader)
        {    
            // With this base behaviour a mismatched file is reported as NotSameVersion even when
            // _isMigration is set.
            return false;
        }   
       
        public abstract string GetFileFullPath();
        protected abstract void SaveData(BinaryWriter binWriter);
        protected abstract bool LoadData(BinaryReader binReader);

        /// <summary>
        /// Returns null when no instance of that type has been constructed yet.
        /// </summary>
        public static GAMEDATA_FILE GetInstance(GameDataType datatype)
        {
            GAMEDATA_FILE gameDataFile = null;
            _dicInstance.TryGetValue(datatype, out gameDataFile);
            return gameDataFile;
        }

        /// <summary>
        /// Deletes the file of every registered instance. DeleteFile logs a failed delete, so one
        /// failure does not stop the loop.
        /// </summary>
        public static void DeleteAllGameData()
        {
            var enumerator = _dicInstance.GetEnumerator();
            while (enumerator.MoveNext()) 
            { 
                if (enumerator.Current.Value != null)
                    enumerator.Current.Value.DeleteFile();
            }
        }

        /// <summary>
        /// A null or empty path means GetFileFullPath. Results: NoExist when the file is absent,
        /// LoadSuccess, and Exception when LoadData returns false or anything throws, for example
        /// on a file shorter than the 8-byte header. A version mismatch gives Mirgation or
        /// NotSameVersion.
        /// </summary>
        public GameDataError LoadFile(string fullPath = null)
        {
            string strLoadFileFullPath = string.Empty;
            if (string.IsNullOrEmpty(fullPath))
                strLoadFileFullPath = GetFileFullPath();
            else
                strLoadFileFullPath = fullPath;

            if (!File.Exists(strLoadFileFullPath))
                return GameDataError.NoExist;

            bool isSuccess = false;
            FileStream fs = null;
            BinaryReader binReader = null;
            GameDataError returnError = GameDataError.None;
            try
            {
                fs = new FileStream(strLoadFileFullPath, FileMode.Open, FileAccess.Read);
                binReader = new BinaryReader(fs);

                // This must run first. It moves the reader past the header and sets _version,
                // which the check below compares with the current version.
                LoadDataHeader(binReader);
                
                // 버전체크하고 안맞을경우 마이그레이션 여부를 체크한다
                if (FileVersion.CheckVersion(_dataType, _version))
                {
                    if (LoadData(binReader))
                        returnError = GameDataError.LoadSuccess;
                    else
                        returnError = GameDataError.Exception;
                }
                else
                {
                    // 마이그레이션 허용형이라면 마이그레이션을 시도한다
                    if (_isMigration)
                    {
                        // A migration that succeeds is reported as Mirgation, one that fails as
                        // NotSameVersion.
                        isSuccess = Migration(binReader);
                    }
                    else    // 파일을 지우고 버전을 다시 설정한다
                    {
                        // The stream is closed first so the file is not held open while it is
                        // deleted.
                        fs.Close();

                        try
                        {
                            File.Delete(strLoadFileFullPath);
                        }
                        catch (Exception e)
                        {
                            Util.LOG.DebugError(e.Message);
                        }

                        // LoadDataHeader replaced _version with the file's version, so this
                        // restores the current one. The next SaveFile then writes the current
                        // version.
                        FileVersion.SetVersion(_dataType, ref _version);
                        isSuccess = false;
                    }                   

                    returnError = isSuccess ? GameDataError.Mirgation : GameDataError.NotSameVersion;
                }

                binReader.Close();
                fs.Close();
            }
            catch (Exception e)
            {
                Util.LOG.DebugError("GameDataFile.cs> Excpetion : " + e.Message);
                Util.LOG.DebugError("GameDataFile.cs> GameDataType : " + _dataType);
                if (binReader != null)
                    binReader.Close();
                if (fs != null)
                    fs.Close();
                returnError = GameDataError.Exception;
            }            

            return returnError;
        }

        /// <summary>
        /// Variant for a caller that owns the reader. It never closes the reader. A false return of
        /// LoadData reports Exception, as the path variant does.
        /// </summary>
        public GameDataError LoadFile(BinaryReader binReader)
        {
            GameDataError returnError = GameDataError.None;
            try
            {
                // The steps match the path variant. Here a mismatched file that cannot be migrated
                // is only reported as NotSameVersion, and nothing is deleted.
                LoadDataHeader(binReader);

                // 버전체크하고 안맞을경우 마이그레이션 하도록
                if (FileVersion.CheckVersion(_dataType, _version))
                {
                    if (LoadData(binReader))
                        returnError = GameDataError.LoadSuccess;
                    else
                        returnError = GameDataError.Exception;
                }
                else
                {
                    if (_isMigration)
                    {
                        returnError = Migration(binReader) ? GameDataError.Mirgation : GameDataError.NotSameVersion;
                    }
                    else
                        returnError = GameDataError.NotSameVersion;
                }
            }
            catch (Exception e)
            {
                Util.LOG.DebugError("!@# GameDataFile.cs> Excpetion : " + e.Message);
                Util.LOG.DebugError("!@# GameDataFile.cs> DataType : " + _dataType);
                returnError = GameDataError.Exception;
            }

            return returnError;
        }

        /// <summary>
        /// False when the save failed; the old file is then kept as it was.
        /// </summary>
        public bool SaveFile(string fullPath = null)
        {
            FileStream fs = null;
            BinaryWriter binWriter = null;

            string strSaveFileFullPath = string.Empty;
            // A null or empty path means GetFileFullPath, as in LoadFile.
            if (string.IsNullOrEmpty(fullPath))
                strSaveFileFullPath = GetFileFullPath();
            else
                strSaveFileFullPath = fullPath;

            try
            {
                // Written to a file beside it and moved over the old one only when complete, so a
                // failure partway leaves the old file as it was.
                fs = new FileStream(strSaveFileFullPath + ".tmp", FileMode.Create, FileAccess.Write);
                binWriter = new BinaryWriter(fs);

                // The header goes first and the body after it; LoadFile reads them back in this
                // same order.
                SaveDataHeader(binWriter);
                SaveData(binWriter);

                // Both are closed before the move, so the side file is complete and no longer open
                // when it replaces the target.
                binWriter.Close();
                fs.Close();
                // The third argument lets the move replace a file that already exists at the
                // target path.
                File.Move(strSaveFileFullPath + ".tmp", strSaveFileFullPath, true);
                return true;
            }
            catch (Exception)
            {
                if (binWriter != null)
                    binWriter.Close();

                if (fs != null)
                    fs.Close();
                return false;
            }
        }

        /// <summary>
        /// Layout is the data type as an int, then the version as an int, 8 bytes in all.
        /// </summary>
        private void SaveDataHeader(BinaryWriter binWriter)
        {
            binWriter.Write((int)_dataType);
            binWriter.Write(_version);
        }

        private void LoadDataHeader(BinaryReader binReader)
        {
            _dataType = (GameDataType)binReader.ReadInt32();
            _version = binReader.ReadInt32();
        }

        /// <summary>
        /// Compares _version with the version FileVersion expects. _version comes from the last
        /// header read, or is the current one if no header was read.
        /// </summary>
        public bool CheckVersion()
        {
            return FileVersion.CheckVersion(_dataType, _version);
        }
        
        public bool IsExistFile()
        {
            return File.Exists(GetFileFullPath());
        }

        /// <summary>
        /// If the delete fails, the error is logged instead of thrown.
        /// </summary>
        public virtual void DeleteFile()
        {
            try
            {
                File.Delete(GetFileFullPath());
            }
            catch (Exception e)
            {
                Util.LOG.DebugError(e.Message);
            }
        }
    }
}
