// Stand-in for the Facebook SDK's HttpMethod: the Graph request's method.
namespace Facebook
{
    public enum HttpMethod
    {
        GET,
    }
}
