using System.Net.Sockets;

namespace obnoTo
{
    class CallbackConnected
    {
        public void OnConnect (System.IAsyncResult r)
        {      
            // Signature matches AsyncCallback, so this can be passed to BeginConnect with the
            // socket as its state; the shared flag tells whether the connect succeeded.
            Socket socket = (Socket)r.AsyncState;
            try
            {
                socket.EndConnect(r);
            }
            catch (SocketException)
            {
            }
            Program.Success = socket.Connected;
        }
    }
}
