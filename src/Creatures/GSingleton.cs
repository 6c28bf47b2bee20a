namespace Creatures
{
    /// <summary>
    /// One instance of a plain class, made on first use of instance.
    /// </summary>
    public class GSingleton<T> where T : class, new()
    {
        private static T _instance;

        public static T instance
        {
            get
            {
                if (_instance == null)
                    _instance = new T();
                return _instance;
            }
        }
    }
}
