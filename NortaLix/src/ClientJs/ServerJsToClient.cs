using System.Runtime.InteropServices;

namespace NortaLix.ClientJs
{
    /// <summary>
    /// The object that the pages in resources/h reach as window.external; they call none of its
    /// members yet.
    /// </summary>
    [ComVisible(true)]
    public class ServerJsToClient
    {
    }
}
