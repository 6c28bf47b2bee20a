namespace Creatures
{
    public class CommonUtil
    {
        /// <summary>
        /// Logs the message when the condition fails and returns; the caller goes on.
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            if (!condition)
                Util.LOG.DebugError("Assert> " + message);
        }
    }
}
