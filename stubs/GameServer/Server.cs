// Stand-in for the game's server, which is not part of this source. It reads the game's packets
// with the game's own message classes and answers each request from its own state, kept while it
// runs: the members it registered, the mail and coupons of a JSON file, the archives uploaded and
// the one sign-in account (a Google login is taken on the token it carries, which the stand-in
// cannot decrypt).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using App.Engine.Events;
using Bradario.PotionMaker;
using Bradario.PotionMaker.Messages;
using Callbacks;
using Collections;
using Jallelix;
using Jallelix.Messages;
using PayloadMessages;

namespace GameServer
{
    public sealed class Server
    {
        private readonly TcpListener listener;
        private readonly PacketEncoder encoder = new PacketEncoder();
        private readonly object gate = new object();
        private readonly List<MailItem> mail = new List<MailItem>();
        private readonly Dictionary<string, ExplorationResult> coupons = new Dictionary<string, ExplorationResult>();
        private readonly HashSet<string> claimed = new HashSet<string>();
        private readonly HashSet<string> used = new HashSet<string>();
        private readonly Dictionary<uint, byte[]> archives = new Dictionary<uint, byte[]>();
        private readonly Dictionary<uint, DateTime> archiveDates = new Dictionary<uint, DateTime>();
        private readonly HashSet<string> signedIn = new HashSet<string>();
        private uint nextMemberId = 100001;
        private uint linkedGamer;

        /// <summary>Listens on 127.0.0.1 at the port (0: a free one); mailFile may be null.</summary>
        public Server(int port, string mailFile)
        {
            MessageReaders.RegisterReaders();
            if (mailFile != null)
            {
                JsonValue json = JsonValue.Parse(File.ReadAllText(mailFile));
                foreach (JsonValue letter in json["mail"].Elements())
                {
                    bool gift = letter["reward"].GetKind() != JsonValue.JsonType.Null;
                    bool slotted = letter["slot"].GetKind() != JsonValue.JsonType.Null;
                    this.mail.Add(new MailItem(letter["id"], Enum.Parse<MailKind>(letter["kind"].ToText()), false, gift ? new ExplorationResult(letter["reward"]) : null, slotted ? (int)letter["slot"] : -1, slotted ? letter["payload"].ToText() : string.Empty));
                }
                foreach (JsonValue coupon in json["coupons"].Elements())
                {
                    this.coupons[coupon["code"].ToText()] = new ExplorationResult(coupon["reward"]);
                }
            }
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.listener.Start();
            new Thread(this.Accept) { IsBackground = true }.Start();
        }

        public int Port
        {
            get { return ((IPEndPoint)this.listener.LocalEndpoint).Port; }
        }

        public void Stop()
        {
            this.listener.Stop();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = this.listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    try
                    {
                        var reader = new BinaryReader(stream);
                        var writer = new BinaryWriter(stream);
                        Packet request = this.encoder.Decode(reader.ReadBytes(reader.Read7BitEncodedInt()));
                        byte[] reply = this.encoder.Encode(this.Answer(request));
                        writer.Write7BitEncodedInt(reply.Length);
                        writer.Write(reply);
                        writer.Flush();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine(e);
                    }
                }
            }
        }

        private Packet Answer(Packet request)
        {
            lock (this.gate)
            {
                Token token = request.SessionToken.Value.Length > 0 ? request.SessionToken : new Token(RandomNumberGenerator.GetBytes(16));
                var replies = new List<IMessage>();
                foreach (IMessage message in request.Messages)
                {
                    replies.Add(this.Answer(message, token, replies));
                }
                return new Packet(request.Id, token, replies);
            }
        }

        private IMessage Answer(IMessage message, Token token, List<IMessage> replies)
        {
            string session = Convert.ToBase64String(token.Value);
            if (message is LoginRequest login)
            {
                // The token is taken as good when one came; the one local account signs in.
                if (login.EncryptedBody.Length == 0)
                {
                    return Login(LoginResponse.ResultCode.InvalidAccessToken);
                }
                this.signedIn.Add(session);
                return Login(LoginResponse.ResultCode.Ok);
            }
            var server = message as ServerMessage;
            if (server == null)
            {
                return new FailureMessage();
            }
            uint member = server.Payload.MemberId;
            if (message is ArchiveLoadRequest)
            {
                // The header names the gamer to load; 0 is the gamer the signed-in account is linked to.
                uint gamer = member == 0 && this.signedIn.Contains(session) ? this.linkedGamer : member;
                return new ArchiveLoadResponse(gamer, this.archives.TryGetValue(gamer, out byte[] archive) ? archive : new byte[0]);
            }
            if (member == 0)
            {
                member = this.nextMemberId++;
                replies.Add(new RegisterMemberResponse((int)member));
            }
            switch (message)
            {
                case MailboxRequest _:
                    return new MailboxResponse(this.mail.ConvertAll(item => this.claimed.Contains(member + ":" + item.Id) ? item.MarkClaimed() : item).ToArray());
                case ClaimItemRequest claim:
                    int count = 0;
                    foreach (uint id in claim.Ids)
                    {
                        if (this.mail.Exists(item => item.Id == id && item.Reward != null) && this.claimed.Add(member + ":" + id))
                        {
                            count++;
                        }
                    }
                    return new ClaimItemResponse(count);
                case TextMessage coupon:
                    if (!this.coupons.TryGetValue(coupon.Text, out ExplorationResult reward))
                    {
                        return new ErrorMessage("Unknown coupon code.");
                    }
                    if (!this.used.Add(member + ":" + coupon.Text))
                    {
                        return new ErrorMessage("This coupon code has been used.");
                    }
                    return new WrapperMessage(reward);
                case BinaryPayloadMessage upload:
                    this.archives[member] = upload.Data;
                    this.archiveDates[member] = DateTime.UtcNow;
                    return new SessionGrantMessage(SessionGrantMessage.GrantKind.Primary, ExplorationResult.Empty);
                case GamerStatusRequest _:
                    this.archiveDates.TryGetValue(member, out DateTime date);
                    return new GamerStatus(ExplorationResult.Empty, date, this.linkedGamer == member ? ThirdPartyAccount.Google : ThirdPartyAccount.None);
                case ConnectGamerRequest _:
                    if (!this.signedIn.Contains(session))
                    {
                        return new ConnectGamerResponse(0);
                    }
                    if (this.linkedGamer == 0)
                    {
                        this.linkedGamer = member;
                    }
                    return new ConnectGamerResponse(this.linkedGamer);
                default:
                    return new FailureMessage();
            }
        }

        /// <summary>LoginResponse has only its reading constructor: the reply is read from its byte.</summary>
        private static LoginResponse Login(LoginResponse.ResultCode code)
        {
            return new LoginResponse(new BinaryReader(new MemoryStream(new[] { (byte)code })));
        }
    }
}
