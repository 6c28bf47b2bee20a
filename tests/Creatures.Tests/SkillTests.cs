/*
 * Checks the answers of the SkillHandler that a freshly started story battle holds: skill ranges,
 * target picks, knockback and attack directions, damage and heal formulas, and effect timings.
 * Each test calls StartBattle first, then puts creatures on board tiles with Battle.Place before
 * it queries the handler. The expected tile lists fit a board of sixteen tiles in rows of four,
 * numbered 0 to 15 from the top left. The results depend on the skill and creature numbers passed
 * in, which the game reads from its tables.
 */
using System.Collections.Generic;
using Creatures;
using Xunit;

public class SkillTests
{
    /// <summary>
    /// Every test starts here, because Battle.Place and the skill queries read the battle that
    /// Setup and Start build. GameHandler.skill is read only after Start has run.
    /// </summary>
    static SkillHandler StartBattle()
    {
        Battle.Setup(DungeonProcessorType.StoryDungeon, 1, 1011, 1019);
        Battle.Start();
        return GameHandler.skill;
    }

    [Fact]
    public void ASkillCoversItsRangeMirroredForTheRedTeamAndStopsAtTheBoardsEdge()
    {
        SkillHandler skill = StartBattle();
        CreatureActivatior blue = Battle.Place(TeamEnum.BlueTeam, 110000001, 5);
        CreatureActivatior red = Battle.Place(TeamEnum.RedTeam, 110000003, 6);

        // From tile 5, skill 1001 lists the caster's own tile first, then 1, 4, 6 and 9: the tiles
        // above, left, right and below in a four-wide grid.
        Assert.Equal(new List<int> { 5, 1, 4, 6, 9 }, skill.FindSkillRangeTileIndexes(blue, 5, 1001));
        Assert.Equal(new List<int> { 5, 2, 6, 7, 10 }, skill.FindSkillRangeTileIndexes(blue, 5, 1002));
        // For the red team the same skill is mirrored. From blue's tile 5, skill 1002 reaches
        // up-right (2), right (6, 7) and down-right (10). From red's tile 6 it reaches up-left
        // (1), left (5, 4) and down-left (9).
        Assert.Equal(new List<int> { 6, 1, 5, 4, 9 }, skill.FindSkillRangeTileIndexes(red, 6, 1002));
        // Tile 3 is the top-right corner, so every offset of 1002 leaves the board and only the
        // caster's tile is left.
        Assert.Equal(new List<int> { 3 }, skill.FindSkillRangeTileIndexes(blue, 3, 1002));
        // From tile 12, the bottom-left corner, 1001 keeps only 8 above and 13 to the right; the
        // left and lower neighbours are dropped rather than wrapped to another row.
        Assert.Equal(new List<int> { 12, 8, 13 }, skill.FindSkillRangeTileIndexes(blue, 12, 1001));
        // Skill number -1 gives an empty list, without even the caster's tile.
        Assert.Empty(skill.FindSkillRangeTileIndexes(blue, 5, -1));
    }

    [Fact]
    public void ABigBossAndAWholeBoardSkillCoverTheirTiles()
    {
        SkillHandler skill = StartBattle();
        // The boss is placed on the two-by-two block of tiles 5, 6, 9 and 10.
        CreatureActivatior boss = Battle.Place(TeamEnum.RedTeam, 120000001, 5, 6, 9, 10);
        CreatureActivatior blue = Battle.Place(TeamEnum.BlueTeam, 110000001, 0);

        // For a multi-tile creature the range begins with all of its own tiles. It then adds each
        // tile next to the block once: 1 and 2 above, 7 and 11 to the right, 4 and 8 to the left,
        // 13 and 14 below.
        Assert.Equal(new List<int> { 5, 6, 9, 10, 1, 2, 7, 11, 4, 8, 13, 14 }, skill.FindSkillRangeTileIndexes(boss, 5, 1001));
        // Skill 1004 covers all sixteen tiles, even from the corner tile 0.
        Assert.Equal(16, skill.FindSkillRangeTileIndexes(blue, 0, 1004).Count);

        // Skill 1006 gives twelve tiles, which is sixteen less the boss's four. It includes the
        // caster's tile 0 and leaves out tile 5, one of the boss's tiles.
        List<int> leaderTiles = skill.FindSkillRangeTileIndexes(blue, 0, 1006);
        Assert.Equal(12, leaderTiles.Count);
        Assert.DoesNotContain(5, leaderTiles);
        Assert.Contains(0, leaderTiles);
    }

