/*
 * Keeps a count that is saved as one int and raises an added, decremented or reset event after
 * each change it makes. Add grows the count only for positive input. Decrement takes one away and
 * throws at zero. Reset clears the count, and HasItems tells callers whether a Decrement will
 * succeed.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Collections;

namespace App.Engine.Model
{
	public class Counter : IBinaryWritable
	{
		private Quantity count;

		private EventHandler added;

		private EventHandler decremented;

		private EventHandler reset;

		public Counter()
		{
			count = (Quantity)0;
		}

		/// <summary>
		/// Reads a single int32; the context is not used.
		/// </summary>
		public Counter(BinaryReader input, SecondTier context)
		{
			count = (Quantity)input.ReadInt32();
		}

		public int Count()
		{
			return (int)count;
		}

		public void WriteTo(BinaryWriter output)
		{
			output.Write((int)count);
		}

		/// <summary>
		/// Zero or negative values are ignored and raise no event.
		/// </summary>
		public void Add(int sec)
		{
			if (sec > 0)
			{
				count += (Quantity)sec;
				if (this.added != null)
				{
					this.added(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Callers check HasItems first. At zero this throws InvalidOperationException and leaves
		/// the count unchanged.
		/// </summary>
		public void Decrement()
		{
			if (count > (Quantity)0)
			{
				count--;
				if (this.decremented != null)
				{
					this.decremented(this, EventArgs.Empty);
				}
			}
			else
			{
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		/// Clears the count to zero. Unlike Decrement, a zero count is left as it is, with no
		/// exception and no reset event.
		/// </summary>
		public void Reset()
		{
			if (count > (Quantity)0)
			{
				count = (Quantity)0;
				if (this.reset != null)
				{
					this.reset(this, EventArgs.Empty);
				}
			}
		}

		public bool HasItems()
		{
			return count > (Quantity)0;
		}

		/// <summary>
		/// Each handler add or remove locks this instance through Synchronized.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddAddedHandler(EventHandler value)
		{
			this.added = (EventHandler)Delegate.Combine(this.added, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveAddedHandler(EventHandler value)
		{
			this.added = (EventHandler)Delegate.Remove(this.added, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddDecrementedHandler(EventHandler value)
		{
			this.decremented = (EventHandler)Delegate.Combine(this.decremented, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveDecrementedHandler(EventHandler value)
		{
			this.decremented = (EventHandler)Delegate.Remove(this.decremented, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddResetHandler(EventHandler value)
		{
			this.reset = (EventHandler)Delegate.Combine(this.reset, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveResetHandler(EventHandler value)
		{
			this.reset = (EventHandler)Delegate.Remove(this.reset, value);
		}
	}
}
