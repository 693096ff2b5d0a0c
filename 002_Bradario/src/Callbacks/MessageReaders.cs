/*
 * Builds a table that maps each message type's ushort id to a function that constructs that
 * message from a BinaryReader, then hands the finished table to IMessageExtension.Register in one
 * call. RegisterReaders lists the message types one by one through AddReader. AddReader keys each
 * entry by the id IMessageExtension.GetTypeId<T>() reports for T, and stores the type's reading
 * constructor as a Reader. The table is passed on only after every entry is added, so an exception
 * in AddReader means Register is never reached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jallelix;
using Jallelix.Messages;

namespace Callbacks {
	public static class MessageReaders {
		/// <summary>
		/// Each listed type must have a constructor taking a BinaryReader; the lambdas only forward
		/// to it. Types outside this namespace are named with global:: and their namespace.
		/// </summary>
		public static void RegisterReaders() {
			var readers = new Dictionary<ushort, IMessageExtension.Reader>();
			AddReader(readers, r => new ChangePasswordRequest(r));
			AddReader(readers, r => new ChangePasswordResponse(r));
			AddReader(readers, r => new FailureMessage(r));
			AddReader(readers, r => new EmptyMessage(r));
			AddReader(readers, r => new LoginRequiredMessage(r));
			AddReader(readers, r => new RemoveCredentialRequest(r));
			AddReader(readers, r => new RemoveCredentialResponse(r));
			AddReader(readers, r => new GetCredentialsRequest(r));
			AddReader(readers, r => new GetCredentialsResponse(r));
			AddReader(readers, r => new LoginRequest(r));
			AddReader(readers, r => new LoginResponse(r));
			AddReader(readers, r => new JsonRequest(r));
			AddReader(readers, r => new JsonResponse(r));
			AddReader(readers, r => new EchoRequest(r));
			AddReader(readers, r => new EchoResponse(r));
			AddReader(readers, r => new SessionMessage(r));
			AddReader(readers, r => new global::Achievements.AchievementQueryRequest(r));
			AddReader(readers, r => new AchievementQueryResponse(r));
			AddReader(readers, r => new global::Achievements.AchievementUnlockRequest(r));
			AddReader(readers, r => new AchievementUnlockResponse(r));
			AddReader(readers, r => new global::Achievements.AchievementProgressRequest(r));
			AddReader(readers, r => new AchievementProgressResponse(r));
			AddReader(readers, r => new global::PayloadMessages.PayloadRequest(r));
			AddReader(readers, r => new PayloadResponse(r));
			AddReader(readers, r => new global::Achievements.AchievementClaimRequest(r));
			AddReader(readers, r => new AchievementClaimResponse(r));
			AddReader(readers, r => new NoticeMessage(r));
			AddReader(readers, r => new global::PayloadMessages.MailboxRequest(r));
			AddReader(readers, r => new MailboxResponse(r));
			AddReader(readers, r => new global::PayloadMessages.ClaimItemRequest(r));
			AddReader(readers, r => new ClaimItemResponse(r));
			AddReader(readers, r => new global::PayloadMessages.BinaryPayloadMessage(r));
			AddReader(readers, r => new SessionGrantMessage(r));
			AddReader(readers, r => new global::PayloadMessages.TextMessage(r));
			AddReader(readers, r => new WrapperMessage(r));
			AddReader(readers, r => new RegisterMemberResponse(r));
			AddReader(readers, r => new ErrorMessage(r));
			AddReader(readers, r => new global::Bradario.PotionMaker.Messages.GamerStatusRequest(r));
			AddReader(readers, r => new global::Bradario.PotionMaker.Messages.GamerStatus(r));
			AddReader(readers, r => new global::Bradario.PotionMaker.Messages.ConnectGamerRequest(r));
			AddReader(readers, r => new global::Bradario.PotionMaker.Messages.ConnectGamerResponse(r));
			AddReader(readers, r => new global::Bradario.PotionMaker.Messages.ArchiveLoadRequest(r));
			AddReader(readers, r => new global::Bradario.PotionMaker.Messages.ArchiveLoadResponse(r));
			// Register gets the map only once it is complete; each call to RegisterReaders builds
			// a fresh dictionary.
			IMessageExtension.Register(readers);
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException on a repeated key, so a duplicated line or two
		/// types reporting the same id fails here instead of one reader silently replacing another.
		/// </summary>
		public static void AddReader<T>(Dictionary<ushort, IMessageExtension.Reader> readers, Func<BinaryReader, T> factory) where T : IMessage {
			// The wrapping lambda is needed because a Func<BinaryReader, T> is a different
			// delegate type and cannot be stored as a Reader directly.
			readers.Add(IMessageExtension.GetTypeId<T>(), r => factory(r));
		}
	}
}
