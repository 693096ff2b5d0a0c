/*
 * Tracks one exploration zone's progress: level, total level, age, a 32-bit flag set and a streak.
 * WriteTo saves them as five ints after the zone Id. Tally raises the counters for each finished
 * crop. ApplyModifier sets a flag bit and may clear the streak, and Value derives a price from the
 * level.
 */
using System.IO;
using App.Engine.Events;
using Collections;
using Errors;
using Model;

namespace App.Engine.Model
{
	public sealed class SlotState : IBinaryWritable
	{
		private readonly ExplorationZone definition;

		private Quantity level;

		private Quantity totalLevel;

		private Quantity age;

		private Quantity flags;

		private Quantity streak;

		public SlotState(ExplorationZone definition)
		{
			this.definition = definition;
			level = (Quantity)0;
			totalLevel = (Quantity)0;
			age = (Quantity)0;
			flags = (Quantity)0;
			streak = (Quantity)0;
		}

		/// <summary>
		/// Reads the same six ints that WriteTo writes, in the same order.
		/// </summary>
		public SlotState(BinaryReader input, SeventhTier context)
		{
			definition = App.Engine.Events.ZoneCatalog.FindById(input.ReadInt32());
			level = (Quantity)input.ReadInt32();
			totalLevel = (Quantity)input.ReadInt32();
			age = (Quantity)input.ReadInt32();
			flags = (Quantity)input.ReadInt32();
			streak = (Quantity)input.ReadInt32();
		}

		/// <summary>
		/// The older layout has no totalLevel or age, so both start at zero. Its trailing int64 is
		/// read only to move past it.
		/// </summary>
		public SlotState(BinaryReader input, ThirdTier context)
		{
			definition = App.Engine.Events.ZoneCatalog.FindById(input.ReadInt32());
			level = (Quantity)input.ReadInt32();
			totalLevel = (Quantity)0;
			age = (Quantity)0;
			flags = (Quantity)input.ReadInt32();
			streak = (Quantity)input.ReadInt32();
			input.ReadInt64();
		}

		public ExplorationZone Definition()
		{
			return definition;
		}

		/// <summary>
		/// Example: Price 100, PricePerLevel 10 and level 3 give 130 before the cap is applied.
		/// </summary>
		public CoinAmount Value()
		{
			// Computes Price + PricePerLevel × level, then passes the result with PriceCap to CoinAmount.Min.
			return CoinAmount.Min(definition.Price + definition.PricePerLevel * (CoinAmount)(int)level, definition.PriceCap);
		}

		public bool IsActive()
		{
			return level > (Quantity)0;
		}

		public int Age()
		{
			return (int)age;
		}

		public void WriteTo(BinaryWriter output)
		{
			output.Write(definition.Id);
			output.Write((int)level);
			output.Write((int)totalLevel);
			output.Write((int)age);
			output.Write((int)flags);
			output.Write((int)streak);
		}

		public void ApplyModifier(RewardEntry history)
		{
			// Masking keeps the shift in 0–31, inside the 32-bit flags: FlagBit 33 sets bit 1.
			flags |= (Quantity)(1 << (history.FlagBit & 0x1F));
			// Any nonzero BreaksStreak clears the streak; the flag bit is set either way.
			if (history.BreaksStreak != 0)
			{
				streak = (Quantity)0;
			}
		}

		/// <summary>
		/// There is no explicit mask here, but C# masks an int shift count to its low five bits, so
		/// HasFlag(33) still tests bit 1.
		/// </summary>
		public bool HasFlag(int bitidx)
		{
			return (flags & (Quantity)(1 << bitidx)) != (Quantity)0;
		}

		internal void Record(Crop crop)
		{
		}

		internal void Tally(Crop crop)
		{
			// Only Normal crops raise level and totalLevel, so only they can make IsActive true;
			// age counts every crop.
			if (crop.GetKind() == ExplorationKind.Normal)
			{
				level++;
				totalLevel++;
			}
			age++;
		}

		internal bool CanApply(RewardEntry entry)
		{
			return false;
		}
	}
}
