/*
 * Two event argument types, one holding an equipment and a coin amount and the other a success
 * flag, plus the abstract base of the game's exceptions.
 */
using System;
using Collections;

namespace App.Engine.Events
{
	public sealed class TransferEventArgs : EventArgs
	{
		public readonly global::Model.Equipment Source;

		public readonly CoinAmount Amount;

		public TransferEventArgs(global::Model.Equipment source, CoinAmount amount)
		{
			Source = source;
			Amount = amount;
		}
	}

	public sealed class ResultEventArgs : EventArgs
	{
		public readonly bool Succeeded;

		public ResultEventArgs(bool success)
		{
			Succeeded = success;
		}
	}

	public abstract class GameException : Exception
	{
		public readonly string Reason;

		/// <summary>
		/// The message is kept only in Reason and is not passed to Exception's constructor.
		/// </summary>
		protected GameException(string message)
		{
			Reason = message;
		}
	}
}
