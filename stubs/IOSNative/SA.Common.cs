// Stand-in for Stan's Assets' common code (SA.Common): the singleton of a plug-in's managers and a call's result.
namespace SA.Common.Pattern
{
    public static class Singleton<T> where T : new()
    {
        public static readonly T Instance = new T();
    }
}

namespace SA.Common.Models
{
    /// <summary>Succeeded unless it holds an error.</summary>
    public class Result
    {
        public Result(Error error = null)
        {
            Error = error;
        }

        public Error Error { get; private set; }
        public bool IsSucceeded { get { return Error == null; } }
    }

    public class Error
    {
        public Error(int code, string message)
        {
            Code = code;
            Message = message;
        }

        public int Code { get; private set; }
        public string Message { get; private set; }
    }
}
