/*
 * Talks FTP over a TCP control connection. Login resolves the host, connects and authenticates;
 * Upload, Download and Delete then send commands and check the numeric reply codes, and Close
 * sends QUIT. Each transfer opens a separate passive-mode data socket. All replies pass through
 * ReadLine, which keeps unread received text in response between calls, and one buffer serves both
 * control reads and file transfers. Login must run first, since SendCommand uses the socket it
 * creates.
 */
namespace DalbeLia.Importer
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;

    public class SocketConnection
    {
        private string serverName;

        private string command;

        private string response;

        private string statusText;

        /// <summary>
        /// Size of each control read and of each file chunk sent or received.
        /// </summary>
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

        /// <summary>
        /// Three-digit code of the last complete reply, set by ReadReply.
        /// </summary>
        private short replyCode;

        private byte[] buffer;

        private System.Text.Encoding sendEncoding;

        private System.Text.Encoding receiveEncoding;

        public SocketConnection(string hostName, int port, int timeout)
        {
            this.hostName = hostName;
            this.port = port;
            this.timeout = timeout;
            this.buffer = new byte[bufferSize];
            this.sendEncoding = Encoding.UTF8;
            this.receiveEncoding = Encoding.UTF8;
            this.response = "";
        }

        /// <summary>
        /// Returns true only when the final reply is 230. Any exception, including a failed lookup
        /// or connect, is caught, its message is kept in statusText, and false is returned.
        /// </summary>
        public bool Login(string user, string password)
        {
            try
            {
                // Keeps the last IPv4 address returned. With none, address stays null and the
                // endpoint constructor throws, which the catch turns into false.
                foreach (IPAddress hostAddress in Dns.GetHostAddresses(this.hostName))
                {
                    if (hostAddress.AddressFamily == AddressFamily.InterNetwork) this.address = hostAddress;
                }
                this.socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // The timeout is in milliseconds; a read that waits longer throws a
                // SocketException.
                this.socket.ReceiveTimeout = this.timeout;
                this.socket.Connect(new IPEndPoint(this.address, this.port));
                this.isConnected = true;
                this.ReadReply();
                // 220 is the greeting and 331 asks for a password. A server may also answer USER
                // with 230 directly, which counts as logged in too.
                if (this.replyCode != 220) return false;
                this.SendCommand("USER " + user);
                if (this.replyCode == 331) this.SendCommand("PASS " + password);
                this.isLoggedIn = (this.replyCode == 230);
            }
            catch (Exception e)
            {
                this.statusText = e.Message;
                this.isLoggedIn = false;
            }
            return this.isLoggedIn;
        }

        public int Upload(string fileName, string remoteName, bool ascii)
        {
            try
            {
                this.SendCommand(ascii ? "TYPE A" : "TYPE I");
                Socket data = this.OpenDataSocket();
                if (data == null) return this.replyCode;
                this.SendCommand("STOR " + remoteName);
                // 150 and 125 both mean the server is ready for data; any other code ends the
                // attempt before any bytes are sent.
                if (this.replyCode != 150 && this.replyCode != 125)
                {
                    data.Close();
                    return this.replyCode;
                }
                FileStream input = File.OpenRead(fileName);
                while ((this.bytesReceived = input.Read(this.buffer, 0, bufferSize)) > 0) data.Send(this.buffer, this.bytesReceived, SocketFlags.None);
                input.Close();
                // Closing the data socket marks the end of the file, after which the server sends
                // the completion reply read next.
                data.Close();
                this.ReadReply();
                return this.replyCode == 226 ? 0 : this.replyCode;
            }
            catch (Exception e)
            {
                this.statusText = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// Always transfers in binary and returns true only on 226. The loop ends when the server
        /// closes the data connection and Receive returns 0.
        /// </summary>
        public bool Download(string remoteName, string fileName)
        {
            try
            {
                this.SendCommand("TYPE I");
                Socket data = this.OpenDataSocket();
                if (data == null) return false;
                this.SendCommand("RETR " + remoteName);
                if (this.replyCode != 150 && this.replyCode != 125)
                {
                    data.Close();
                    return false;
                }
                FileStream output = File.Create(fileName);
                while ((this.bytesReceived = data.Receive(this.buffer, bufferSize, SocketFlags.None)) > 0) output.Write(this.buffer, 0, this.bytesReceived);
                output.Close();
                data.Close();
                this.ReadReply();
                return this.replyCode == 226;
            }
            catch (Exception e)
            {
                this.statusText = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Unlike the transfer methods, this one catches no exceptions; a reply of 250 means the
        /// file was deleted.
        /// </summary>
        public bool Delete(string remoteName)
        {
            this.SendCommand("DELE " + remoteName);
            return this.replyCode == 250;
        }

        /// <summary>
        /// QUIT is sent only when connected, and a failure is only recorded in statusText; the
        /// socket is closed and both flags are cleared in every case.
        /// </summary>
        public void Close()
        {
            try
            {
                if (this.isConnected) this.SendCommand("QUIT");
            }
            catch (Exception e)
            {
                this.statusText = e.Message;
            }
            if (this.socket != null) this.socket.Close();
            this.isConnected = false;
            this.isLoggedIn = false;
        }

        private Socket OpenDataSocket()
        {
            this.SendCommand("PASV");
            if (this.replyCode != 227) return null;
            // Parses the six comma-separated numbers between the parentheses of the PASV reply:
            // four address bytes, then the port as high and low byte, so (h1,h2,h3,h4,19,137)
            // means port 19 * 256 + 137 = 5001.
            int start = this.lastMessage.IndexOf('(') + 1;
            string[] parts = this.lastMessage.Substring(start, this.lastMessage.IndexOf(')') - start).Split(',');
            Socket data = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            data.ReceiveTimeout = this.timeout;
            data.Connect(new IPEndPoint(IPAddress.Parse(parts[0] + "." + parts[1] + "." + parts[2] + "." + parts[3]), int.Parse(parts[4]) * 256 + int.Parse(parts[5])));
            return data;
        }

        private void SendCommand(string command)
        {
            this.command = command;
            // Commands end with CRLF. The reply is read straight away, so replyCode reflects this
            // command when SendCommand returns.
            byte[] bytes = this.sendEncoding.GetBytes(command + "\r\n");
            this.socket.Send(bytes, bytes.Length, SocketFlags.None);
            this.ReadReply();
        }

        private void ReadReply()
        {
            // Multi-line replies mark continuation lines with a hyphen after the code, as in
            // 230-Welcome. Lines are skipped until one has a digit first and a space fourth, as in
            // 230 OK, and its first three characters become the code.
            this.lastMessage = this.ReadLine();
            while (!(this.lastMessage.Length > 3 && char.IsDigit(this.lastMessage[0]) && this.lastMessage[3] == ' ')) this.lastMessage = this.ReadLine();
            this.replyCode = short.Parse(this.lastMessage.Substring(0, 3));
        }

        private string ReadLine()
        {
            // Receives until the buffered text holds a CRLF, returns the text before it and keeps
            // the rest for the next call, so several lines arriving in one packet are not lost. A
            // zero-byte receive means the peer closed the connection and raises an IOException.
            while (this.response.IndexOf("\r\n") < 0)
            {
                this.bytesReceived = this.socket.Receive(this.buffer, bufferSize, SocketFlags.None);
                if (this.bytesReceived == 0) throw new IOException("Connection closed by " + this.hostName);
                this.response += this.receiveEncoding.GetString(this.buffer, 0, this.bytesReceived);
            }
            int end = this.response.IndexOf("\r\n");
            string line = this.response.Substring(0, end);
            this.response = this.response.Substring(end + 2);
            return line;
        }
    }
}
