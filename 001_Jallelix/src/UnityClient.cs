using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using Jallelix.Messages;
using UnityEngine;

namespace Jallelix
{
    /// <summary>
    /// A client of the game server. Each message goes in a packet of its own over TCP, preceded by
    /// the packet's length; the reply packet comes back the same way on the same connection. The
    /// reply's messages are handed out on the main thread, in the next frame: each message before
    /// the last to every callback group, the last to the sender's handler. A connection that fails
    /// hands the handler a FailureMessage.
    /// </summary>
    public abstract class UnityClient : MonoBehaviour
    {
        private readonly List<MessageCallbackGroup> groups = new List<MessageCallbackGroup>();
        private readonly ConcurrentQueue<Action> replies = new ConcurrentQueue<Action>();
        private readonly PacketEncoder encoder = new PacketEncoder();
        private string address;
        private byte packetId;

        /// <summary>
        /// The session token sent with each packet; a reply's token replaces it.
        /// </summary>
        public Token Token { get; set; } = Token.Empty;

        protected virtual void Awake()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>
        /// Sets the server's address as host:port; the setting GAME_SERVER names another server
        /// instead.
        /// </summary>
        protected void SetAddress(string address)
        {
            this.address = Environment.GetEnvironmentVariable("GAME_SERVER") ?? address;
        }

        protected List<MessageCallbackGroup> GetCallbackGroups()
        {
            return this.groups;
        }

        public void Send(IMessage message, Action<IMessage> handle)
        {
            byte[] request = this.encoder.Encode(new Packet(this.packetId++, this.Token, new IMessage[] { message }));
            string address = this.address;

            Task.Run(() => {
                Packet reply = null;

                try {
                    reply = this.encoder.Decode(Exchange(address, request));
                } catch (Exception) {
                    // Any fault of the connection or the reply counts as a failed request.
                }

                this.replies.Enqueue(() => this.Receive(reply, handle));
            });
        }

        private static byte[] Exchange(string address, byte[] request)
        {
            int colon = address.LastIndexOf(':');

            using (var client = new TcpClient()) {
                client.ReceiveTimeout = 10000;
                client.SendTimeout = 10000;
                client.Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));

                using (NetworkStream stream = client.GetStream())
                using (var writer = new BinaryWriter(stream))
                using (var reader = new BinaryReader(stream)) {
                    writer.Write7BitEncodedInt(request.Length);
                    writer.Write(request);
                    writer.Flush();

                    int length = reader.Read7BitEncodedInt();
                    byte[] reply = reader.ReadBytes(length);

                    if (reply.Length != length) {
                        throw new EndOfStreamException();
                    }

                    return reply;
                }
            }
        }

        private void Receive(Packet reply, Action<IMessage> handle)
        {
            if (reply == null || reply.Messages.Length == 0) {
                handle(new FailureMessage());
                return;
            }

            this.Token = reply.SessionToken;

            for (int i = 0; i < reply.Messages.Length - 1; i++) {
                foreach (MessageCallbackGroup group in this.groups) {
                    group.Handle(reply.Messages[i]);
                }
            }

            handle(reply.Messages[reply.Messages.Length - 1]);
        }

        private void Update()
        {
            Action receive;

            while (this.replies.TryDequeue(out receive)) {
                receive();
            }
        }
    }
}
