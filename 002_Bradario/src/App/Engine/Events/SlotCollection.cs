/*
 * Holds a city's SlotState entries, finds them by the zone definition's Id, and saves them
 * followed by a LastChanged timestamp. Load picks the SlotState reader from the context type.
 * Submit refuses a crop while the current UTC time is before LastChanged. Complete moves
 * LastChanged to the crop's ready time, updates the crop's zone and raises changed. Each submit
 * and completion also bumps a counter in the controller's Stats.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Engine.Model;
using Collections;
using Errors;
using Model;
using StringTables;

namespace App.Engine.Events
{
	/// <summary>
	/// Per-city slots keyed by definition Id. GetOrCreate keeps at most one slot per id.
	/// LastChanged is saved after the base data.
	/// </summary>
	[DefaultMember("Item")]
	public sealed class SlotCollection : ModelCollection<SlotState>
	{
		/// <summary>
		/// Set from UtcNow or from a crop's ready time; Submit compares it against UtcNow.
		/// </summary>
		public BinaryDateTime LastChanged;

		private EventHandler<CropEventArgs> changed;

		public SlotCollection(CityModel city)
			: base(city)
		{
			// A new collection starts at the current time, so the first Submit is not blocked.
			LastChanged = (BinaryDateTime)DateTime.UtcNow.ToBinary();
		}

		public SlotCollection(CityModel city, BinaryReader input, ThirdTier context)
			: base(city)
		{
			Load(input, context);
		}

		/// <summary>
		/// LastChanged is saved from layout 7 on; older layouts start it at the current time.
		/// </summary>
		public override void Load(BinaryReader input, ThirdTier context)
		{
			if (context is SeventhTier)
			{
				// The cast makes the lambda call the SeventhTier constructor, which also reads
				// totalLevel and age. Without the cast, the ThirdTier constructor would read the
				// older entry layout.
				Load(input, r => new SlotState(r, (SeventhTier)context));
				// Read after the slot entries, matching the order Save writes them in.
				LastChanged = (BinaryDateTime)input.ReadInt64();
			}
			else
			{
				Load(input, r => new SlotState(r, context));
				LastChanged = (BinaryDateTime)DateTime.UtcNow.ToBinary();
			}
		}

		/// <summary>
		/// A linear search by Id. A missing slot is created with zero counters and appended, so
		/// repeated calls for one id return the same slot.
		/// </summary>
		public SlotState GetOrCreate(ExplorationZone definition)
		{
			int fiid = definition.Id;
			foreach (SlotState item in this)
			{
				if (item.Definition().Id == fiid)
				{
					return item;
				}
			}
			SlotState state = new SlotState(definition);
			Add(state);
			return state;
		}

		public override void Save(BinaryWriter output)
		{
			base.Save(output);
			output.Write((long)LastChanged);
		}

		/// <summary>
		/// The same search as GetOrCreate, but it never adds; it returns null when no slot matches.
		/// </summary>
		public SlotState Find(ExplorationZone definition)
		{
			int fiid = definition.Id;
			foreach (SlotState item in this)
			{
				if (item.Definition().Id == fiid)
				{
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// True when there is no prerequisite GetPrerequisite(), or when the prerequisite slot exists and is
		/// active.
		/// </summary>
		public bool IsAvailable(ExplorationZone itemType)
		{
			if (itemType.GetPrerequisite() == null)
			{
				return true;
			}
			SlotState state = this.Find(itemType.GetPrerequisite());
			if (state != null && state.IsActive())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the IsActive result of the first slot with that id; an unknown id gives false.
		/// </summary>
		public bool IsEnabled(int fiid)
		{
			foreach (SlotState item in this)
			{
				if (item.Definition().Id == fiid)
				{
					return item.IsActive();
				}
			}
			return false;
		}

		internal void Submit(Crop crop)
		{
			// For example, if Complete set LastChanged to a ready time ten minutes ahead, Submit
			// throws StateException until those ten minutes have passed.
			if (DateTime.UtcNow < DateTime.FromBinary((long)LastChanged))
			{
				throw new StateException(StringTable.GetCachedString389());
			}
			crop.GetZone().Record(crop);
			this.GetController().Stats.ExplorationsStarted++;
		}

		internal void Complete(Crop crop)
		{
			// LastChanged is updated before the handlers run, so they already see the new time.
			LastChanged = (BinaryDateTime)crop.GetReadyTime().ToBinary();
			crop.GetZone().Tally(crop);
			this.GetController().Stats.ExplorationsCompleted++;
			if (this.changed != null)
			{
				this.changed(this, new CropEventArgs(crop));
			}
		}

		/// <summary>
		/// Synchronized locks on this instance while the handler list is combined.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void Changed(EventHandler<CropEventArgs> value)
		{
			this.changed = (EventHandler<CropEventArgs>)Delegate.Combine(this.changed, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveChanged(EventHandler<CropEventArgs> value)
		{
			this.changed = (EventHandler<CropEventArgs>)Delegate.Remove(this.changed, value);
		}
	}
}