    [Fact]
    public void TargetsArePickedByTeamElementRaceClassAndHp()
    {
        SkillHandler skill = StartBattle();
        CreatureActivatior blue = Battle.Place(TeamEnum.BlueTeam, 110000001, 5);
        CreatureActivatior ally = Battle.Place(TeamEnum.BlueTeam, 110000002, 1);
        CreatureActivatior forest = Battle.Place(TeamEnum.RedTeam, 110000003, 6);
        CreatureActivatior light = Battle.Place(TeamEnum.RedTeam, 110000004, 9);
        CreatureActivatior dragon = Battle.Place(TeamEnum.RedTeam, 120000001, 10);
        // The list holds an ally's tile, three enemy tiles and -1, which matches no placed
        // creature.
        List<int> tiles = new List<int> { 1, 6, 9, 10, -1 };

        // Skill 1001 returns the enemies on the listed tiles in list order, skipping the ally and
        // the -1 entry.
        Assert.Equal(new List<CreatureActivatior> { forest, light, dragon }, skill.FindSkillTargets(blue, tiles, 1001));
        Assert.Equal(new List<CreatureActivatior> { ally }, skill.FindSkillTargets(blue, tiles, 1003));
        // FindSkillRangeTargets returns every creature on the tiles whatever its team, while
        // FindSkillTargets filters them by the skill.
        Assert.Equal(new List<CreatureActivatior> { ally, forest, light, dragon }, skill.FindSkillRangeTargets(blue, tiles, 1001));
        Assert.Equal(new List<CreatureActivatior> { dragon }, skill.FindSkillTargets(blue, tiles, 1009));

        // Before any hp change, skill 1008 finds no one. Once forest is set to 750 hp it becomes
        // the only target, so 1008's choice depends on hp.
        Assert.Empty(skill.FindSkillTargets(blue, tiles, 1008));
        forest.GetCreatureGameData().hp = 750;
        Assert.Equal(new List<CreatureActivatior> { forest }, skill.FindSkillTargets(blue, tiles, 1008));
        // A creature at 0 hp and a creature flagged isKnockback are both dropped from 1001's
        // targets, which leaves only dragon.
        forest.GetCreatureGameData().hp = 0;
        light.isKnockback = true;
        Assert.Equal(new List<CreatureActivatior> { dragon }, skill.FindSkillTargets(blue, tiles, 1001));
    }

    [Fact]
    public void AKnockedBackCreatureGoesBehindItselfOrBeside()
    {
        SkillHandler skill = StartBattle();
        CreatureActivatior target = Battle.Place(TeamEnum.RedTeam, 110000003, 6);
        Battle.Place(TeamEnum.BlueTeam, 110000001, 5);

        // GetSkillRangeAndDirection(null, 4) gives the rays in all directions. The target on 6 is
        // right of the caster's tile 5, so its direction is Right.
        Assert.Equal(AttackDir.Right, skill.GetSkillDirection(target, 5, skill.GetSkillRangeAndDirection(null, 4)));
        // With tile 7 empty, a creature on 6 pushed Right lands on 7, the tile behind it.
        Assert.Equal(7, skill.FindKnockbackTileIndex(6, AttackDir.Right));

        Battle.Place(TeamEnum.RedTeam, 110000004, 7);
        Battle.Place(TeamEnum.RedTeam, 110000002, 3);
        // With 7 taken, and 3 (up and to the right of 6) taken too, the creature goes to 11, down
        // and to the right.
        Assert.Equal(11, skill.FindKnockbackTileIndex(6, AttackDir.Right));
    }

    [Fact]
    public void TheSkillDirectionIsTheRayThatReachesTheTarget()
    {
        SkillHandler skill = StartBattle();
        Dictionary<AttackDir, int> allAround = skill.GetSkillRangeAndDirection(null, 4);
        int[] tiles = { 0, 1, 2, 4, 6, 8, 9, 10 };
        AttackDir[] directions = { AttackDir.TopLeft, AttackDir.Top, AttackDir.TopRight, AttackDir.Left, AttackDir.Right, AttackDir.BottomLeft, AttackDir.Bottom, AttackDir.BottomRight };
        // The eight tiles around 5 are listed row by row, each with the direction from 5 to it.
        // Targets from earlier passes stay on the board while later ones are checked.
        for (int i = 0; i < tiles.Length; i++)
        {
            CreatureActivatior target = Battle.Place(TeamEnum.RedTeam, 110000003, tiles[i]);
            Assert.Equal(directions[i], skill.GetSkillDirection(target, 5, allAround));
        }
        // Tile 15 is two rows down and two columns right of 5, beyond the reach of every ray here,
        // so the answer is AttackDir.Start rather than BottomRight.
        Assert.Equal(AttackDir.Start, skill.GetSkillDirection(Battle.Place(TeamEnum.RedTeam, 110000003, 15), 5, allAround));
    }

