using System.Net.Sockets;

namespace obnoTo
{
    class CallbackConnected
    {
        public void OnConnect (System.IAsyncResult r)
        {      
            // Signature matches AsyncCallback, so this can be passed to BeginConnect; it only sets
            // the shared flag and never calls EndConnect.
            Program.Success = true;          
        }
    }
}
