namespace Creatures
{
    /// <summary>
    /// What a big boss that splits during the battle keeps between its phases.
    /// </summary>
    public class BigBossDivideSaveData
    {
    }
}
