/*
 * Names what a skill does; TableCreatureSkillData casts the integer in skill table column 5 to
 * this enum.
 */
namespace Creatures
{
	/// <summary>
	/// What a skill does.
	/// </summary>
	public enum SkillSecondaryType
	{
		/// <summary>
		/// Values follow position from 0, so None is 0; inserting or reordering members changes
		/// what every existing table row means.
		/// </summary>
		None,
		DamageValue,
		DamageMulti,
		IgnoreDefDamageValue,
		IgnoreDefDamageMulti,
		DamageMultiAndRecovery,
		DotValue,
		KnockBack,
		ReduceLvValue,
		HealValue,
		HealRatio,
		AddDamageMultiByTarget,
		DamageValueAndHealInterruptRatioByTarget,
		DamageMultiAndAtkValueByTarget,
		DamageMultiAndDefValueByTarget,
		DamageMultiAndDispellByTarget,
		DamageMultiAndDotValueByTarget,
		DamageMultiAndEnergyChargeValueByTarget,
		DamageMultiAndHealInterruptRatioByTarget,
		HealRatioAndAtkValueByTarget,
		HealRatioAndBarrierValueByTarget,
		HealRatioAndCureByTarget,
		HealRatioAndDefValueByTarget,
		HealRatioAndEnergyChargeValueByTarget,
		HealRatioAndHotValueByTarget,
		DamageReduceRatio,
		SkillDamageIncreaseMulti,
		HealInterruptRatio,
	}
}
