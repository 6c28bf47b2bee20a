/*
 * Keeps two lists of creature save records, one built from the blue team and one from the red
 * team, and writes them to a binary file named per account and server. InitializeCreatureSaveData
 * and UpdateCreatureSaveData both rebuild the lists from the live team lists in GameHandler.data.
 * SaveData writes each list as a count followed by its records, then two static CreatureSaveData
 * sections. LoadData reads everything back in exactly that order, so any change to one method must
 * be mirrored in the other.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Creatures
{
	public class GameSaveDataForCreature : GAMEDATA_FILE
	{
		public List<CreatureSaveData> _savePlayerDataList = new List<CreatureSaveData>();
		public List<CreatureSaveData> _saveEnemyDataList = new List<CreatureSaveData>();
		
		public GameSaveDataForCreature( GameDataType dataType ) : base( dataType )
		{
		}
		
		/// <summary>
		/// The path is built only while _fileFullPath is null or empty, and this method never
		/// rebuilds it once set. It takes the form persistentDataPath + "/dungeonsave_creature_" +
		/// SNS id + "_" + server index + ".data".
		/// </summary>
		public override string GetFileFullPath()
		{
			if( string.IsNullOrEmpty(_fileFullPath) )
			{
                StringBuilder sb = new StringBuilder();
                sb.Append( Application.persistentDataPath + "/dungeonsave_creature_" );
                sb.Append( GSingleton<AccountInfo>.instance.mySnsID );
                sb.Append( "_" ); sb.Append( GSingleton<AccountInfo>.instance._serverIndex );
                sb.Append( ".data" );
                _fileFullPath = sb.ToString( );
			}
			return _fileFullPath;			
		}

       

        /// <summary>
        /// Each list is cleared before reading, so a count of 0 leaves it empty rather than keeping
        /// old records. Each record starts from Initialize(null) and then takes four reads whose
        /// order matches the four writes in SaveData.
        /// </summary>
        protected override bool LoadData(BinaryReader binReader)
	    {
            _savePlayerDataList.Clear();
		    int playerCnt = binReader.ReadInt32();
            for (int i = 0; i < playerCnt; i++)
            {
                CreatureSaveData saveData = new CreatureSaveData();
                saveData.Initialize(null);
                saveData.ReadIndexData(binReader);
                saveData.ReadBasicData(binReader);
                saveData.ReadBuffData(binReader);
                saveData.ReadAbilityState(binReader);

                _savePlayerDataList.Add(saveData);
            }

            _saveEnemyDataList.Clear();
            int enemyCnt = binReader.ReadInt32();
            for (int i = 0; i < enemyCnt; i++)
            {
                CreatureSaveData saveData = new CreatureSaveData();
                saveData.Initialize(null);
                saveData.ReadIndexData(binReader);
                saveData.ReadBasicData(binReader);
                saveData.ReadBuffData(binReader);
                saveData.ReadAbilityState(binReader);

                _saveEnemyDataList.Add(saveData);
            }

			// These static sections come after both creature lists, as SaveData writes them. They
			// belong to CreatureSaveData as a whole, not to any one record.
			CreatureSaveData.ReadFriendCreature( binReader );
			CreatureSaveData.ReadUserBuffSkillIdList( binReader );

            return (true);
	    }

        /// <summary>
        /// The player list is written before the enemy list, each preceded by its Int32 count,
        /// which is the layout LoadData expects.
        /// </summary>
        protected override void SaveData(BinaryWriter binWriter)
        {
            binWriter.Write( _savePlayerDataList.Count );
            for ( int i = 0; i < _savePlayerDataList.Count; i++ )
            {
                CreatureSaveData data = _savePlayerDataList[i];
                data.WriteIndexData( binWriter );
                data.WriteBasicData( binWriter );
                data.WriteBuffData( binWriter );
                data.WriteAbilityState( binWriter );
            }

            binWriter.Write( _saveEnemyDataList.Count );
            for ( int i = 0; i < _saveEnemyDataList.Count; i++ )
            {
                CreatureSaveData data = _saveEnemyDataList[i];
                data.WriteIndexData( binWriter );
                data.WriteBasicData( binWriter );
                data.WriteBuffData( binWriter );
                data.WriteAbilityState( binWriter );
            }

            CreatureSaveData.WriteFriendCreature( binWriter );
            CreatureSaveData.WriteUserBuffSkillIdList( binWriter );
        }

		/// <summary>
		/// Only the two lists are emptied, and the cached file path is kept.
		/// </summary>
		public void Destroy()
		{
			_savePlayerDataList.Clear();
			_saveEnemyDataList.Clear();
		}

		/// <summary>
		/// Both lists are thrown away and rebuilt from scratch. Record order follows the order of
		/// the live team lists, and each record is initialized from its creature.
		/// </summary>
		public void InitializeCreatureSaveData()
		{
			_savePlayerDataList.Clear();
			_saveEnemyDataList.Clear();
	
			for ( int i = 0; i < GameHandler.data.blueTeamCreatures.Count; i++ )
			{
				CreatureSaveData saveData = new CreatureSaveData();
				saveData.Initialize( GameHandler.data.blueTeamCreatures[i] );
				_savePlayerDataList.Add( saveData );
			}
	
			for ( int i = 0; i < GameHandler.data.redTeamCreatures.Count; i++ )
			{
				CreatureSaveData saveData = new CreatureSaveData();
				saveData.Initialize( GameHandler.data.redTeamCreatures[i] );
				_saveEnemyDataList.Add( saveData );
			}
		}
		
		/// <summary>
		/// The body is the same as InitializeCreatureSaveData, so each update replaces the lists
		/// rather than merging into them.
		/// </summary>
		public void UpdateCreatureSaveData()
		{
			_savePlayerDataList.Clear();
			_saveEnemyDataList.Clear();
	
			for ( int i = 0; i < GameHandler.data.blueTeamCreatures.Count; i++ )
			{
				CreatureSaveData saveData = new CreatureSaveData();
				saveData.Initialize( GameHandler.data.blueTeamCreatures[i] );
				_savePlayerDataList.Add( saveData );
			}
	
			for ( int i = 0; i < GameHandler.data.redTeamCreatures.Count; i++ )
			{
				CreatureSaveData saveData = new CreatureSaveData();
				saveData.Initialize( GameHandler.data.redTeamCreatures[i] );
				_saveEnemyDataList.Add( saveData );
			}
		}
		
	}
}
