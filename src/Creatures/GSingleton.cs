namespace Creatures
{
    /// <summary>
    /// One instance of a plain class, made on first use of instance. A constructor that reaches
    /// its own class's instance while it is being made gets null.
    /// </summary>
    public class GSingleton<T> where T : class, new()
    {
        public static readonly T instance = new T();
    }
}
