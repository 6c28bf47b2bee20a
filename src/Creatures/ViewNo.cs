namespace Creatures
{
    /// <summary>
    /// The contents scene's views; the main view's menu lists its buttons in this order.
    /// </summary>
    public enum ViewNo
    {
        MainUIView,
        Creature,
        AchievementsView,
        Option,
    }
}
