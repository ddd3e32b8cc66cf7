namespace DalbeLia.Importer
{
    using System.Net;
    using System.Net.Sockets;
    using System.Text;

    public class SocketConnection
    {
        private string serverName;

        private string command;

        private string response;

        private string statusText;

        private static int bufferSize = 2048;

        private string hostName;

        private IPAddress address;

        private int port;

        private int timeout;

        private Socket socket;

        private int bytesReceived;

        private bool isConnected;

        private bool isLoggedIn;

        private string lastMessage;

        private short replyCode;

        private byte[] buffer;

        private System.Text.Encoding sendEncoding;

        private System.Text.Encoding receiveEncoding;
    }
}
