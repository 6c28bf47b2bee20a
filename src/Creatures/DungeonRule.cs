using UnityEngine;

namespace Creatures
{
	/// <summary>
	/// Rule switches for a dungeon run; the public fields are meant to be set on the component, and
	/// Initialize must run before the arena turn limit is read.
	/// </summary>
	public class DungeonRule : MonoBehaviour
	{
		private bool _isTestMode=false;
		public bool isTestMode { set{ _isTestMode=value; } get{ return _isTestMode; } }
	
		public bool _isEnableTestMenu = false;
		
		public bool _isMoveableSameTile = false;
		public bool _isEnableCriticalDamage = false;	// 크리티컬 여부
		public bool _isEnableNoDamage = false;			// 무피해 여부
	
		// NPC AI
		public bool _isNpcAIMode = true;
		public int  _ObjectProbability = 10000; // 100% .
	
		// SKILL
		public bool _isEnableSkillChargingBlueTeam = false;	// blue Team SP맥스로 주기
		public bool _isEnableSkillChargingRedTeam = false;	// red Team SP맥스로 주기
	
		public bool _isEnableFieldSkillForSingle = false;  // SINGLE 스킬도 건설 가능.
		public bool _isEnableTestFieldSkill = false;	   // Team에 필드 스킬 없을 때 선택 가능 여부
	
		public bool _isEnableSkillAIForSingle = true;      // SINGLE 사용 AI ( 같은 팀의 가장 에너지가 높은 놈. )
		public int  _pvpSkillEnergyRate = 4;
	
		// SP (ENERGY) 관련
		public bool _isEnableAttackEnergy = true;           // 공격 SP 추가
		public bool _isEnableUnderAttackEnergy = true;      // 공격 당할 때 SP 추가
		public bool _isEnableSkillUnderAttackEnergy = true; // 스킬 사용 시 SP 추가.
		public bool _isEnableTurnEnergy = true;             // 턴 시작 시 SP 추가.
	
		public int _battleFieldListIndex = 1;	// 배틀 필드 인덱스
		
		// =============================================================
		// Challenge Arena
		// =============================================================
		public int _challengeArenaLimitTurn;
		
		
		public void Initialize()
		{
			if( isTestMode )
			{
				_isEnableTestMenu = true;
				// Saved game options are loaded only in test mode; outside it the stored options
				// are left untouched here.
				GSingleton<StorageGameOption>.instance.Load();
			}
			
			// Always overwrites any value set on the component with the table value for key 1, so
			// a limit set by hand only takes effect through UpdateCArenaLimitTurnForEditor after
			// Initialize.
			_challengeArenaLimitTurn = TableInitData.GetChallengeArenaLimitTurn(1);
		}
		
		public void UpdateCArenaLimitTurnForEditor()
		{
			GameHandler.data.carenaLimitTurnCount = _challengeArenaLimitTurn;
			GameHandler.dungeonUI.UpdateCArenaTrunCount();
		}
		
	}
}
