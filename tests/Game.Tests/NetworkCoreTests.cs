/*
 * Tests of the networking layer: JSON parsing and writing, the RSA-encrypted Google login body,
 * the packet encoder's round trip and its refusal of bad input, and routing messages by type. The
 * packet tests register message readers in the static IMessageExtension table before decoding, so
 * each test sets up the readers it needs instead of relying on another test. Response builds a
 * LoginResponse by giving its constructor a stream that holds only the result code byte.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Collections;
using Jallelix;
using Jallelix.Messages;
using Jallelix.Security;
using Xunit;

namespace Game.Tests
{
    public class NetworkCoreTests
    {
        private static LoginResponse Response(LoginResponse.ResultCode code)
        {
            return new LoginResponse(new BinaryReader(new MemoryStream(new[] { (byte)code })));
        }

        [Fact]
        public void JsonIsParsedAndWrittenBack()
        {
            // The input starts with a blank and holds an escaped quote inside a string, so the
            // parse must skip whitespace and decode escapes.
            JsonValue json = JsonValue.Parse(" {\"a\": [1, 2.5, \"x\\\"y\"], \"b\": {\"c\": true}, \"n\": -12}");

            Assert.Equal(2.5, json["a"][1].ToDouble());
            Assert.Equal("x\"y", json["a"][2].ToText());
            // The node goes straight to Assert.True, so a JSON true converts to bool implicitly;
            // the next assertion likewise casts a number to int.
            Assert.True(json["b"]["c"]);
            Assert.Equal(-12, (int)json["n"]);
            // A missing key reads as a Null node instead of throwing.
            Assert.Equal(JsonValue.JsonType.Null, json["missing"].GetKind());
            // Writing back drops all whitespace and keeps keys in their input order, so the text
            // can be compared exactly.
            Assert.Equal("{\"a\":[1,2.5,\"x\\\"y\"],\"b\":{\"c\":true},\"n\":-12}", json.ToJsonString());

            // Strings, ints and bools convert implicitly to JsonValue, so the dictionary and array
            // are filled with plain literals.
            var built = new JsonValue(new Dictionary<string, JsonValue> { { "k", "v\n" }, { "list", new JsonValue(new JsonValue[] { 1, true }) } });
            Assert.Equal("{\"k\":\"v\\n\",\"list\":[1,true]}", built.ToString());
            // Parsing the written text restores the real newline, so the escape survives a round
            // trip.
            Assert.Equal("v\n", JsonValue.Parse(built.ToString())["k"].ToText());

            // A null and a key that needs escaping are written back, numbers past a long are read,
            // equal slices hash alike, another culture writes a point and a blank text is null.
            JsonValue odd = JsonValue.Parse("{\"q\\\"k\": [null, 1234567890123456789.5]}");
            Assert.Equal("{\"q\\\"k\":[null,1234567890123456789.5]}", odd.ToJsonString());
            // A double carries about 16 significant digits, so the 19-digit value is checked
            // within a range rather than for equality.
            Assert.InRange(odd.Properties().Single().Value[1].ToDouble(), 1.2345678e18, 1.2345679e18);
            Assert.Equal(new JsonValue(7).GetHashCode(), JsonValue.Parse("[7]")[0].GetHashCode());
            Assert.Equal(string.Empty.GetHashCode(), JsonValue.Empty.GetHashCode());
            // CurrentCulture belongs to the running thread, so it is saved here and restored in
            // finally; otherwise later tests on that thread would format numbers with a comma.
            var culture = System.Globalization.CultureInfo.CurrentCulture;
            var comma = (System.Globalization.CultureInfo)System.Globalization.CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            System.Globalization.CultureInfo.CurrentCulture = comma;
            try
            {
                // Even with a comma as decimal separator, the number is written with a point, so
                // JSON output does not follow the culture.
                Assert.Equal("2.5", new JsonValue(2.5).ToString());
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
            Assert.Equal(JsonValue.JsonType.Null, JsonValue.Parse(" , ").GetKind());
        }

        [Fact]
        public void GoogleLoginCarriesTheTokenEncryptedForTheServerKey()
        {
            // A fresh 1024-bit key gives 128-byte RSA blocks; only its public half goes to the
            // code under test, and the private half decrypts to check the result.
            using (var rsa = System.Security.Cryptography.RSA.Create(1024)) {
                RSAParameters p = rsa.ExportParameters(false);
                // PublicKey takes the modulus bytes followed by the exponent bytes as one Base64
                // string.
                var key = new PublicKey(Convert.ToBase64String(p.Modulus.Concat(p.Exponent).ToArray()));

                LoginRequest request = LoginRequest.Google(key, "id-token");
                Assert.Equal(AuthenticatorTypeId.Google, request.Authenticator);
                Assert.True(request.RegisterIfNotExist);
                // Decrypting with PKCS#1 v1.5 padding yields the JSON body, so the token travels
                // only inside the encrypted body.
                Assert.Equal("{\"Token\":\"id-token\"}", Encoding.UTF8.GetString(rsa.Decrypt(request.EncryptedBody, RSAEncryptionPadding.Pkcs1)));

                // A body past 117 bytes goes in 128-byte blocks, each decrypting to its own part.
                string longToken = new string('t', 200);
                byte[] body = LoginRequest.Google(key, longToken).EncryptedBody;
                // The body is 10 + 200 + 2 = 212 bytes of UTF-8; PKCS#1 v1.5 leaves 117 bytes per
                // block, so it splits 117 + 95 into two blocks.
                Assert.Equal(2 * 128, body.Length);
                string plain = Encoding.UTF8.GetString(rsa.Decrypt(body.Take(128).ToArray(), RSAEncryptionPadding.Pkcs1))
                    + Encoding.UTF8.GetString(rsa.Decrypt(body.Skip(128).ToArray(), RSAEncryptionPadding.Pkcs1));
                Assert.Equal("{\"Token\":\"" + longToken + "\"}", plain);
            }
        }

        [Fact]
        public void PacketRoundTripsThroughTheEncoder()
        {
            IMessageExtension.Register(new Dictionary<ushort, IMessageExtension.Reader> {
                { IMessageExtension.GetTypeId<LoginResponse>(), r => new LoginResponse(r) },
                { IMessageExtension.GetTypeId<LoginRequiredMessage>(), r => new LoginRequiredMessage(r) },
            });
            var token = new Token(new byte[] { 9, 8, 7 });
            // The packet holds two message types, one carrying a payload byte and one built from
            // null, so the decoder must map each id back to its own reader.
            var packet = new Packet(5, token, new IMessage[] { Response(LoginResponse.ResultCode.TooLongName), new LoginRequiredMessage(null) });

            var encoder = new PacketEncoder();
            // Decode takes exactly the bytes Encode produced; id, token and message order must all
            // survive.
            Packet decoded = encoder.Decode(encoder.Encode(packet));

            Assert.Equal(5, decoded.Id);
            Assert.Equal(token.Value, decoded.SessionToken.Value);
            Assert.Equal(2, decoded.Messages.Length);
            Assert.Equal(LoginResponse.ResultCode.TooLongName, Assert.IsType<LoginResponse>(decoded.Messages[0]).Result);
            Assert.IsType<LoginRequiredMessage>(decoded.Messages[1]);
        }

        [Fact]
        public void DecoderRefusesBadInput()
        {
            var encoder = new PacketEncoder();
            // A declared length of 65535 from 3 bytes of payload: more than 3 * 255 + 16.
            Assert.Throws<InvalidDataException>(() => encoder.Decode(new byte[] { 0xFF, 0xFF, 0x03, 1, 2, 3 }));

            // A message id with no registered reader.
            IMessageExtension.Register(new Dictionary<ushort, IMessageExtension.Reader>());
            // After an empty table is registered, the LoginRequiredMessage id in these otherwise
            // valid bytes has no reader, so decoding must fail.
            byte[] bytes = encoder.Encode(new Packet(1, Token.Empty, new IMessage[] { new LoginRequiredMessage(null) }));
            Assert.Throws<InvalidDataException>(() => encoder.Decode(bytes));
        }

        [Fact]
        public void MessageSwitchRoutesByType()
        {
            var seen = new List<string>();
            IMessage message = Response(LoginResponse.ResultCode.Ok);

            // Cases are tried in order and the first match wins: LoginResponse matches before the
            // catch-all IMessage case, and Default does not run after a match.
            message.Switch()
                .Case<LoginRequiredMessage>(m => seen.Add("required"))
                .Case<LoginResponse>(m => seen.Add("response " + m.Result))
                .Case<IMessage>(m => seen.Add("any"))
                .Default(m => seen.Add("default"));
            // No case matches here, so only Default runs; together the two calls leave exactly two
            // entries.
            new LoginRequiredMessage(null).Switch()
                .Case<LoginResponse>(m => seen.Add("response"))
                .Default(m => seen.Add("default"));

            Assert.Equal(new[] { "response Ok", "default" }, seen);
        }
    }
}
