using creatures;

namespace Creatures
{
    /// <summary>
    /// Receives a server's reply to one request.
    /// </summary>
    public delegate void ResponseDelegate(Response msg);
}
