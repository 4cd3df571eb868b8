// Stand-in for the Lidgren.Network library, written for this project: one connection to a remote peer, over TCP.
// Each message travels as a frame: byte kind, int length in bits (little-endian), then the message bytes.
// The client opens with a Connect frame (application identifier and hail message), the server answers with
// Accept; Data frames carry messages, a Disconnect frame carries the bye text. A thread per connection reads.
// The socket side ends at once (closed); the Status the application sees turns Disconnected only when it reads
// the StatusChanged(Disconnected) message, so that the data messages queued before it still find it Connected.
namespace Lidgren.Network
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>A connection between this peer and a remote one.</summary>
    public class NetConnection
    {
        private enum FrameKind : byte
        {
            Connect = 1,
            Accept,
            Data,
            Disconnect
        }

        private readonly NetPeer peer;
        private readonly object sync = new object();
        private volatile NetConnectionStatus status;
        private volatile bool closed;
        private Socket socket;
        private NetworkStream stream;
        private Timer closeTimer;

        internal NetConnection(NetPeer peer, NetConnectionStatus status)
        {
            this.peer = peer;
            this.status = status;
        }

        /// <summary>Whatever the application keeps with the connection.</summary>
        public object Tag { get; set; }

        public IPEndPoint RemoteEndPoint { get; private set; }

        /// <summary>On the server: the hail message the client connected with (null if it sent none).</summary>
        public NetIncomingMessage RemoteHailMessage { get; private set; }

        public NetConnectionStatus Status
        {
            get { return this.status; }
        }

        /// <summary>True once the socket side has ended: nothing is sent or received any more.</summary>
        internal bool Closed
        {
            get { return this.closed; }
        }

        /// <summary>Sends the bye text to the remote peer and closes the connection; both sides get StatusChanged(Disconnected, bye).</summary>
        public void Disconnect(string byeMessage)
        {
            this.Close(byeMessage, true);
        }

        public override string ToString()
        {
            return "[NetConnection to " + this.RemoteEndPoint + "]";
        }

        /// <summary>Server side: takes over an accepted socket and waits for the client's Connect frame.</summary>
        internal void Accept(Socket accepted)
        {
            this.Attach(accepted);
            this.StartThread(this.Receive);
        }

        /// <summary>
        /// Client side: connects in the background, retrying for a while when nothing listens yet (a server
        /// just started), then sends the Connect frame with the hail message.
        /// </summary>
        internal void Connect(string host, int port, NetOutgoingMessage hailMessage)
        {
            this.StartThread(delegate
            {
                Socket connected = null;
                try
                {
                    var giveUp = DateTime.UtcNow.AddSeconds(15);
                    while (connected == null)
                    {
                        try
                        {
                            connected = OpenSocket(host, port);
                        }
                        catch (SocketException e)
                        {
                            if (e.SocketErrorCode != SocketError.ConnectionRefused || DateTime.UtcNow > giveUp) throw;
                            Thread.Sleep(250);
                            if (this.closed) return;
                        }
                    }

                    var hello = new NetOutgoingMessage();
                    hello.Write(this.peer.Configuration.AppIdentifier);
                    hello.Write(hailMessage != null);
                    if (hailMessage != null)
                    {
                        hello.Write(hailMessage.LengthBits);
                        hello.WritePadBits();
                        hello.Write(hailMessage.Data.Take(hailMessage.LengthBytes).ToArray());
                    }

                    lock (this.sync)
                    {
                        if (this.closed)
                        {
                            connected.Close();
                            return;
                        }
                        this.Attach(connected);
                        this.WriteFrame(FrameKind.Connect, hello);
                    }
                }
                catch (Exception e)
                {
                    if (connected != null) connected.Close();
                    this.Close("Failed to establish connection - " + e.Message, false);
                    return;
                }
                this.Receive();
            });
        }

        /// <summary>Sends a message, if connected; a broken socket closes the connection instead of throwing.</summary>
        internal void SendData(NetBuffer message)
        {
            Exception failure = null;
            lock (this.sync)
            {
                if (this.closed || this.status != NetConnectionStatus.Connected) return;
                try
                {
                    this.WriteFrame(FrameKind.Data, message);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            }
            if (failure != null)
            {
                this.Close("Connection lost - " + failure.Message, false);
                this.Abort();
            }
        }

        private static Socket OpenSocket(string host, int port)
        {
            IPAddress address;
            var addresses = IPAddress.TryParse(host, out address) ? new[] { address } : Dns.GetHostAddresses(host);
            Exception last = new SocketException((int)SocketError.HostNotFound);
            foreach (var candidate in addresses.OrderBy(a => a.AddressFamily == AddressFamily.InterNetwork ? 0 : 1))
            {
                var s = new Socket(candidate.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                try
                {
                    s.Connect(candidate, port);
                    return s;
                }
                catch (SocketException e)
                {
                    s.Close();
                    last = e;
                }
            }
            throw last;
        }

        private void Attach(Socket s)
        {
            s.NoDelay = true;
            s.SendBufferSize = this.peer.Configuration.SendBufferSize;
            s.ReceiveBufferSize = this.peer.Configuration.ReceiveBufferSize;
            this.socket = s;
            this.stream = new NetworkStream(s, false);
            this.RemoteEndPoint = (IPEndPoint)s.RemoteEndPoint;
        }

        private void StartThread(ThreadStart body)
        {
            new Thread(body) { IsBackground = true, Name = "Lidgren.Network connection" }.Start();
        }

        /// <summary>Reads frames until the remote peer leaves or the socket breaks, then closes the connection.</summary>
        private void Receive()
        {
            var reason = "Connection closed by the remote peer";
            try
            {
                var reader = new BinaryReader(this.stream);
                while (true)
                {
                    var kind = (FrameKind)reader.ReadByte();
                    var bits = reader.ReadInt32();
                    var data = bits < 0 ? null : reader.ReadBytes((bits + 7) >> 3);
                    if (data == null || data.Length != (bits + 7) >> 3) throw new EndOfStreamException("Truncated frame.");
                    var message = new NetIncomingMessage(NetIncomingMessageType.Data, this, data, bits);

                    switch (kind)
                    {
                        case FrameKind.Connect:
                            if (!this.Accepted(message)) return;
                            break;
                        case FrameKind.Accept:
                            this.SetConnected();
                            break;
                        case FrameKind.Data:
                            if (!this.closed && this.status == NetConnectionStatus.Connected) this.peer.Enqueue(message);
                            break;
                        case FrameKind.Disconnect:
                            reason = message.ReadString();
                            return;
                        default:
                            throw new IOException("Unknown frame kind " + (byte)kind + ".");
                    }
                }
            }
            catch (Exception e)
            {
                reason = e is EndOfStreamException ? reason : "Connection lost - " + e.Message;
            }
            finally
            {
                this.Close(reason, false);
                this.socket.Close();
            }
        }

        /// <summary>Server side: checks the Connect frame, keeps the hail message and answers with Accept.</summary>
        private bool Accepted(NetIncomingMessage hello)
        {
            var appIdentifier = hello.ReadString();
            if (!(this.peer is NetServer) || this.status != NetConnectionStatus.None || appIdentifier != this.peer.Configuration.AppIdentifier)
            {
                this.peer.Log(NetIncomingMessageType.WarningMessage, "Rejected connection from " + this.RemoteEndPoint + " (application identifier '" + appIdentifier + "').");
                this.Close("Wrong application identifier", true);
                return false;
            }

            if (hello.ReadBoolean())
            {
                var hailBits = hello.ReadInt32();
                hello.SkipPadBits();
                this.RemoteHailMessage = new NetIncomingMessage(NetIncomingMessageType.Data, this, hello.ReadBytes((hailBits + 7) >> 3), hailBits);
            }

            lock (this.sync)
            {
                this.WriteFrame(FrameKind.Accept, new NetOutgoingMessage());
            }
            this.SetConnected();
            return true;
        }

        private void SetConnected()
        {
            lock (this.sync)
            {
                if (this.closed) return;
                this.status = NetConnectionStatus.Connected;
                this.peer.StatusChanged(this, NetConnectionStatus.Connected, "Connected");
            }
        }

        /// <summary>The application read the StatusChanged(Disconnected) message: the connection is now Disconnected for it too.</summary>
        internal void DisconnectRead()
        {
            this.status = NetConnectionStatus.Disconnected;
        }

        /// <summary>Ends the socket side (once), optionally sending the bye text first, and queues StatusChanged(Disconnected).</summary>
        private void Close(string reason, bool sendBye)
        {
            lock (this.sync)
            {
                var previous = this.status;
                if (this.closed) return;
                this.closed = true;

                if (sendBye && this.stream != null)
                {
                    try
                    {
                        var bye = new NetOutgoingMessage();
                        bye.Write(reason);
                        this.WriteFrame(FrameKind.Disconnect, bye);
                        this.socket.Shutdown(SocketShutdown.Send);
                    }
                    catch (Exception)
                    {
                        // The socket is already broken; the reading thread ends on its own.
                    }
                    // The remote peer closes on the bye; should it not, stop reading after a while.
                    this.closeTimer = new Timer(state => this.Abort(), null, 5000, Timeout.Infinite);
                }

                // Queued under the lock, so that Connected and Disconnected reach the application in order.
                this.peer.Remove(this);
                if (previous != NetConnectionStatus.None) this.peer.StatusChanged(this, NetConnectionStatus.Disconnected, reason);
                else this.status = NetConnectionStatus.Disconnected;
            }
        }

        private void Abort()
        {
            try
            {
                this.socket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
                // Already shut down or closed.
            }
            this.socket.Close();
        }

        private void WriteFrame(FrameKind kind, NetBuffer payload)
        {
            var bytes = payload.LengthBytes;
            var bits = payload.LengthBits;
            var frame = new byte[5 + bytes];
            frame[0] = (byte)kind;
            frame[1] = (byte)bits;
            frame[2] = (byte)(bits >> 8);
            frame[3] = (byte)(bits >> 16);
            frame[4] = (byte)(bits >> 24);
            Buffer.BlockCopy(payload.Data, 0, frame, 5, bytes);
            this.stream.Write(frame, 0, frame.Length);
        }
    }
}