    [Fact]
    public void SkillNumbersFollowTheirFormulas()
    {
        SkillHandler skill = StartBattle();
        CreatureActivatior caster = Battle.Place(TeamEnum.BlueTeam, 110000001, 0);
        CreatureActivatior forest = Battle.Place(TeamEnum.RedTeam, 110000003, 1);
        CreatureActivatior fire = Battle.Place(TeamEnum.RedTeam, 110000001, 2);
        CreatureActivatior water = Battle.Place(TeamEnum.RedTeam, 110000002, 3);

        // (100 + 2 × 5 + 5 × 2 − 60 defence) × 1.5 fire on forest
        Assert.Equal(90f, skill.SKILLDAMAGE_FORMULA_DamageValue(1001, 3, 5, forest, false));
        // The same inputs with the last argument true double the 90 to 180.
        Assert.Equal(180f, skill.SKILLDAMAGE_FORMULA_DamageValue(1001, 3, 5, forest, true));
        // (120 × 1.5 + 120 × 0.1 + 1 × 2 − 30) × 1.5 water on fire
        Assert.Equal(246f, skill.SKILLDAMAGE_FORMULA_DamageMulti(1002, 2, 1, caster, fire, false), 3);
        // (100 − 20) × 0.75 fire on water
        Assert.Equal(60f, skill.SKILLDAMAGE_FORMULA_DamageValue(1001, 1, 0, water, false));

        float damage = 100f;
        forest.GetCreatureGameData().buffDataLeader._damageReduceRatio = 0.1f;
        forest.GetCreatureGameData().buffData._damageReduceRatio = 0.05f;
        // Leader and ordinary reduce ratios of 0.1 and 0.05 bring 100 damage down to 65.
        Assert.Equal(65f, skill.SKILLDAMAGE_FORMULA_BuffDamageReduce(forest, ref damage), 3);
        forest.GetCreatureGameData().buffData._damageReduceRatio = 2f;
        damage = 100f;
        // A reduce ratio of 2 gives 0, not a negative damage.
        Assert.Equal(0f, skill.SKILLDAMAGE_FORMULA_BuffDamageReduce(forest, ref damage));

        GameHandler.skill.AddBuffSkillValue(null, caster, 1004);
        damage = 100f;
        // After buff skill 1004 is added to the caster, 100 damage reads 120. The later call with
        // a null caster is handed damage after the first call and also answers 120.
        Assert.Equal(120f, skill.SKILLDAMAGE_FORMULA_BuffSkillIncreaseMulti(caster, ref damage), 3);
        Assert.Equal(120f, skill.SKILLDAMAGE_FORMULA_BuffSkillIncreaseMulti(null, ref damage), 3);

        // Skill 1008's pure added damage is 157 against forest and 0 against fire, so it depends
        // on the target.
        Assert.Equal(157, skill.SKILLDAMAGE_FORMULA_PureAddDamage(1008, 2, 1, forest));
        Assert.Equal(0, skill.SKILLDAMAGE_FORMULA_PureAddDamage(1008, 2, 1, fire));

        // 1000 × 0.2 + 1000 × 1 × 0.01 + 3 × 0.01 of 1000
        Assert.Equal(240, skill.SKILLDAMAGE_FORMULA_Heal(1003, 2, 3, fire, SKILL_VALUETYPE.Ratio));
        // The Value form gives 11 for the same inputs, where the Ratio form gives 240.
        Assert.Equal(11, skill.SKILLDAMAGE_FORMULA_Heal(1003, 2, 3, fire, SKILL_VALUETYPE.Value));
        fire.GetCreatureGameData().buffData._healInterruptRatio = 0.5f;
        // A heal interrupt ratio of 0.5 halves the Ratio heal from 240 to 120.
        Assert.Equal(120, skill.SKILLDAMAGE_FORMULA_Heal(1003, 2, 3, fire, SKILL_VALUETYPE.Ratio));
    }

    [Fact]
    public void EffectAndValueTimesFollowTheSkill()
    {
        SkillHandler skill = StartBattle();
        CreatureActivatior caster = Battle.Place(TeamEnum.BlueTeam, 110000001, 5);
        CreatureActivatior a = Battle.Place(TeamEnum.RedTeam, 110000003, 6);
        CreatureActivatior b = Battle.Place(TeamEnum.RedTeam, 110000003, 7);

        List<CreatureActivatior> targets = new List<CreatureActivatior> { a, b };
        // Skill 1002 waits 1.0 with two tiles and two targets and 0.3 with empty lists. Skill 1001
        // gives 0.3 even with targets.
        Assert.Equal(1.0f, skill.GetSkillEffectWaitTime(1002, new List<int> { 6, 7 }, targets), 3);
        Assert.Equal(0.3f, skill.GetSkillEffectWaitTime(1002, new List<int>(), new List<CreatureActivatior>()), 3);
        Assert.Equal(0.3f, skill.GetSkillEffectWaitTime(1001, new List<int> { 6 }, targets), 3);

        // The time before values apply depends on the skill: 1.5 for 1002, 0.5 for 1007, 1 for
        // 1005, and 0 for 1003 when it is given the tile list {6}.
        Assert.Equal(1.5f, skill.GetApplySkillValueTime(caster, 1002, 5, null), 3);
        Assert.Equal(0.5f, skill.GetApplySkillValueTime(caster, 1007, 5, null), 3);
        Assert.Equal(1f, skill.GetApplySkillValueTime(caster, 1005, 5, null), 3);
        Assert.Equal(0f, skill.GetApplySkillValueTime(caster, 1003, 5, new List<int> { 6 }), 3);
    }
}
