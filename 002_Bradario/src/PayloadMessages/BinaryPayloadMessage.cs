/*
 * Defines four message types, numbered 1009 to 1012 by MessageAttribute. Each one writes itself to
 * a BinaryWriter and is rebuilt from a BinaryReader in the same field order. BinaryPayloadMessage
 * and TextMessage derive from ServerMessage and write its part first through base.Write.
 * SessionGrantMessage and WrapperMessage write only their own fields. The reading constructors are
 * the ones MessageReaders registers, so each Write and its reading constructor must change
 * together.
 */
using System;
using System.IO;
using Jallelix;

namespace PayloadMessages {
	[MessageAttribute(1009)]
	public sealed class BinaryPayloadMessage : global::Callbacks.ServerMessage {
		public readonly byte[] Data;
		public readonly bool IsEncrypted;

		public BinaryPayloadMessage(global::Callbacks.MessageHeader header, byte[] data, bool isEncrypted=false) : base(header) {
			this.Data = data;
IsEncrypted           = isEncrypted;
		}

		public BinaryPayloadMessage(BinaryReader r) : base(r) {
			// The length prefix matches Write's 7-bit int. At end of stream ReadBytes returns
			// fewer bytes instead of throwing, and the ReadBoolean after it then throws.
			this.Data = r.ReadBytes(r.Read7BitEncodedInt());
			
IsEncrypted = r.ReadBoolean();
		}

		public override void Write(BinaryWriter w) {
			base.Write(w);
			w.Write7BitEncodedInt(this.Data.Length);
			w.Write(this.Data);
			
w.Write(IsEncrypted);
		}
	}
}
namespace Callbacks {
	[MessageAttribute(1010)]
	public sealed class SessionGrantMessage : IMessage, IBinarySerializable {
		public enum GrantKind {
			Primary,
			Secondary
		}

		public readonly GrantKind Kind;

		public readonly global::App.Engine.Events.ExplorationResult Token;

		public readonly DateTime ExpiresAt;

		/// <summary>
		/// A grant made with this constructor expires 15 days after the current UTC time.
		/// </summary>
		public SessionGrantMessage(GrantKind kind, global::App.Engine.Events.ExplorationResult token)
			: this(kind, token, System.DateTime.UtcNow + TimeSpan.FromDays(15.0)) {
		}

		public SessionGrantMessage(GrantKind kind, global::App.Engine.Events.ExplorationResult token, DateTime expiresAt) {
			this.Kind = kind;
			// A null token becomes ExplorationResult.Empty, so Token.Write in Write has an object
			// to call.
			Token = ((token == null) ? global::App.Engine.Events.ExplorationResult.Empty : token);
			this.ExpiresAt = expiresAt;
		}

		public SessionGrantMessage(BinaryReader r) {
			// The byte is cast without a range check, so values other than 0 (Primary) and 1
			// (Secondary) also become a GrantKind.
			this.Kind = (GrantKind)r.ReadByte();
			Token = new global::App.Engine.Events.ExplorationResult(r);
			this.ExpiresAt = r.ReadDateTime();
		}

		public void Write(BinaryWriter w) {
			w.Write((byte)this.Kind);
			Token.Write(w);
			w.Write(this.ExpiresAt);
		}
	}
}
namespace PayloadMessages {
	[MessageAttribute(1011)]
	public sealed class TextMessage : global::Callbacks.ServerMessage {
		public readonly string Text;

		public TextMessage(global::Callbacks.MessageHeader header, string text)
			: base(header) {
			// Only this constructor strips the table string; a null text throws here.
			this.Text = text.Replace(StringTables.StringTable.GetString236(), String.Empty);
		}

		public TextMessage(BinaryReader r) : base(r) {
			// The text is kept exactly as read, without the removal the other constructor applies.
			this.Text = r.ReadString();
		}

		public override void Write(BinaryWriter w) {
			base.Write(w);
			w.Write(this.Text);
		}
	}
}
namespace Callbacks {
	[MessageAttribute(1012)]
	public sealed class WrapperMessage : IMessage, IBinarySerializable {
		public readonly global::App.Engine.Events.ExplorationResult Wrapped;

		/// <summary>
		/// Unlike SessionGrantMessage, null is stored as given, and Write would then throw
		/// NullReferenceException.
		/// </summary>
		public WrapperMessage(global::App.Engine.Events.ExplorationResult wrapped) {
			this.Wrapped = wrapped;
		}

		public WrapperMessage(BinaryReader r) {
			this.Wrapped = new global::App.Engine.Events.ExplorationResult(r);
		}

		public void Write(BinaryWriter w) {
			this.Wrapped.Write(w);
		}
	}
}
