/*
 * Works out, for a tile-grid battle, which tiles a creature skill covers, which living creatures
 * it hits, how long its effects should be waited for, where a knocked-back creature lands, and how
 * much damage or healing it deals. Range methods turn a range table entry into per-direction tile
 * counts through GetSkillRangeAndDirection, then step outward over a row-major tile index; a big
 * boss casts from the four tiles of its 2x2 body. FindSkillTargets and FindSkillRangeTargets turn
 * tile ids into creatures and filter them through the shared _exceptCreatures list. The wait-time
 * methods chain range, targets and table times into an estimated effect duration, the mark methods
 * choose a target or range marker per tile, and the SKILLDAMAGE_FORMULA methods combine table
 * values, levels, defense, elemental rate and buffs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Creatures
{
	/// <summary>
	/// Component with no per-frame logic of its own shown here; every method reads the static
	/// skill, range and direction tables and the GameHandler singletons, and the only instance
	/// state is the scratch list below.
	/// </summary>
	public class SkillHandlerFunc : MonoBehaviour
	{
		/// <summary>
		/// Scratch list of creatures to drop from a target result. FindSkillTargets and
		/// FindSkillRangeTargets each clear and refill it during their filter step, so its contents
		/// only mean something within one of those calls, and the two must not run interleaved on
		/// the same instance.
		/// </summary>
		List<CreatureActivatior> _exceptCreatures = new List<CreatureActivatior>();
		/// <summary>
		/// - 추정 연출시간 리턴
		/// - 서버통신 때문에, 서버의 ACK의 정보를 바탕으로 연출시간을 추정하는 용도로 사용함.
		/// </summary>
		/// <param name='skillId'>
		/// Skill identifier.
		/// </param>
		/// <param name='tileIds'>
		/// Final tile identifiers.
		/// </param>
		/// <param name='targets'>
		/// Targets.
		/// </param>
		public float GetSkillEffectWaitTime(int skillId, List<int> tileIds, List<CreatureActivatior> targets)
		{
			// Accumulates seconds; it stays 0 when the skill has neither an active effect nor an
			// after effect that applies.
			float wiatTime = 0f;
			
			//기본-스킬이펙트
			//연출시간 = 총타겟수(스킬 범위와 무관, 공격 방식마다 다름) * 스킬시전 시간(스킬마다 또는 종족마다 다름) + 스킬타입추가연출시간
			EffectTargetType activeEffectTarget = TableCreatureSkill.GetActiveEffectTarget(skillId);
			// A skill whose active effect target is None contributes neither a serial delay nor
			// the active effect time, and only its after effect can add time.
			if (activeEffectTarget != EffectTargetType.None)
			{
                switch (activeEffectTarget)
                {
                    case EffectTargetType.Target:
                        // Only Serial sprays stagger their effects; any other spray type plays at
                        // once and adds no per-target delay, leaving just the active effect time
                        // below.
                        if (TableCreatureSkill.GetActiveEffectSpray(skillId) == EffectSprayType.Serial)
                        {
                            // Serial effects play one after another, so the first costs nothing
                            // extra and each further one adds one delay. For example, 4 targets
                            // with a 0.2 delay add 0.6. Zero targets add nothing.
                            wiatTime += ((Mathf.Max(0, targets.Count - 1) * GameHandler.direction.skillValue._skillSerialDelay));
                        }
                        break;
                    // Tile effects stagger per tile id rather than per creature, so empty tiles in
                    // tileIds still add a delay; 3 tile ids with a 0.2 delay add 0.4 here.
                    case EffectTargetType.Tile:
                        if (TableCreatureSkill.GetActiveEffectSpray(skillId) == EffectSprayType.Serial)
                        {
                            wiatTime += ((Mathf.Max(0, tileIds.Count - 1) * GameHandler.direction.skillValue._skillSerialDelay));
                        }
                        break;
                    // WideRandom staggers over GameHandler.skillEffect.posArray, which is shared
                    // state outside this method, so it must already hold the positions for this
                    // skill when the estimate is taken; 5 positions with a 0.2 delay add 0.8.
                    case EffectTargetType.WideRandom:
                        if (TableCreatureSkill.GetActiveEffectSpray(skillId) == EffectSprayType.Serial)
                        {
                            wiatTime += (Mathf.Max(0, GameHandler.skillEffect.posArray.Count - 1) * GameHandler.direction.skillValue._skillSerialDelay);
                        }
                        break;
                    // WideOnce plays a single effect, so only the active effect time added after
                    // the switch applies.
                    case EffectTargetType.WideOnce:
                        break;
                }
				// Added once for every non-None active effect. Worked example: a serial Target
				// skill with 4 targets, a 0.2 delay, an active effect time of 1.0 and an after
				// effect time of 0.5 gives 0.6 + 1.0 + 0.5 = 2.1 seconds.
				wiatTime += TableCreatureSkill.GetActiveEffectTime(skillId);
			}
			
			//추가-스킬이펙트
			//타겟이 없으면, 추가 스킬 연출 시간 불필요
			EffectTargetType afterEffectTarget = TableCreatureSkill.GetAfterEffectTarget(skillId);
			// targets is read here and in the serial Target branch, so it must be non-null
			// whenever the skill has an after effect or a serial Target effect.
			if(afterEffectTarget != EffectTargetType.None && targets.Count > 0)
			{
				wiatTime += TableCreatureSkill.GetAfterEffectTime(skillId);
			}
			
			return wiatTime;
		}

		/// <summary>
		/// - 추정 리턴 시간에 타격 데미지 연출이 시작되어 계속되고 있어야 함.
		/// - 서버통신 때문에, 서버의 응답을 바탕으로 연출시간을 추정하는 용도로 사용함.
		/// </summary>
		public float GetApplySkillValueTime(CreatureActivatior caster, int skillId, int tileId, List<int> targetTileIds)
		{
			// The result is 0 when no eligible target is found, otherwise the sum of the
			// type-specific delays chosen below.
			float waitTime = 0f;

			//획득될 정보들 보장
			List<int> finalTiles = null;
			// Given tiles are copied into a fresh list; null means the tiles are derived from the
			// skill range around tileId, which dereferences caster when that range is whole-board
			// and the skill is leader or guild-buff based.
			if(targetTileIds != null)
			{
				finalTiles = new List<int>();
				finalTiles.AddRange(targetTileIds);
			}
			else
			{
				//스킬 범위에 해당하는 타일ID 모두 획득
				finalTiles = FindSkillRangeTileIndexes(caster, tileId, skillId);
			}
			//최종 타겟
			List<CreatureActivatior> finalTargets = FindSkillTargets(caster, finalTiles, skillId);
			// FindSkillTargets has already applied the team, element, race, class and HP ratio
			// filters, so a skill whose tiles hold no eligible creature waits 0 seconds whatever
			// its type.
			if(finalTargets.Count == 0)
			{
				return 0f;
			}
			
			//스킬타입에 따른 이펙트 연출
			SkillPrimaryType skillPrimaryType = TableCreatureSkill.GetPrimaryType(skillId);
			// Primary types other than Active, Buff and Debuff add nothing and return the initial
			// 0.
			switch(skillPrimaryType)
			{
			case SkillPrimaryType.Active:
				//스킬타입별 효과연출
				SkillSecondaryType skillSecondaryType = TableCreatureSkill.GetSecondaryType(skillId);
				// Damage types wait for the damage display at a 0.75 factor and knockback for the
				// fixed knockback time; heal types and secondary types not listed, such as
				// DamageMultiAndAtkValueByTarget, add nothing.
				switch(TableCreatureSkill.GetSecondaryType(skillId))
				{
					case SkillSecondaryType.DamageMulti:
					case SkillSecondaryType.DamageValue:
					case SkillSecondaryType.AddDamageMultiByTarget:
					case SkillSecondaryType.DamageMultiAndRecovery:
					case SkillSecondaryType.IgnoreDefDamageValue:
					case SkillSecondaryType.IgnoreDefDamageMulti:
					case SkillSecondaryType.DamageMultiAndHealInterruptRatioByTarget:
						//스킬 관련 데미지 연출 시간 포함.
						waitTime += GameHandler.damage.GetShowSkillDamageTime(skillId, 0.75f);
						break;
					case SkillSecondaryType.HealRatio:
					case SkillSecondaryType.HealValue:
						break;
					case SkillSecondaryType.KnockBack:
						waitTime += GameHandler.direction.skillValue._knockbackTime;
						break;
				}
				break;
			case SkillPrimaryType.Buff:
			case SkillPrimaryType.Debuff:
				// Buffs and debuffs always start from one second; a DotValue secondary type then
				// adds the damage display time at a 0.5 factor, so if GetShowSkillDamageTime
				// returns 0.8 the wait becomes 1.8.
				++waitTime;
				SkillSecondaryType skillSecondaryType2 = TableCreatureSkill.GetSecondaryType(skillId);
				switch(skillSecondaryType2)
				{
				case SkillSecondaryType.DotValue:
						waitTime += GameHandler.damage.GetShowSkillDamageTime(skillId, 0.5f);
					break;
				}
				break;
			}
			
			return waitTime;
		}

		/// <summary>
		/// 타겟 찾아서 리턴- 1)공격타일적용, 2)타겟설정, 3)스킬쓴몹-타일관참
		/// </summary>
		/// <returns>
		/// The skill range targets.
		/// </returns>
		/// <param name='caster'>
		/// Caster.
		/// </param>
		/// <param name='targetTileIds'>
		/// Target tile identifiers.
		/// </param>
		/// <param name='skillId'>
		/// Skill identifier.
		/// </param>
		public List<CreatureActivatior> FindSkillRangeTargets(CreatureActivatior caster, List<int> targetTileIds, int skillId)
		{
			// Unlike FindSkillTargets, ordinary creature tiles are kept here whatever their team;
			// the team computed below only decides whether a big boss is included, and no class
			// filter runs. Result order follows targetTileIds, with a big boss appended last
			// before the filters remove entries.
			List<CreatureActivatior> result = new List<CreatureActivatior>();
			
			CreatureActivatior bigBoss = null;
			Tile tile = null;
			
			// teamSide stays None for a null caster and for Active secondary types not listed
			// below, and None lets a big boss of either team through.
			TeamEnum teamSide = TeamEnum.None;
			if(null != caster)
			{
				SkillPrimaryType skillType = TableCreatureSkill.GetPrimaryType(skillId);
				SkillSecondaryType skillSecondaryType = TableCreatureSkill.GetSecondaryType(skillId);
				if(skillType == SkillPrimaryType.Active)
				{
					switch(skillSecondaryType)
					{
					case SkillSecondaryType.AddDamageMultiByTarget:
					case SkillSecondaryType.DamageMultiAndRecovery:
					case SkillSecondaryType.IgnoreDefDamageValue:
					case SkillSecondaryType.IgnoreDefDamageMulti:
					case SkillSecondaryType.DamageMultiAndAtkValueByTarget:
					case SkillSecondaryType.DamageMultiAndDefValueByTarget:
					case SkillSecondaryType.DamageMultiAndHealInterruptRatioByTarget:
					case SkillSecondaryType.DamageValueAndHealInterruptRatioByTarget:
					case SkillSecondaryType.DamageMultiAndDotValueByTarget:
					case SkillSecondaryType.DamageMultiAndDispellByTarget:
					case SkillSecondaryType.DamageMultiAndEnergyChargeValueByTarget:
					case SkillSecondaryType.DamageMulti:
					case SkillSecondaryType.DamageValue:
					case SkillSecondaryType.KnockBack:
						// Damaging and knockback actives aim at the team GetOppositeTeam returns
						// for the caster.
						teamSide = GameHandler.data.GetOppositeTeam(caster);
						break;
					case SkillSecondaryType.HealRatioAndAtkValueByTarget:
					case SkillSecondaryType.HealRatioAndDefValueByTarget:
					case SkillSecondaryType.HealRatioAndBarrierValueByTarget:
					case SkillSecondaryType.HealRatioAndHotValueByTarget:
					case SkillSecondaryType.HealRatioAndCureByTarget:
					case SkillSecondaryType.HealRatioAndEnergyChargeValueByTarget:
					case SkillSecondaryType.HealRatio:
					case SkillSecondaryType.HealValue:
						// The eight heal secondary types aim at the caster's own team.
						teamSide = caster.GetCreatureGameData().teamSide;
						break;
					}
				}
				else if(skillType == SkillPrimaryType.Buff)
				{
					// Buffs aim at the caster's own team, like heals.
					teamSide = caster.GetCreatureGameData().teamSide;
				}
				else if(skillType == SkillPrimaryType.Debuff)
				{
					// Debuffs aim at the opposing team, like damaging actives.
					teamSide = GameHandler.data.GetOppositeTeam(caster);
				}
			}
			
			// Every id other than -1 must resolve to a tile, since GetTileInfo's result is
			// dereferenced without a null check; -1 entries are skipped.
			for(int i = 0; i < targetTileIds.Count; ++i)
			{
				if(targetTileIds[i] == -1) { continue; }
				
				tile = GameHandler.data.GetTileInfo(targetTileIds[i]);
				if(tile._linkedCreature == null) { continue; }
				// Creatures at 0 HP are skipped, so a dead creature still linked to a tile is
				// never a target.
				if(tile._linkedCreature.GetCreatureHp() == 0) {	continue; }
				
				// A big boss is only remembered here, so however many of its tiles are listed it
				// is added at most once after the loop; if several boss tiles appear, the creature
				// from the last one is kept.
				if(tile._attribute == TileAttr.BigBoss)
				{
					bigBoss = tile._linkedCreature;
				}
				else if(tile._attribute == TileAttr.Creature
				        && !tile._linkedCreature.isKnockback)
				{
					// Only tiles with the Creature attribute whose creature has isKnockback false
					// are taken; other tile attributes are ignored.
					result.Add(tile._linkedCreature);
				}
			}
			
			//빅보스가 스킬 충분히 타격 가능한 상황 대비
			if(null != bigBoss)
			{
				// A big boss is added when no team is aimed at, or when its team equals the aimed
				// team.
				if(teamSide == TeamEnum.None)
				{
					result.Add(bigBoss);
				}
				else if(teamSide == bigBoss.GetCreatureGameData().teamSide)
				{
					result.Add(bigBoss);
				}
			}
			
			//타겟종족, 타겟원소, 타겟체력비율에 맞는 몹만
			_exceptCreatures.Clear();
			// Element and race filters: a None table value means no restriction. A creature
			// failing either test is listed once in _exceptCreatures because each add is guarded
			// by Contains.
			ElementalType targetElemental = TableCreatureSkill.GetTargetElemental(skillId);
			RaceType targetRace = TableCreatureSkill.GetTargetRace(skillId);
			for(int i = 0; i < result.Count; ++i)
			{
				if(targetElemental != ElementalType.None
				   && targetElemental != result[i].GetCreatureGameData().elemental
				   && !_exceptCreatures.Contains(result[i]))
				{
					_exceptCreatures.Add(result[i]);
				}
				if(targetRace != RaceType.None
				   && targetRace != result[i].GetCreatureGameData().raceType
				   && !_exceptCreatures.Contains(result[i]))
				{
					_exceptCreatures.Add(result[i]);
				}
			}
			
			// HP ratio filter: a ratio above 0 sets a bound of floor(maxHP * ratio); hp must be at
			// least the above bound and at most the below bound. Ratios at or below 0 set no
			// bound.
			float targetRatioAbove = TableCreatureSkill.GetTargetHpRatioAbove(skillId);
			float targetRatioBelow = TableCreatureSkill.GetTargetHpRatioBelow(skillId);
			int checkAbove = 0;
			int checkBelow = 0;
			for(int i = 0; i < result.Count; ++i)
			{
				// Both ratios at 0 means no HP filter; the ratios are the same for every creature,
				// so the loop ends on its first pass.
				if(targetRatioAbove == 0f && targetRatioBelow == 0f) {
					break;
				}
				
				// Band case: with maxHP 1000, above 0.3 and below 0.5, checkAbove is 300 and
				// checkBelow 500, so hp 300 to 500 stays while 299 and 501 are excluded.
				if(targetRatioAbove > 0f && targetRatioBelow > 0f)
				{
					checkAbove = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioAbove);
					checkBelow = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioBelow);
					if(result[i].GetCreatureHp() < checkAbove) {
						// These HP adds skip the Contains check, so a creature already excluded by
						// element or race may be listed twice; the removal loop copes with that.
						_exceptCreatures.Add(result[i]);
					}
					if(result[i].GetCreatureHp() > checkBelow) {
						_exceptCreatures.Add(result[i]);
					}
				}
				else if(targetRatioAbove > 0f && targetRatioBelow == 0f)
				{
					// Above-only case: maxHP 250 with above 0.5 gives checkAbove floor(125.0) =
					// 125, so hp 124 is excluded and hp 125 stays.
					checkAbove = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioAbove);
					if(result[i].GetCreatureHp() < checkAbove) {
						_exceptCreatures.Add(result[i]);
					}
				}
				else if(targetRatioAbove == 0f && targetRatioBelow > 0f)
				{
					// Below-only case: maxHP 333 with below 0.3 gives floor(99.9) = 99, so hp 100
					// is excluded. A negative ratio matches none of the three branches, so that
					// creature is not HP-filtered.
					checkBelow = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioBelow);
					if(result[i].GetCreatureHp() > checkBelow) {
						_exceptCreatures.Add(result[i]);
					}
				}
			}
			
			// Each Remove is guarded by Contains, so a creature listed twice is removed on the
			// first pass and the second pass finds nothing; List.Remove drops the first matching
			// entry.
			for(int i = 0; i < _exceptCreatures.Count; ++i)
			{
				if(result.Contains(_exceptCreatures[i])) { result.Remove(_exceptCreatures[i]); }
			}

			return result;
		}
		
		public List<CreatureActivatior> FindSkillTargets(CreatureActivatior caster, List<int> targetTileIds, int skillId)
		{
			// Same flow as FindSkillRangeTargets, except that ordinary creatures must also match
			// teamSide (any team when it is None) and the skill's target class is a further
			// filter. GetApplySkillValueTime relies on this method for its empty-target check.
			List<CreatureActivatior> result = new List<CreatureActivatior>();

			CreatureActivatior bigBoss = null;
			Tile tile = null;

			TeamEnum teamSide = TeamEnum.None;
			if(null != caster)
			{
				SkillPrimaryType skillType = TableCreatureSkill.GetPrimaryType(skillId);
				SkillSecondaryType skillSecondaryType = TableCreatureSkill.GetSecondaryType(skillId);
				if(skillType == SkillPrimaryType.Active)
				{
					switch(skillSecondaryType)
					{
					case SkillSecondaryType.AddDamageMultiByTarget:
					case SkillSecondaryType.DamageMultiAndRecovery:
					case SkillSecondaryType.IgnoreDefDamageValue:
					case SkillSecondaryType.IgnoreDefDamageMulti:
					case SkillSecondaryType.DamageMultiAndAtkValueByTarget:
					case SkillSecondaryType.DamageMultiAndDefValueByTarget:
					case SkillSecondaryType.DamageMultiAndHealInterruptRatioByTarget:
					case SkillSecondaryType.DamageValueAndHealInterruptRatioByTarget:
					case SkillSecondaryType.DamageMultiAndDotValueByTarget:
					case SkillSecondaryType.DamageMultiAndDispellByTarget:
					case SkillSecondaryType.DamageMultiAndEnergyChargeValueByTarget:
					case SkillSecondaryType.DamageMulti:
					case SkillSecondaryType.DamageValue:
					case SkillSecondaryType.KnockBack:
						teamSide = GameHandler.data.GetOppositeTeam(caster);
						break;
					case SkillSecondaryType.HealRatioAndAtkValueByTarget:
					case SkillSecondaryType.HealRatioAndDefValueByTarget:
					case SkillSecondaryType.HealRatioAndBarrierValueByTarget:
					case SkillSecondaryType.HealRatioAndHotValueByTarget:
					case SkillSecondaryType.HealRatioAndCureByTarget:
					case SkillSecondaryType.HealRatioAndEnergyChargeValueByTarget:
					case SkillSecondaryType.HealRatio:
					case SkillSecondaryType.HealValue:
						teamSide = caster.GetCreatureGameData().teamSide;
						break;
					}
				}
				else if(skillType == SkillPrimaryType.Buff)
				{
					teamSide = caster.GetCreatureGameData().teamSide;
				}
				else if(skillType == SkillPrimaryType.Debuff)
				{
					teamSide = GameHandler.data.GetOppositeTeam(caster);
				}
			}
			
			for(int i = 0; i < targetTileIds.Count; ++i)
			{
				if(targetTileIds[i] == -1) { continue; }

				tile = GameHandler.data.GetTileInfo(targetTileIds[i]);
				if(tile._linkedCreature == null) { continue; }
				if(tile._linkedCreature.GetCreatureHp() == 0) {	continue; }
				
				if(tile._attribute == TileAttr.BigBoss)
				{
					bigBoss = tile._linkedCreature;
				}
				else if(tile._attribute == TileAttr.Creature)
				{
					// With no team to aim at, any living creature whose isKnockback flag is false
					// is taken.
					if(teamSide == TeamEnum.None)
					{
						if(!tile._linkedCreature.isKnockback)
						{
							result.Add(tile._linkedCreature);
						}
					}
					else if(teamSide == tile._linkedCreature.GetCreatureGameData().teamSide
					        && !tile._linkedCreature.isKnockback)
					{
						// Otherwise the creature's team must equal the aimed team and its
						// isKnockback flag must be false.
						result.Add(tile._linkedCreature);
					}
				}
			}
			
			//빅보스가 스킬 충분히 타격 가능한 상황 대비
			if(null != bigBoss)
			{
				if(teamSide == TeamEnum.None)
				{
					result.Add(bigBoss);
				}
				else if(teamSide == bigBoss.GetCreatureGameData().teamSide)
				{
					result.Add(bigBoss);
				}
			}
			
			//타겟종족, 타겟원소, 타겟체력비율, 타겟클래스에 맞는 몹만
			_exceptCreatures.Clear();
			ElementalType targetElemental = TableCreatureSkill.GetTargetElemental(skillId);
			RaceType targetRace = TableCreatureSkill.GetTargetRace(skillId);
			// Class filter: a None target class means no restriction; otherwise a creature whose
			// classType differs is excluded together with element and race misfits, each listed
			// once.
			CreatureStatType targetClassType = TableCreatureSkill.GetTargetClass(skillId);
			for(int i = 0; i < result.Count; ++i)
			{
				if(targetElemental != ElementalType.None
				   && targetElemental != result[i].GetCreatureGameData().elemental
				   && !_exceptCreatures.Contains(result[i]))
				{
					_exceptCreatures.Add(result[i]);
				}
				if(targetRace != RaceType.None
				   && targetRace != result[i].GetCreatureGameData().raceType
				   && !_exceptCreatures.Contains(result[i]))
				{
					_exceptCreatures.Add(result[i]);
				}
				if(targetClassType != CreatureStatType.None
				   && targetClassType != result[i].GetCreatureGameData().classType
				   && !_exceptCreatures.Contains(result[i]))
				{
					_exceptCreatures.Add(result[i]);
				}
			}
			
			// Same HP ratio bounds as in FindSkillRangeTargets: hp must be at least floor(maxHP *
			// above) and at most floor(maxHP * below) for whichever ratios are above 0.
			float targetRatioAbove = TableCreatureSkill.GetTargetHpRatioAbove(skillId);
			float targetRatioBelow = TableCreatureSkill.GetTargetHpRatioBelow(skillId);
			int checkAbove = 0;
			int checkBelow = 0;
			for(int i = 0; i < result.Count; ++i)
			{
				if(targetRatioAbove == 0f && targetRatioBelow == 0f) {
					break;
				}
				
				if(targetRatioAbove > 0f && targetRatioBelow > 0f)
				{
					checkAbove = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioAbove);
					checkBelow = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioBelow);
					if(result[i].GetCreatureHp() < checkAbove) {
						_exceptCreatures.Add(result[i]);
					}
					if(result[i].GetCreatureHp() > checkBelow) {
						_exceptCreatures.Add(result[i]);
					}
				}
				else if(targetRatioAbove > 0f && targetRatioBelow == 0f)
				{
					checkAbove = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioAbove);
					if(result[i].GetCreatureHp() < checkAbove) {
						_exceptCreatures.Add(result[i]);
					}
				}
				else if(targetRatioAbove == 0f && targetRatioBelow > 0f)
				{
					checkBelow = Mathf.FloorToInt(result[i].GetCreatureGameData().maxHP * targetRatioBelow);
					if(result[i].GetCreatureHp() > checkBelow) {
						_exceptCreatures.Add(result[i]);
					}
				}
			}
			
			// Removes each excluded creature once; the returned list is a new list owned by the
			// caller.
			for(int i = 0; i < _exceptCreatures.Count; ++i)
			{
				if(result.Contains(_exceptCreatures[i])) { result.Remove(_exceptCreatures[i]); }
			}

			return result;
		}

		/// <summary>
		/// 액티브 스킬 때문에 background 색상 표시.
		/// </summary>
		/// <param name="tileId">find 할 기준 타일 id.</param>
		public List<int> FindActiveRangeTileIndexes(int tileId, int activeRangeTileId)
		{
			// Builds the tiles to tint for an active range: the origin first, then every tile
			// index for a whole-board range, otherwise each direction stepped outward one tile at
			// a time. GetSkillRangeAndDirection gets a null caster, so no team flip applies, and
			// no duplicate check is made.
			List<int> skillTileIndexes = new List<int>();
			
			// -1 means no active range and gives an empty list without even the origin.
			if(activeRangeTileId == -1) { return skillTileIndexes; }

			skillTileIndexes.Add(tileId);

			// A whole-board range appends every index from 0 to GetTileCount() - 1 after the
			// origin, so tileId appears twice in that result.
			if(TableRange.GetWhole(activeRangeTileId) == 1)
			{
				int tileCount = GameHandler.data.GetTileCount();
				for(int i = 0; i < tileCount; ++i) {
					skillTileIndexes.Add(i);
				}
				
				return skillTileIndexes;
			}

			Dictionary<AttackDir, int> skillRangeAndDirection = GetSkillRangeAndDirection(null, activeRangeTileId);
			int targetTileIndex = -1;
			
			int tileXCount = GameHandler.data.tileXCount;
			// Step t in a direction moves t rows, t columns or both from tileId in the row-major
			// grid; with tileXCount 8, tileId 20 and a Top count of 2 the candidates are 12 and 4.
			// VerifySkillTargetTileId decides per candidate whether it is kept.
			foreach(KeyValuePair<AttackDir, int> kv in skillRangeAndDirection) {
				switch(kv.Key)
				{
				// TopLeft subtracts one row and one column per step: from 20 with tileXCount 8,
				// step 1 gives 11 and step 2 gives 2.
				case AttackDir.TopLeft:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId - timer - (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Top:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId - (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.TopRight:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId + timer - (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Left:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId - timer;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Right:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId + timer;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.BottomLeft:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId - timer + (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Bottom:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId + (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.BottomRight:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = tileId + timer + (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, tileId, targetTileIndex)) {
							skillTileIndexes.Add(targetTileIndex);
						}
					}
					break;
				}
			}

			return skillTileIndexes;
		}

		/// <summary>
		/// 스킬범위 내 타일아이디 얻기
		/// </summary>
		/// <param name="caster">
		/// 몹 정보.
		/// </param>
		/// <param name="curTileId">
		/// 스킬 기준 타일의 아이디.
		/// </param>
		/// <param name="skillId">
		/// 스킬번호.
		/// </param>
		public List<int> FindSkillRangeTileIndexes(CreatureActivatior caster, int curTileId, int skillId)
		{
			// Returns the tile ids a skill covers from curTileId. Whole-board ranges are filtered
			// tile by tile; other ranges start from the caster's footprint, one tile or a big
			// boss's four, and extend along the range table through AddTargetTiles or
			// AddTargetTilesForBigBoss.
			List<int> skillTileIndexes = new List<int>();
			
			// -1 means no skill, so the list comes back empty.
			if(skillId == -1) { return skillTileIndexes; }

			ActiveType activeType = TableCreatureSkill.GetActivePoint(skillId);
			SkillCasterType casterType = TableCreatureSkill.GetCaster(skillId);
			bool addTile = false;
			// A whole-board range visits every tile index and returns here without using the
			// directional walkers.
			if(TableRange.GetWhole(TableCreatureSkill.GetRange(skillId)) == 1)
			{
                for (int i = 0; i < GameHandler.data.GetTileCount(); ++i)
                {
                    addTile = false;
                    // Leader and guild-buff skills select tiles by team through
                    // IsLeaderSkillTargetTile, which reads caster's team here, so caster must be
                    // non-null for them.
                    if (activeType == ActiveType.Leader || activeType == ActiveType.GuildBuff)
                    {
                        addTile = IsLeaderSkillTargetTile(i, skillId, caster.GetCreatureGameData().teamSide);
                    }
                    else if (casterType == SkillCasterType.Creature || casterType == SkillCasterType.Object)
                    {
                        // Creature and object casters use IsCreatureSkillTargetTile, which accepts
                        // every tile, and other casters take every tile too, so on a whole range
                        // only leader and guild-buff skills can leave tiles out.
                        addTile = IsCreatureSkillTargetTile(i, skillId);
                    }
                    else
                    {
                        addTile = true;
                    }
					
                    // The origin tile is always included, even when the team test rejected it.
                    if (i == curTileId)
                    {
                        addTile = true;
                    }

                    if (addTile)
                    {
                        skillTileIndexes.Add(i);
                    }
                }
				return skillTileIndexes;
			}
			
			// A big boss covers a 2x2 block whose top-left is curTileId; with tileXCount 8 and
			// curTileId 20 the block is 20, 21, 28 and 29. The Exists checks keep the block free
			// of repeats before range tiles are appended.
			if(null != caster
			   && caster.IsBigBoss())
			{
				if(!skillTileIndexes.Exists(x => x == curTileId)) { skillTileIndexes.Add(curTileId); }
				if(!skillTileIndexes.Exists(x => x == (curTileId + 1))) { skillTileIndexes.Add(curTileId + 1); }
				if(!skillTileIndexes.Exists(x => x == (curTileId + GameHandler.data.tileXCount))) { skillTileIndexes.Add(curTileId + GameHandler.data.tileXCount); }
				if(!skillTileIndexes.Exists(x => x == (curTileId + 1 + GameHandler.data.tileXCount))) { skillTileIndexes.Add(curTileId + 1 + GameHandler.data.tileXCount); }

				AddTargetTilesForBigBoss(caster, skillId, curTileId, skillTileIndexes);
			}
			else
			{
				// Ordinary casters, and a null caster, start from the single origin tile before
				// the range walk.
				skillTileIndexes.Add(curTileId);
				AddTargetTiles(caster, skillId, curTileId, skillTileIndexes);
			}
			
			return skillTileIndexes;
		}
		
		/// <summary>
		/// 빅보스 스킬 효과가 일부라도 몸집 밖으로 빠져 버리는 문제가 없도록 한다.
		/// </summary>
		/// <returns>
		/// The out scope of the big boss skill effect.
		/// </returns>
		public bool CheckBigBossSkillEffectOutScope(CreatureActivatior bigBoss, int skillId, List<int> tileIds)
		{
			// Whole-board ranges return false. Otherwise each tile's direction is taken from the
			// boss's game data and the tile is verified against the boss's first tile index; the
			// first tile that fails returns false, and true comes back only when every tile
			// passes, which includes an empty list.
			if(TableRange.GetWhole(TableCreatureSkill.GetRange(skillId)) == 1) { return false; }

			bool isOut = true;
			for(int i = 0; i < tileIds.Count; ++i)
			{
				AttackDir targetDir = TileHandler.GetAttackDirection(bigBoss.GetCreatureGameData(), tileIds[i], false);
				if(!TileHandler.VerifySkillTargetTileId
				   (targetDir, bigBoss.GetCreatureGameData().tileIndexArray[0], tileIds[i]))
				{
					return false;
				}
			}
			
			return isOut;
		}
		
		/// <summary>
		/// FindSkillRangeTileIndexes 메서드에서 파생된 코드.
		/// </summary>
		/// <param name='caster'>
		/// 스킬시전자.
		/// </param>
		/// <param name='skillId'>
		/// 스킬아이디.
		/// </param>
		/// <param name='curTileId'>
		/// 몹이 위치한 타일의 아이디.
		/// </param>
		/// <param name='tiles'>
		/// 타일아이디가 추가될 공간.
		/// </param>
		private void AddTargetTiles(CreatureActivatior caster, int skillId, int curTileId, List<int> tiles)
		{
			//# Step 1. 스킬위치로부터 기초 확보.
			Dictionary<AttackDir, int> skillRangeRawData = GetSkillRangeAndDirection(caster, TableCreatureSkill.GetRange(skillId));
			// Walks each range direction from curTileId, stepping 1 to count tiles; a candidate is
			// added when VerifySkillTargetTileId accepts it for that direction and origin and
			// IsCreatureSkillTargetTile agrees. tiles is changed in place and already holds the
			// origin from FindSkillRangeTileIndexes.
			int targetTileIndex = -1;
			
			int tileXCount = GameHandler.data.tileXCount;
			// Directions and counts come from GetSkillRangeAndDirection, so for a red team caster
			// they are already mirrored.
			foreach(KeyValuePair<AttackDir, int> kv in skillRangeRawData) {
				switch(kv.Key)
				{
				// Only the TopLeft and Top branches also test whether the id is already in tiles;
				// the other six append without that test.
				case AttackDir.TopLeft:
					for(int timer=1; timer <= kv.Value; ++timer) {
						// With tileXCount 8, curTileId 20 and a count of 2, the TopLeft candidates
						// are 11 and then 2.
						targetTileIndex = curTileId - timer - (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, curTileId, targetTileIndex)
	                   		&& IsCreatureSkillTargetTile(targetTileIndex, skillId)
	               			&& !tiles.Exists(x => x == targetTileIndex)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Top:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = curTileId - (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, curTileId, targetTileIndex)
	                   		&& IsCreatureSkillTargetTile(targetTileIndex, skillId)
	               			&& !tiles.Exists(x => x == targetTileIndex)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.TopRight:
					for(int timer=1; timer <= kv.Value; ++timer) {
						// TopRight adds a column and removes a row per step: from 20 with
						// tileXCount 8 the candidates are 13 and 6.
						targetTileIndex = curTileId + timer - (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Left:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = curTileId - timer;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Right:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = curTileId + timer;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.BottomLeft:
					for(int timer=1; timer <= kv.Value; ++timer) {
						// BottomLeft removes a column and adds a row per step: from 20 with
						// tileXCount 8 the candidates are 27 and 34.
						targetTileIndex = curTileId - timer + (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Bottom:
					for(int timer=1; timer <= kv.Value; ++timer) {
						targetTileIndex = curTileId + (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.BottomRight:
					for(int timer=1; timer <= kv.Value; ++timer) {
						// BottomRight adds a column and a row per step: from 20 with tileXCount 8
						// the candidates are 29 and 38.
						targetTileIndex = curTileId + timer + (tileXCount * timer);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// FindSkillRangeTileIndexes 메서드에서 파생된 코드.
		/// </summary>
		/// <param name='skillId'>
		/// 스킬아이디.
		/// </param>
		/// <param name='curTileId'>
		/// 몹이 위치한 타일의 아이디.
		/// </param>
		/// <param name='tiles'>
		/// 타일아이디가 추가될 공간.
		/// </param>
		private void AddTargetTilesForBigBoss(CreatureActivatior caster, int skillId, int curTileId, List<int> tiles)
		{
			//# Step 1. 스킬위치로부터 기초 확보.
			Dictionary<AttackDir, int> skillRangeRawData = GetSkillRangeAndDirection(caster, TableCreatureSkill.GetRange(skillId));
			// Casts the range from the boss's 2x2 body: straight directions from both body tiles
			// on the facing side, diagonals from the single facing corner, each verified against
			// the body tile it was stepped from. No duplicate check is made, so it relies on steps
			// never landing back on the body.
			int targetTileIndex = -1;
			int tileXCount = GameHandler.data.tileXCount;
			int i = 0;
			foreach(KeyValuePair<AttackDir, int> kv in skillRangeRawData) {
				switch(kv.Key) {
				case AttackDir.TopLeft:
					for(i=1; i <= kv.Value; ++i) {
						targetTileIndex = curTileId - i - (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Top:
					for(i=1; i <= kv.Value; ++i) {
						// With tileXCount 8 and curTileId 20, Top step 1 gives 12 from body tile
						// 20 and 13 from body tile 21.
						targetTileIndex = curTileId - (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
						
						targetTileIndex = (curTileId + 1) - (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, (curTileId + 1), targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.TopRight:
					for(i=1; i <= kv.Value; ++i) {
						// TopRight starts at the top-right corner curTileId + 1, so with
						// tileXCount 8 body tile 21 steps to 14 at i = 1.
						targetTileIndex = (curTileId + 1) + i - (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, curTileId + 1, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Left:
					for(i=1; i <= kv.Value; ++i) {
						// Left is cast from both left body tiles: from 20 and 28 with tileXCount
						// 8, step 1 gives 19 and 27.
						targetTileIndex = curTileId - i;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, curTileId, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
						targetTileIndex = (curTileId + tileXCount) - i;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, curTileId + tileXCount, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Right:
					for(i=1; i <= kv.Value; ++i) {
						// Right is cast from both right body tiles: from 21 and 29 with tileXCount
						// 8, step 1 gives 22 and 30.
						targetTileIndex = (curTileId + 1) + i;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, curTileId + 1, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
						targetTileIndex = (curTileId + tileXCount + 1) + i;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, (curTileId + tileXCount + 1), targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.BottomLeft:
					for(i=1; i <= kv.Value; ++i) {
						// BottomLeft starts at the bottom-left corner: from 28 with tileXCount 8,
						// step 1 gives 35.
						targetTileIndex = (curTileId + tileXCount) - i + (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, curTileId + tileXCount, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.Bottom:
					for(i=1; i <= kv.Value; ++i) {
						// Bottom is cast from both bottom body tiles: from 28 and 29 with
						// tileXCount 8, step 1 gives 36 and 37.
						targetTileIndex = (curTileId + tileXCount) + (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, curTileId + tileXCount, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
						targetTileIndex = ((curTileId + 1) + tileXCount) + (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, ((curTileId + 1) + tileXCount), targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				case AttackDir.BottomRight:
					for(i=1; i <= kv.Value; ++i) {
						// BottomRight starts at the bottom-right corner: from 29 with tileXCount
						// 8, step 1 gives 38.
						targetTileIndex = ((curTileId + 1) + tileXCount) + i + (tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, (curTileId + 1) + tileXCount, targetTileIndex)
						   && IsCreatureSkillTargetTile(targetTileIndex, skillId)) {
							tiles.Add(targetTileIndex);
						}
					}
					break;
				}
			}
		}
		
		//타일 아이디와 스킬 아이디로 스킬대상으로서의 인정 여부를 알 수 있다.
		bool IsLeaderSkillTargetTile(int tileId, int skillId, TeamEnum teamSide)
		{
			// Decides whether a whole-board leader or guild-buff skill covers a tile. A missing
			// tile is never covered; charge skills and empty tiles always are. Heal actives take
			// creatures of GameHandler.data.currentTeam and other actives take every other team,
			// while buffs and debuffs compare with the teamSide argument instead.
			Tile tile = GameHandler.data.GetTileInfo(tileId);
			if(tile == null) { return false; }

			bool isTarget = false;
			
			// Charge skills cover every existing tile, occupied or not, before any team test.
			if(TableCreatureSkill.GetActivePoint(skillId) == ActiveType.Charge) { return true; }
			
			if(tile._linkedCreature != null) {
				SkillPrimaryType skillPrimaryType = TableCreatureSkill.GetPrimaryType(skillId);
				switch(skillPrimaryType)
				{
				case SkillPrimaryType.Active:
					// These are the same eight heal secondary types that FindSkillTargets aims at
					// the caster's team. Primary types other than Active, Buff and Debuff leave
					// isTarget false.
					if(TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealValue
					   || TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealRatio
					   || TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealRatioAndAtkValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealRatioAndDefValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealRatioAndBarrierValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealRatioAndHotValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealRatioAndCureByTarget
					   || TableCreatureSkill.GetSecondaryType(skillId) == SkillSecondaryType.HealRatioAndEnergyChargeValueByTarget) {
						if(tile._linkedCreature.GetCreatureGameData().teamSide == GameHandler.data.currentTeam) {
							isTarget = true;
						}
					} else {
						//힐 계열이 아닌 액티브 스킬은 적이 대상
						if(tile._linkedCreature.GetCreatureGameData().teamSide != GameHandler.data.currentTeam) {
							isTarget = true;
						}
					}
					break;
				case SkillPrimaryType.Buff:
					//아군
					if(tile._linkedCreature.GetCreatureGameData().teamSide == teamSide) { isTarget = true; }
					break;
				case SkillPrimaryType.Debuff:
					//적
					if(tile._linkedCreature.GetCreatureGameData().teamSide != teamSide) { isTarget = true; }
					break;
				}
			} else {
				//Object
				isTarget = true;
			}
			
			return isTarget;
		}
		
		//타일 아이디와 스킬 아이디로 스킬대상으로서의 인정 여부를 알 수 있다: 반드시 몹들로 제한은 아니다!!!
		bool IsCreatureSkillTargetTile(int tileId, int skillId)
		{
			// Returns true for every tile and skill, so for creature and object casters only
			// verification, the origin rule and the duplicate checks shape the tiles chosen.
			return true;
		}

		/// <summary>
		/// 스킬비주얼 사정거리 표시 고유타입.
		/// </summary>
		/// <returns>
		/// The skill target tile.
		/// </returns>
		/// <param name='tileId'>
		/// Tile identifier.
		/// </param>
		/// <param name='skillIndex'>
		/// Skill index.
		/// </param>
		public SkillRangeMark CheckSkillTargetTile(int tileId, int skillIndex, TeamEnum teamSide, bool isChainSkill)
		{
			// Shows and returns the marker for one tile of the visual range; missing tiles, empty
			// tiles and unhandled primary types give null. A creature the skill would affect gets
			// ShowSkillTargetMark, flagged true for non-heal actives and debuffs and false for
			// heals and buffs; any other creature gets ShowSkillRangeMark unless a chained skill
			// exists, in which case the tile is judged again as that chained skill.
			SkillRangeMark rangeMark = null;
			
			Tile tile = GameHandler.data.GetTileInfo(tileId);
			if(tile == null) { return null; }

			int chainSkill = -1;
			// The chained skill is looked up only on the first call; the recursive call passes
			// isChainSkill true, so it keeps -1 and recursion stops after one level.
			if(!isChainSkill)
			{
				chainSkill = TableCreatureSkill.GetChainedSkillNo(skillIndex);
			}
			
			if(tile._linkedCreature != null)
			{
				SkillPrimaryType primaryType = TableCreatureSkill.GetPrimaryType(skillIndex);
				switch(primaryType)
				{
				case SkillPrimaryType.Active:
					if(TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealValue || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatio
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndAtkValueByTarget || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndDefValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndBarrierValueByTarget || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndHotValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndCureByTarget || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndEnergyChargeValueByTarget) {
						// Active skills compare with GameHandler.data.currentTeam, while the Buff
						// and Debuff cases below compare with the teamSide argument.
						if(tile._linkedCreature.GetCreatureGameData().teamSide == GameHandler.data.currentTeam) {
							rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, null, false);
						} else {
							if(isChainSkill) {
								rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
							} else {
								// Chained numbers above 0 are followed; 0 or -1 shows the plain
								// range mark instead.
								if(chainSkill > 0) {
									rangeMark = CheckSkillTargetTile(tileId, chainSkill, teamSide, true);
								} else {
									rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
								}
							}
						}
					} else {
						if(tile._linkedCreature.GetCreatureGameData().teamSide != GameHandler.data.currentTeam) {
							rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, null, true);
						} else {
							if(isChainSkill) {
								rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
							} else {
								if(chainSkill > 0) {
									rangeMark = CheckSkillTargetTile(tileId, chainSkill, teamSide, true);
								} else {
									rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
								}
							}
						}
					}
					break;
				case SkillPrimaryType.Buff:
					if(tile._linkedCreature.GetCreatureGameData().teamSide == teamSide) {
						rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, null, false);
					} else {
						if(isChainSkill) {
							rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
						} else {
							if(chainSkill > 0) {
								rangeMark = CheckSkillTargetTile(tileId, chainSkill, teamSide, true);
							} else {
								rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
							}
						}
					}
					break;
				case SkillPrimaryType.Debuff:
					if(tile._linkedCreature.GetCreatureGameData().teamSide != teamSide) {
						rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, null, true);
					} else {
						if(isChainSkill) {
							rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
						} else {
							if(chainSkill > 0) {
								rangeMark = CheckSkillTargetTile(tileId, chainSkill, teamSide, true);
							} else {
								rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, null);
							}
						}
					}
					break;
				}
			}
			
			return rangeMark;
		}
		public SkillRangeMark CheckSkillTargetTileCharging(int tileId, int skillIndex, TeamEnum teamSide, 
		                                                   bool isChainSkill)
		{
			// Makes the same decisions as CheckSkillTargetTile, but every mark is placed under
			// skillMarkRootcharging and the chained lookup recurses into this charging variant.
			Tile tile = GameHandler.data.GetTileInfo(tileId);
			if(tile == null) { return null; }

			SkillRangeMark rangeMark = null;
			
			int chainSkill = -1;
			if(!isChainSkill)
			{
				chainSkill = TableCreatureSkill.GetChainedSkillNo(skillIndex);
			}
			
			if(tile._linkedCreature != null) {
				SkillPrimaryType primaryType = TableCreatureSkill.GetPrimaryType(skillIndex);
				switch(primaryType)
				{
				case SkillPrimaryType.Active:
					if(TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealValue
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatio
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndAtkValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndDefValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndBarrierValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndHotValueByTarget
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndCureByTarget
					   || TableCreatureSkill.GetSecondaryType(skillIndex) == SkillSecondaryType.HealRatioAndEnergyChargeValueByTarget) {
						if(tile._linkedCreature.GetCreatureGameData().teamSide == GameHandler.data.currentTeam) {
							rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, GameHandler.skillEffect.skillMarkRootcharging, false);
						} else {
							if(isChainSkill) {
								rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, GameHandler.skillEffect.skillMarkRootcharging);
							} else {
								if(chainSkill > 0) {
									rangeMark = CheckSkillTargetTileCharging(tileId, chainSkill, teamSide, true);
								} else {
									rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, GameHandler.skillEffect.skillMarkRootcharging);
								}
							}
						}
					} else {
						if(tile._linkedCreature.GetCreatureGameData().teamSide != GameHandler.data.currentTeam) {
							rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, GameHandler.skillEffect.skillMarkRootcharging, true);
						} else {
							if(isChainSkill) {
								rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, GameHandler.skillEffect.skillMarkRootcharging);
							} else {
								if(chainSkill > 0) {
									rangeMark = CheckSkillTargetTileCharging(tileId, chainSkill, teamSide, true);
								} else {
									rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, GameHandler.skillEffect.skillMarkRootcharging);
								}
							}
						}
					}
					break;
				case SkillPrimaryType.Buff:
					if(tile._linkedCreature.GetCreatureGameData().teamSide == teamSide) {
						rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, GameHandler.skillEffect.skillMarkRootcharging, false);
					} else {
						if(isChainSkill) {
							rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, GameHandler.skillEffect.skillMarkRootcharging);
						} else {
							if(chainSkill > 0) {
								rangeMark = CheckSkillTargetTileCharging(tileId, chainSkill, teamSide, true);
							} else {
								rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, GameHandler.skillEffect.skillMarkRootcharging);
							}
						}
					}
					break;
				case SkillPrimaryType.Debuff:
					if(tile._linkedCreature.GetCreatureGameData().teamSide != teamSide) {
						rangeMark = GameHandler.skillEffect.ShowSkillTargetMark(tile, GameHandler.skillEffect.skillMarkRootcharging, true);
					} else {
						// This branch has no isChainSkill test, yet a chained call still ends in
						// the range mark, because chainSkill stays -1 whenever isChainSkill is
						// true.
						if(chainSkill > 0) {
							rangeMark = CheckSkillTargetTileCharging(tileId, chainSkill, teamSide, true);
						} else {
							rangeMark = GameHandler.skillEffect.ShowSkillRangeMark(tile, GameHandler.skillEffect.skillMarkRootcharging);
						}
					}
					break;
				}
			}
			
			return rangeMark;
		}

		/// <summary>
		/// 넉백을 시킬 타일을 찾는다. 넉백 방향의 타일을 쓸 수 없으면 인접한 두 방향의 빈 타일을 탐색하고, 없으면 랜덤한 빈 타일.
		/// </summary>
		/// <returns>
		/// The knockback tile index.
		/// </returns>
		/// <param name='curTileId'>
		/// Current tile identifier.
		/// </param>
		/// <param name='attackDir'>
		/// Attack dir.
		/// </param>
		public int FindKnockbackTileIndex(int curTileId, AttackDir attackDir)
		{
			// Returns the tile a knocked-back creature moves to. Candidates must pass
			// VerifySkillTargetTileId for their direction and be empty per
			// GameHandler.dungeon.IsEmptyTile; one candidate is used directly, several are chosen
			// between at random, and none falls back to GetRandomEmptyTile.
			int targetTileId = -1;

			List<int> emptyTiles = new List<int>();
			// Start means no direction: every AttackDir value from TopLeft up to, but not
			// including, Start is tried, which relies on the enum's declared order.
			if(attackDir == AttackDir.Start) {
				for(AttackDir dir=AttackDir.TopLeft; dir < AttackDir.Start; ++dir) {
					targetTileId = GetTileIdByAttackDir(dir, curTileId, GameHandler.data.tileXCount);
					if(TileHandler.VerifySkillTargetTileId(dir, curTileId, targetTileId)) {
						if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
							emptyTiles.Add(targetTileId);
						}
					}
				}
			} else {
				// The tile one step in attackDir is preferred; only when it fails are the two
				// neighbouring directions tried, such as Top and Left for TopLeft, or TopLeft and
				// TopRight for Top.
				targetTileId = GetTileIdByAttackDir(attackDir, curTileId, GameHandler.data.tileXCount);
				// An attackDir that is neither Start nor one of the eight handled cases adds no
				// candidate and so reaches the random fallback.
				switch(attackDir) {
				case AttackDir.TopLeft:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.Top, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.Left, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				case AttackDir.Top:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.TopLeft, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.TopRight, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				case AttackDir.TopRight:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.Top, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.Right, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				case AttackDir.Left:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.TopLeft, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.BottomLeft, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				case AttackDir.Right:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.TopRight, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.BottomRight, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				case AttackDir.BottomLeft:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.Left, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.Bottom, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				case AttackDir.Bottom:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.BottomLeft, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.BottomRight, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				case AttackDir.BottomRight:
					if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, curTileId, targetTileId)
					   && GameHandler.dungeon.IsEmptyTile(targetTileId)) {
						emptyTiles.Add(targetTileId);
					} else {
						targetTileId = GetTileIdByAttackDir(AttackDir.Right, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
						targetTileId = GetTileIdByAttackDir(AttackDir.Bottom, curTileId, GameHandler.data.tileXCount);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, curTileId, targetTileId)) {
							if(GameHandler.dungeon.IsEmptyTile(targetTileId)) {
								emptyTiles.Add(targetTileId);
							}
						}
					}
					break;
				}
			}

			// With tileXCount 8 and curTileId 20, a Top knockback whose tile 12 is occupied checks
			// 11 and 13; if both are empty the pick is random between them, and if neither is, any
			// empty tile is drawn.
			if(emptyTiles.Count == 0) {
				targetTileId = GameHandler.dungeon.GetRandomEmptyTile();
			} else if(emptyTiles.Count == 1) {
				targetTileId = emptyTiles[0];
			} else {
				// The index comes from Util.RANDOM.GetRandomInGame with bounds 0 and Count and is
				// used directly into emptyTiles.
				int rndResult = Util.RANDOM.GetRandomInGame(0, emptyTiles.Count);
				targetTileId = emptyTiles[rndResult];
			}

			return targetTileId;
		}

		public AttackDir GetSkillDirection(CreatureActivatior target, int objectTileId, Dictionary<AttackDir, int> skillRanges)
		{
			// Finds the range direction whose line from objectTileId reaches the target's first
			// tile index, trying each step up to that direction's count and returning the first
			// match in the dictionary's enumeration order; AttackDir.Start means the target lies
			// on no range line.
			int tileIndex = -1;
			foreach(KeyValuePair<AttackDir, int> kv in skillRanges) {
				switch(kv.Key) {
				case AttackDir.TopLeft:
					for(int i=1; i <= kv.Value; ++i) {
						// For example, with tileXCount 8, objectTileId 20 and i 1, this gives 20 -
						// (8 + 1) = 11.
						tileIndex = objectTileId - ((GameHandler.data.tileXCount * i) + i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, objectTileId, tileIndex)
						   && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				case AttackDir.Top:
					for(int i=1; i <= kv.Value; ++i) {
						tileIndex = objectTileId - (GameHandler.data.tileXCount * i);
						if (TileHandler.VerifySkillTargetTileId(AttackDir.Top, objectTileId, tileIndex)
						    && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				case AttackDir.TopRight:
					for(int i=1; i <= kv.Value; ++i) {
						// TopRight is objectTileId - (tileXCount * i - i), the same offset
						// AddTargetTiles uses: with tileXCount 8, 20 gives 13 at i = 1.
						tileIndex = objectTileId - ((GameHandler.data.tileXCount * i) - i);
						if (TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, objectTileId, tileIndex)
						    && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				case AttackDir.Left:
					for(int i=1; i <= kv.Value; ++i) {
						tileIndex = objectTileId - i;
						if (TileHandler.VerifySkillTargetTileId(AttackDir.Left, objectTileId, tileIndex)
						    && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				case AttackDir.Right:
					for(int i=1; i <= kv.Value; ++i) {
						tileIndex = objectTileId + i;
						if (TileHandler.VerifySkillTargetTileId(AttackDir.Right, objectTileId, tileIndex)
						    && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				case AttackDir.BottomLeft:
					for(int i=1; i <= kv.Value; ++i) {
						tileIndex = objectTileId + ((GameHandler.data.tileXCount * i) - i);
						if (TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, objectTileId, tileIndex)
						    && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				case AttackDir.Bottom:
					for(int i=1; i <= kv.Value; ++i) {
						tileIndex = objectTileId + (GameHandler.data.tileXCount * i);
						if (TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, objectTileId, tileIndex)
						    && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				case AttackDir.BottomRight:
					for(int i=1; i <= kv.Value; ++i) {
						tileIndex = objectTileId + ((GameHandler.data.tileXCount * i) + i);
						if (TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, objectTileId, tileIndex)
						    && tileIndex == target.GetCreatureGameData().tileIndexArray[0]) {
							return kv.Key;
						}
					}
					break;
				}
			}
			
			return AttackDir.Start;
		}
		
		/// <summary>
		/// 사용하지 마시라
		/// </summary>
		/// <returns>
		/// The skill range last tiles.
		/// </returns>
		/// <param name='tileId'>
		/// Tile identifier.
		/// </param>
		/// <param name='skillId'>
		/// Skill identifier.
		/// </param>
		public List<int> GetSkillRangeLastTiles(CreatureActivatior caster, int tileId, int skillId)
		{
			//# Step 1. 스킬위치로부터 기초 확보.
			Dictionary<AttackDir, int> skillRangeRawData = GetSkillRangeAndDirection(caster, TableCreatureSkill.GetRange(skillId));
			// Returns at most one tile per range direction: each walk starts at the full count and
			// moves inward, keeping the first tile VerifySkillTargetTileId accepts, so each entry
			// is the farthest accepted tile in that direction.
			List<int> result = new List<int>();
			int targetTileIndex = -1;
			int i = 0;
			foreach(KeyValuePair<AttackDir, int> kv in skillRangeRawData) {
				switch(kv.Key) {
				case AttackDir.TopLeft:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId - i - (GameHandler.data.tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopLeft, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							// This break only leaves the inner step loop; the following break
							// leaves the switch and the next direction is walked.
							break;
						}
					}
					break;
				case AttackDir.Top:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId - (GameHandler.data.tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Top, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							break;
						}
					}
					break;
				case AttackDir.TopRight:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId + i - (GameHandler.data.tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.TopRight, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							break;
						}
					}
					break;
				case AttackDir.Left:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId - i;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Left, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							break;
						}
					}
					break;
				case AttackDir.Right:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId + i;
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Right, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							break;
						}
					}
					break;
				case AttackDir.BottomLeft:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId - i + (GameHandler.data.tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomLeft, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							break;
						}
					}
					break;
				case AttackDir.Bottom:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId + (GameHandler.data.tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.Bottom, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							break;
						}
					}
					break;
				case AttackDir.BottomRight:
					for(i=kv.Value; i>=1; --i) {
						targetTileIndex = tileId + i + (GameHandler.data.tileXCount * i);
						if(TileHandler.VerifySkillTargetTileId(AttackDir.BottomRight, tileId, targetTileIndex)) {
							result.Add(targetTileIndex);
							break;
						}
					}
					break;
				}
			}

			return result;
		}
		
		public Dictionary<AttackDir, int> GetSkillRangeAndDirection(CreatureActivatior caster, int rangeTableIndex)
		{
			// Red team casters get every direction mirrored through
			// TableDirection.GetFlipDirection, so one range table entry serves both sides; a null
			// caster or any other team uses the table as is.
			bool flip = false;
			if(null != caster
			   && caster.GetCreatureGameData().teamSide == TeamEnum.RedTeam)
			{
				flip = true;
			}
			AttackDir targetDir = AttackDir.Start;
			
			// Only directions with a count above 0 get an entry. Dictionary.Add throws on a
			// repeated key, so the mirrored directions must stay distinct from one another.
			Dictionary<AttackDir, int> skillRangeRawData = new Dictionary<AttackDir, int>();
			
			// For an entry with LT 2 and R 1, an unmirrored caster gets TopLeft mapped to 2 and
			// Right mapped to 1, and every other direction is absent.
			if(TableRange.GetTileLT(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.TopLeft);
					skillRangeRawData.Add(targetDir, TableRange.GetTileLT(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.TopLeft, TableRange.GetTileLT(rangeTableIndex));
				}
			}
			if(TableRange.GetTileT(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.Top);	
					skillRangeRawData.Add(targetDir, TableRange.GetTileT(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.Top, TableRange.GetTileT(rangeTableIndex));
				}
			}
			if(TableRange.GetTileRT(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.TopRight);
					skillRangeRawData.Add(targetDir, TableRange.GetTileRT(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.TopRight, TableRange.GetTileRT(rangeTableIndex));
				}
			}
			if(TableRange.GetTileL(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.Left);
					skillRangeRawData.Add(targetDir, TableRange.GetTileL(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.Left, TableRange.GetTileL(rangeTableIndex));
				}
			}
			if(TableRange.GetTileR(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.Right);
					skillRangeRawData.Add(targetDir, TableRange.GetTileR(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.Right, TableRange.GetTileR(rangeTableIndex));
				}
			}
			if(TableRange.GetTileLB(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.BottomLeft);
					skillRangeRawData.Add(targetDir, TableRange.GetTileLB(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.BottomLeft, TableRange.GetTileLB(rangeTableIndex));
				}
			}
			if(TableRange.GetTileB(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.Bottom);
					skillRangeRawData.Add(targetDir, TableRange.GetTileB(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.Bottom, TableRange.GetTileB(rangeTableIndex));
				}
			}
			if(TableRange.GetTileRB(rangeTableIndex) > 0) {
				if(flip) {
					targetDir = TableDirection.GetFlipDirection(AttackDir.BottomRight);
					skillRangeRawData.Add(targetDir, TableRange.GetTileRB(rangeTableIndex));
				} else {
					skillRangeRawData.Add(AttackDir.BottomRight, TableRange.GetTileRB(rangeTableIndex));
				}
			}
			
			return skillRangeRawData;
		}

		public int GetTileIdByAttackDir(AttackDir attackDir, int curTileIndex, int tileXCount)
		{
			// One step on a row-major grid with tileXCount columns: with tileXCount 8 and
			// curTileIndex 20 the eight results are 11, 12, 13, 19, 21, 27, 28 and 29. Any other
			// direction returns -1, and no bounds check happens here, so callers pass the result
			// through VerifySkillTargetTileId before use.
			int targetTileIndex = -1;
			switch(attackDir) {
			case AttackDir.TopLeft:
				targetTileIndex = curTileIndex - tileXCount - 1;
				break;
			case AttackDir.Top:
				targetTileIndex = curTileIndex - tileXCount;
				break;
			case AttackDir.TopRight:
				targetTileIndex = curTileIndex - tileXCount + 1;
				break;
			case AttackDir.Left:
				targetTileIndex = curTileIndex - 1;
				break;
			case AttackDir.Right:
				targetTileIndex = curTileIndex + 1;
				break;
			case AttackDir.BottomLeft:
				targetTileIndex = curTileIndex + tileXCount - 1;
				break;
			case AttackDir.Bottom:
				targetTileIndex = curTileIndex + tileXCount;
				break;
			case AttackDir.BottomRight:
				targetTileIndex = curTileIndex + tileXCount + 1;
				break;
			}
			return targetTileIndex;
		}

		public bool IsHaveChainSkill(int skillId)
		{
			// Only -1 means no chain here, so a chained number of 0 counts as a chain, whereas the
			// mark methods follow a chained skill only when its number is above 0.
			int chainSkill = TableCreatureSkill.GetChainedSkillNo(skillId);
			if(chainSkill != -1)
			{
				return true;
			}
			return false;
		}
		
		//일반적인 데미지량 계산---------------------------------------------------------------------------------
		public float SKILLDAMAGE_FORMULA_DamageValue(int skillId, int skillLevel, int skillUpgradeLevel, CreatureActivatior target, bool isIgnoreDefense)
		{
			// Flat damage: base value, plus IncreaseValue per level above 1, plus UpgradeValue per
			// upgrade, minus defense, times the elemental rate. With base 100, level 3,
			// IncreaseValue 10, upgrade 2, UpgradeValue 5 and defense 30 the sum is 100 before an
			// elemental rate of 1.5 makes it 150.
			float calcDamage = TableCreatureSkill.GetResultByValue(skillId);
			calcDamage += (skillLevel - 1) * TableCreatureSkill.GetIncreaseValue(skillId);
			calcDamage += (skillUpgradeLevel * TableCreatureSkill.GetUpgradeValue(skillId));
			if (isIgnoreDefense)
			{
			    // Defense-ignoring skills subtract only what GetResultByRatio derives from the
			    // target's defense through the skill's ratio, rather than the full defense.
			    calcDamage -= TableCreatureSkill.GetResultByRatio(skillId, target.GetCreatureGameData().defense);
			}
			else
			{
			    calcDamage -= target.GetCreatureGameData().defense;
			}

			//Element
			ElementalType skillType = TableCreatureSkill.GetElemental(skillId);
			// The rate depends on the skill's element against the target's element and scales
			// everything above, including the defense reduction; a result that went below 0 stays
			// below 0.
			float multi = CreatureDamageBase.GetElementalRate(skillType, target.GetCreatureGameData().elemental);
			calcDamage *= multi;
			
			return calcDamage;
		}
		//공격력 배수 데미지량 계산
		public float SKILLDAMAGE_FORMULA_DamageMulti(int skillId, int skillLevel, int skillUpgradeLevel, 
		                                             CreatureActivatior caster, CreatureActivatior target,
		                                             bool isIgnoreDefense)
		{
			// Base damage comes from the caster's attack through GetResultByMulti; each level
			// above 1 adds attack times IncreaseMulti, so attack 200, level 3 and IncreaseMulti
			// 0.1 add 40.
			float calcDamage = TableCreatureSkill.GetResultByMulti(skillId, caster.GetCreatureGameData().attack);

			calcDamage += (caster.GetCreatureGameData().attack * ((skillLevel - 1) * TableCreatureSkill.GetIncreaseMulti(skillId)));

			calcDamage += (skillUpgradeLevel * TableCreatureSkill.GetUpgradeValue(skillId));

			// Unlike SKILLDAMAGE_FORMULA_DamageValue, ignoring defense here skips the subtraction
			// entirely instead of subtracting a ratio of it.
			if(!isIgnoreDefense) {
				calcDamage -= target.GetCreatureGameData().defense;
			}
			
			//Element
			ElementalType skillType = TableCreatureSkill.GetElemental(skillId);
			float multi = CreatureDamageBase.GetElementalRate(skillType, target.GetCreatureGameData().elemental);
			calcDamage *= multi;

			return calcDamage;
		}
		//피격자 - 데미지 감소
		public float SKILLDAMAGE_FORMULA_BuffDamageReduce(CreatureActivatior target, ref float calcDamage)
		{
			// Sums the target's DamageReduce ability with the leader, guild and ordinary buff
			// reduction ratios, then scales calcDamage by one minus that sum; the ref argument and
			// the return value both carry the result. Reductions of 0.2, 0.1, 0 and 0.3 total 0.6,
			// turning 100 damage into 40.
			float myDamageReduce = target.GetCreatureGameData().creaturedata.ability.GetAbilityValue(
				AbilityType.DamageReduce, RaceType.None, ElementalType.None)
				+ target.GetCreatureGameData().buffDataLeader._damageReduceRatio
				+ target.GetCreatureGameData().buffDataGuild._damageReduceRatio
				+ target.GetCreatureGameData().buffData._damageReduceRatio;
			//hotfix: 100% is set maximum
			if(myDamageReduce > 1.0f)
			{
				// With the sum capped at 1.0 the result can reach 0 but not go negative; there is
				// no lower bound, so a negative sum increases the damage.
				myDamageReduce = 1.0f;
			}

			//조심 : 피격자이므로 target
			return calcDamage = calcDamage * (1.0f - myDamageReduce);
		}
		//시전자 - 스킬 데미지 증가
		public float SKILLDAMAGE_FORMULA_BuffSkillIncreaseMulti(CreatureActivatior caster, ref float calcDamage)
		{
			// A null caster leaves calcDamage unchanged. Otherwise the caster's leader, guild and
			// ordinary skill damage multipliers are summed: 0.1, 0.05 and 0.15 give 1.3 times, so
			// 100 becomes 130, written back through ref.
			if(caster == null) { return calcDamage; }

			//조심 : 공격자의 스킬 증가계수이므로 caster
			return calcDamage = calcDamage 
				* (1.0f + ((caster.GetCreatureGameData().buffDataLeader._skillDamageIncreaseMulti 
				+ caster.GetCreatureGameData().buffDataGuild._skillDamageIncreaseMulti 
				+ caster.GetCreatureGameData().buffData._skillDamageIncreaseMulti)));
		}
		
		//특수속성 고정데미지
		public int SKILLDAMAGE_FORMULA_PureAddDamage(int skillId, int skillLevel, int skillUpgradeLevel, CreatureActivatior target)
		{
			// Fixed bonus damage for a matching target, floored to an int; 0 when the skill's
			// target does not match. A target element takes priority, and the target race is only
			// consulted when no element is set.
			float calcDamage = 0f;
			ElementalType targetElementalType = TableCreatureSkill.GetTargetElemental(skillId);
			if(targetElementalType != ElementalType.None)
			{
				// Matching element: GetValue plus IncreaseValue per level above 1 plus
				// UpgradeValue per upgrade, so GetValue 50, level 2, IncreaseValue 5, upgrade 1
				// and UpgradeValue 3 give 58.
				if(targetElementalType == target.GetCreatureGameData().elemental)
				{
					calcDamage = TableCreatureSkill.GetValue(skillId);
					calcDamage += (skillLevel - 1) * TableCreatureSkill.GetIncreaseValue(skillId);
					calcDamage += (skillUpgradeLevel * TableCreatureSkill.GetUpgradeValue(skillId));
				}
			} else {
				// Race is checked only when the skill has no target element, using the same level
				// and upgrade arithmetic.
				RaceType targetRaceType = TableCreatureSkill.GetTargetRace(skillId);
				if(targetRaceType != RaceType.None)
				{
					if(targetRaceType == target.GetCreatureGameData().raceType)
					{
						calcDamage = TableCreatureSkill.GetValue(skillId);
						calcDamage += (skillLevel - 1) * TableCreatureSkill.GetIncreaseValue(skillId);
						calcDamage += (skillUpgradeLevel * TableCreatureSkill.GetUpgradeValue(skillId));
					}
				}
			}
			// Flooring drops any fraction, so 58.9 becomes 58.
			return Mathf.FloorToInt(calcDamage);
		}
		
		/// <summary>
		/// Calculates the heal amount of the skill for the target.
		/// </summary>
		/// <returns>
		/// The heal amount.
		/// </returns>
		/// <param name='skillId'>
		/// Skill identifier.
		/// </param>
		/// <param name='skillLevel'>
		/// Skill level.
		/// </param>
		/// <param name='skillUpgradeLevel'>
		/// Skill upgrade level.
		/// </param>
		/// <param name='target'>
		/// Target.
		/// </param>
		/// <param name='skillvalueType'>
		/// Skillvalue type.
		/// </param>
		public int SKILLDAMAGE_FORMULA_Heal(int skillId, int skillLevel, int skillUpgradeLevel, CreatureActivatior target, SKILL_VALUETYPE skillvalueType)
		{
			// Value mode adds flat amounts; Ratio mode scales by the target's maxHP. Any other
			// SKILL_VALUETYPE leaves the heal at 0 before the interrupt step.
			float calcHeal = 0;
			if(skillvalueType == SKILL_VALUETYPE.Value)
			{
				calcHeal = TableCreatureSkill.GetResultByValue(skillId);
				calcHeal += (skillLevel - 1) * TableCreatureSkill.GetIncreaseValue(skillId);
				//추가 강화치 연산.
				calcHeal += (skillUpgradeLevel * TableCreatureSkill.GetUpgradeValue(skillId));
			} else if(skillvalueType == SKILL_VALUETYPE.Ratio) {
				// Ratio mode: GetResultByRatio of maxHP, plus maxHP times IncreaseRatio per level
				// above 1, plus maxHP times UpgradeRatio per upgrade.
				calcHeal = TableCreatureSkill.GetResultByRatio(skillId, target.GetCreatureGameData().maxHP);
				calcHeal += target.GetCreatureGameData().maxHP * ((skillLevel - 1) * TableCreatureSkill.GetIncreaseRatio(skillId));
				calcHeal += target.GetCreatureGameData().maxHP * (skillUpgradeLevel * TableCreatureSkill.GetUpgradeRatio(skillId));
			}
			//재생방해 적용.
			calcHeal = Mathf.FloorToInt(calcHeal * (1.0f - target.GetCreatureGameData().buffData._healInterruptRatio));
			// Flooring happens after the heal-interrupt multiply and again on return. Worked:
			// maxHP 1000, a ratio result of 100, IncreaseRatio 0.02 at level 3 adds 40,
			// UpgradeRatio 0.01 at upgrade 1 adds 10, total 150; an interrupt ratio of 0.2 gives
			// floor(120) = 120.
			return Mathf.FloorToInt(calcHeal);
		}
	}
}
