using System.Runtime.InteropServices;

namespace SelmeVia.Kernal.Http
{
    /// <summary>
    /// The events that HttpServiceCOM raises to its COM clients.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHttpServiceCOMEvents
    {
        void MessageReceived(string param);
    }
}
