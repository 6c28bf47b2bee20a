/*
 * Keeps the current format version number for each saved game data type and checks stored data
 * against it. SetVersion stamps the current number into a caller's variable when data is written.
 * CheckVersion compares a stored type and version pair against the same table, so data written
 * under an older number fails once the constant is raised. The path overload reads that pair from
 * the start of a file and then delegates to the type-based overload.
 */
namespace Creatures {
public static class FileVersion {
    /// <summary>
    /// Raising one of these numbers makes every file stamped with the old number fail CheckVersion.
    /// For example, a file stamped with Option version 5 is rejected now that _optionDataVersion is
    /// 6.
    /// </summary>
    public static readonly int _accountDataVersion              = 2;
    public static readonly int _optionDataVersion               = 6;
    public static readonly int _replayDataVersion               = 5;
    public static readonly int _chatDataVersion                 = 0;
    public static readonly int _mailDataVersion                 = 0;
    public static readonly int _oneDayWebVersion                = 0;
    public static readonly int _userDataVersion                 = 3;
    public static readonly int _creatureProcessDataVersion      = 1;
    public static readonly int _gameProcessDataVersion          = 0;
    public static readonly int _newMarkInfoDataVersion          = 3;


    /// <summary>
    /// Accepts an exact match only; no older or newer version passes. A type that is not listed in
    /// the switch reaches the final return and yields false.
    /// </summary>
    public static bool CheckVersion(GameDataType dataType, int version) {
        switch ( dataType ) {
            case GameDataType.Account:                          return (_accountDataVersion              == version) ? true : false;
            case GameDataType.Chat:                             return (_chatDataVersion                == version) ? true : false;
            case GameDataType.Mail:                             return (_mailDataVersion                == version) ? true : false;
            case GameDataType.Option:                           return (_optionDataVersion              == version) ? true : false;            
            case GameDataType.Replay:                           return (_replayDataVersion              == version) ? true : false;            
            case GameDataType.OneDay:                           return (_oneDayWebVersion               == version) ? true : false;
            case GameDataType.UserData:                         return (_userDataVersion                == version) ? true : false;
            case GameDataType.GameSaveDataForCreature:          return (_creatureProcessDataVersion     == version) ? true : false;
            case GameDataType.GameSaveDataForProcess:           return (_gameProcessDataVersion         == version) ? true : false;
            case GameDataType.NewMarkInfo:                      return (_newMarkInfoDataVersion         == version) ? true : false;
        }
        return false;
    }

    /// <summary>
    /// Expects the file to begin with two 32-bit integers, which BinaryReader reads in
    /// little-endian order: the GameDataType value first, then its version.
    /// </summary>
    public static bool CheckVersion(string fullPath) {
        // A missing file counts as a version mismatch rather than an error.
        if ( !System.IO.File.Exists(fullPath) ) {
            return false;
        }

        using ( System.IO.FileStream fs = new System.IO.FileStream(fullPath, System.IO.FileMode.Open, System.IO.FileAccess.Read) ) {
            if ( fs == null ) {
                return false;
            }

            // If the file is shorter than eight bytes, ReadInt32 throws EndOfStreamException,
            // which propagates out of this method instead of becoming false.
            System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);
            // An integer that matches no GameDataType member still casts without error. It then
            // falls through the switch of the other overload and yields false.
            GameDataType type       = (GameDataType)reader.ReadInt32();
            int version             = reader.ReadInt32();

            return CheckVersion(type, version);
        }
    }

    /// <summary>
    /// Writes the current version for dataType into the caller's variable. For a type not in the
    /// switch the variable keeps whatever it held, so the caller's starting value matters.
    /// </summary>
    public static void SetVersion(GameDataType dataType, ref int version) {
        switch ( dataType ) {
            case GameDataType.Account:                      version = _accountDataVersion;              break;
            case GameDataType.Chat:                         version = _chatDataVersion;                 break;
            case GameDataType.Mail:                         version = _mailDataVersion;                 break;            
            case GameDataType.Option:                       version = _optionDataVersion;               break;
            case GameDataType.Replay:                       version = _replayDataVersion;               break;
            case GameDataType.OneDay:                       version = _oneDayWebVersion;                break;
            case GameDataType.UserData:                     version = _userDataVersion;                 break;
            case GameDataType.GameSaveDataForCreature:      version = _creatureProcessDataVersion;      break;
            case GameDataType.GameSaveDataForProcess:       version = _gameProcessDataVersion;          break;
            case GameDataType.NewMarkInfo:                  version = _newMarkInfoDataVersion;          break;
        }
    }
}
}
