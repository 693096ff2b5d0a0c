/*
 * Login message, tagged Message(11), that carries an authenticator kind, an RSA-encrypted JSON
 * body and a register flag. Google builds the body dictionary. The private constructor turns the
 * body into JSON, encodes it as UTF-8 and encrypts it with the given public key. The reader
 * constructor and Write mirror each other: one authenticator byte, a 7-bit encoded body length,
 * the body bytes, then a boolean.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Collections;
using Jallelix.Security;

namespace Jallelix.Messages
{
    [Message(11)]
    public sealed class LoginRequest : IBinarySerializable, IMessage
    {
        public readonly AuthenticatorTypeId Authenticator;
        public readonly byte[] EncryptedBody;
        public readonly bool RegisterIfNotExist;

        private LoginRequest(AuthenticatorTypeId authenticator, PublicKey key, IDictionary<string, JsonValue> body, bool registerIfNotExist)
            : this(authenticator, RSA.Encrypt(key, Encoding.UTF8.GetBytes(new JsonValue(body).ToString())), registerIfNotExist)
        {
        }

        private LoginRequest(AuthenticatorTypeId authenticator, byte[] encryptedBody, bool registerIfNotExist)
        {
            this.Authenticator = authenticator;
            this.EncryptedBody = encryptedBody;
            this.RegisterIfNotExist = registerIfNotExist;
        }

        public LoginRequest(BinaryReader reader)
        {
            this.Authenticator = (AuthenticatorTypeId)reader.ReadByte();
            // If the stream ends early, ReadBytes returns fewer bytes than the declared length.
            this.EncryptedBody = reader.ReadBytes(reader.Read7BitEncodedInt());
            this.RegisterIfNotExist = reader.ReadBoolean();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((byte)this.Authenticator);
            writer.Write7BitEncodedInt(this.EncryptedBody.Length);
            writer.Write(this.EncryptedBody);
            writer.Write(this.RegisterIfNotExist);
        }

        /// <summary>
        /// Puts the access token under the "Token" key and sets RegisterIfNotExist to true.
        /// </summary>
        public static LoginRequest Google(PublicKey key, string accessToken)
        {
            return new LoginRequest(AuthenticatorTypeId.Google,
                                    key,
                                    new Dictionary<string, JsonValue> {
                                        {"Token", accessToken},
                                    },
                                    true);
        }
    }
}
