using System;
using System.IO;
using System.Runtime.CompilerServices;
using App.Engine.Events;
using Bindings;
using Collections;
using Model;
using StringTables;

namespace App.Engine.Model
{
	/// <summary>
	/// Feeds a unit into the city's open job, or starts a new job from the unit when none is open.
	/// </summary>
	public sealed class OrderCommand : Command
	{
		public readonly Companion Unit;

		public OrderCommand(Companion unit)
			: base(unit.Name)
		{
			Unit = unit;
		}

		public override void Execute(CityModel city, CommandKind kind)
		{
			Assignment assignment = city.CurrentPotion;
			if (assignment != null)
			{
				// Any kind other than Secondary is handled like Primary.
				switch (kind)
				{
				case CommandKind.Primary:
					assignment.Accept(Unit);
					break;
				case CommandKind.Secondary:
					assignment.Reject(Unit);
					break;
				default:
					assignment.Accept(Unit);
					break;
				}
			}
			else
			{
				// When no job is open, the kind is ignored and this unit's amount is not
				// contributed.
				city.CurrentPotion = new Assignment(Unit.GetPotion());
			}
		}
	}

	public sealed class IdleCommand : Command
	{
		public static readonly IdleCommand Instance = new IdleCommand();

		public IdleCommand()
			: base(StringTable.GetCachedString451())
		{
		}

		/// <summary>
		/// Ignores the kind. Every run adds one to the city reserve.
		/// </summary>
		public override void Execute(CityModel city, CommandKind kind)
		{
			city.AddTickets(1);
		}
	}

	public abstract class NamedCommand : Command
	{
		protected NamedCommand(string label)
			: base(label)
		{
		}
	}

	/// <summary>
	/// An upgrade job on one piece of equipment. It holds the pooled amount, the extra chance and
	/// at most one open claim. Only source, amount and extra chance are saved; the site is attached again
	/// through City(city).
	/// </summary>
	public sealed class Assignment : IBinaryWritable
	{
		private readonly Equipment source;

		private CoinAmount amount;

		private ChanceValue extraChance;

		private CityModel site;

		private EquipmentStats stats;

		private Claim claim;

		private EventHandler<ContributedEventArgs> contributed;

		private EventHandler beginning;

		private EventHandler begun;

		private EventHandler<TransferEventArgs> enhanced;

		private EventHandler<ResultEventArgs> enhanceFailed;

		private EventHandler<IntervalEventArgs> sold;

		public Assignment(Equipment source)
			: this(null, source)
		{
		}

		/// <summary>
		/// With a parent, the amount carries over from the parent, scaled by a fairy bonus for the
		/// new type. Without one, it starts from the type's base amount. The extra chance always restarts at
		/// Zero.
		/// </summary>
		public Assignment(Assignment parent, Equipment type)
		{
			source = type;
			if (parent != null)
			{
				double bonus = parent.site.Fairies.PreviewByTier(type.CarryRate, SlotIndex.Alias5, type.Tier);
				amount = BinaryIO.Multiply(parent.amount, bonus);
			}
			else
			{
				amount = type.Amount;
			}
			extraChance = ChanceValue.Zero;
		}

		/// <summary>
		/// Reads in WriteTo order: id, amount, extra chance. Site and stats stay null until City(city) is
		/// called.
		/// </summary>
		public Assignment(BinaryReader input, RootTier context)
		{
			source = IdConverter.FindByKey(input.ReadInt32());
			amount = BinaryIO.ReadAmount(input);
			extraChance = MoneyCodec.ReadChance(input);
		}

		public Equipment Source()
		{
			return source;
		}

		public CityModel City()
		{
			return site;
		}

		/// <summary>
		/// Setting the same city again does nothing, so the counters below rise once per attach,
		/// not once per call.
		/// </summary>
		public void City(CityModel city)
		{
			if (site != city)
			{
				site = city;
				if (site != null)
				{
					stats = site.Stats.GetOrAddEquipmentStats(source);
					stats.Made++;
					stats.HighestLevel = Math.Max(stats.HighestLevel, source.Level);
					// Both checks can match: when GetMaxLevel() is 1, Crafted and Maxed are both incremented.
					if (source.Level == 1)
					{
						stats.Crafted++;
					}
					if (source.Level == source.GetMaxLevel())
					{
						stats.Maxed++;
					}
				}
				else
				{
					stats = null;
				}
			}
		}

		/// <summary>
		/// Needs a site. Without a next equipment from GetNextLevel(), the extra chance is Zero.
		/// </summary>
		public ChanceValue SuccessChance()
		{
			if (source.GetNextLevel() != null)
			{
				return City().Fairies.BoostAmountByTier(source.GetNextLevel().Chance + City().Probability, SlotIndex.Alias3, Source().Tier);
			}
			return ChanceValue.Zero;
		}

		public ChanceValue ExtraChance()
		{
			return extraChance;
		}

		public void ExtraChance(ChanceValue value)
		{
			extraChance = value;
		}

		public CoinAmount Amount()
		{
			return amount;
		}

		public bool IsClaimed()
		{
			return claim != null;
		}

		public void WriteTo(BinaryWriter output)
		{
			output.Write(source.PotionKey);
			BinaryIO.WriteAmount(output, amount);
			MoneyCodec.WriteChance(output, extraChance);
		}

		public void Accept(Companion unit)
		{
			if (Contribute(unit))
			{
				City().Stats.FindCompanionStats(unit).Accepted++;
			}
		}

		public void Reject(Companion unit)
		{
			if (Contribute(unit))
			{
				City().Stats.FindCompanionStats(unit).Rejected++;
			}
		}

		/// <summary>
		/// Always returns true, so Accept and Reject always count the unit. Its amount is added to
		/// the job and to its own stats.
		/// </summary>
		private bool Contribute(Companion unit)
		{
			amount += unit.Amount;
			City().Stats.GetOrAddCompanionStats(unit).AmountAdded += unit.Amount;
			if (this.contributed != null)
			{
				this.contributed(this, ContributedEventArgs.Create(unit));
			}
			return true;
		}

		/// <summary>
		/// Only one claim may be open. A second Begin throws until Commit or Cancel clears it.
		/// Beginning fires before the claim exists, and begun fires after.
		/// </summary>
		public Claim Begin()
		{
			if (claim != null)
			{
				throw new InvalidOperationException();
			}
			if (!Source().HasNextLevel())
			{
				throw new LimitException(StringTable.StringAt999());
			}
			if (this.beginning != null)
			{
				this.beginning(this, EventArgs.Empty);
			}
			claim = new Claim(this);
			if (this.begun != null)
			{
				this.begun(this, EventArgs.Empty);
			}
			return claim;
		}

		private void Resolve(Claim use)
		{
			if (claim != use)
			{
				throw new InvalidOperationException();
			}
			// Order matters here. An ExtraSuccessRate item is spent before the staffed check, so a staffed
			// city still uses one even though its chance is then replaced by Zero.
			ChanceValue chance = SuccessChance() + extraChance;
			if (site.ExtraSuccessRate.HasItems())
			{
				site.ExtraSuccessRate.Decrement();
				chance += CityModel.BaseChance;
			}
			if (site.IsStaffed)
			{
				chance = ChanceValue.Zero;
			}
			// On success this job is replaced by a new one on the next equipment. Enhanced
			// reports how much the amount grew.
			if (MoneyCodec.Roll(City().Rng, chance))
			{
				City().Fairies.PeekAmountByTier(SlotIndex.Alias3, Source().Tier);
				stats.EnhanceSuccesses++;
				Equipment next = source.GetNextLevel();
				Assignment upgraded = new Assignment(this, next);
				if (this.enhanced != null)
				{
					this.enhanced(this, new TransferEventArgs(next, upgraded.amount - amount));
				}
				City().CurrentPotion = upgraded;
			}
			else
			{
				// On failure, a fairy roll may grant a job token. Any held token is then spent at
				// once and keeps the job open.
				if (City().Fairies.TryRollByTier(City().Rng, SlotIndex.Alias13, Source().Tier))
				{
					City().Fairies.PeekAmountByTier(SlotIndex.Alias13, Source().Tier);
					site.FailureProtector.Add(1);
				}
				if (site.FailureProtector.HasItems())
				{
					site.FailureProtector.Decrement();
					if (this.enhanceFailed != null)
					{
						this.enhanceFailed(this, new ResultEventArgs(true));
					}
					stats.EnhanceFailures++;
				}
				else
				{
					if (this.enhanceFailed != null)
					{
						this.enhanceFailed(this, new ResultEventArgs(false));
					}
					if (City().ExtraSellingPrice.HasItems())
					{
						City().ExtraSellingPrice.Reset();
					}
					stats.EnhanceFailures++;
					City().CurrentPotion = null;
				}
			}
			// Runs on every path, so the claim closes even after the job was replaced or cleared.
			claim = null;
		}

		/// <summary>
		/// Pays out and always ends the job. Needs a site.
		/// </summary>
		public void Sell()
		{
			stats.Sold++;
			if (Source().Level == 1)
			{
				stats.SoldAtLevelOne++;
			}
			CoinAmount earned = Amount();
			// The bonus is worked out from the base earnings before the ExtraSellingPrice multiplier, then
			// both are scaled by LowTierLimit.
			CoinAmount bonus = BinaryIO.Multiply(earned, site.Efficiency + site.Fairies.PeekAmountByTier(SlotIndex.Slot6, Source().Tier).Rate());
			bool multiplied = false;
			if (City().ExtraSellingPrice.HasItems())
			{
				City().ExtraSellingPrice.Decrement();
				int factor = CityModel.LowTierLimit;
				earned *= factor;
				bonus *= factor;
				multiplied = true;
			}
			else
			{
				multiplied = false;
			}
			// Applied after the multiplier, so a staffed city pays out nothing even when an ExtraSellingPrice
			// item was spent.
			if (site.IsStaffed)
			{
				earned = CoinAmount.Default();
				bonus = CoinAmount.Default();
			}
			City().AddFunds(earned + bonus);
			if (this.sold != null)
			{
				this.sold(this, new IntervalEventArgs(earned, bonus, multiplied));
			}
			City().CurrentPotion = null;
		}

		/// <summary>
		/// Only when the active mission accepts the source and amount through IsQualified is the amount
		/// handed over and the job cleared. Otherwise the job stays open.
		/// </summary>
		public void DeliverToMission()
		{
			if (City().ActiveMission == null || !City().ActiveMission.IsQualified(Source(), amount))
			{
				return;
			}
			City().ActiveMission.Deliver(Source(), amount);
			City().CurrentPotion = null;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddContributedHandler(EventHandler<ContributedEventArgs> value)
		{
			this.contributed = (EventHandler<ContributedEventArgs>)Delegate.Combine(this.contributed, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveContributedHandler(EventHandler<ContributedEventArgs> value)
		{
			this.contributed = (EventHandler<ContributedEventArgs>)Delegate.Remove(this.contributed, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddBeginningHandler(EventHandler value)
		{
			this.beginning = (EventHandler)Delegate.Combine(this.beginning, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveBeginningHandler(EventHandler value)
		{
			this.beginning = (EventHandler)Delegate.Remove(this.beginning, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddBegunHandler(EventHandler value)
		{
			this.begun = (EventHandler)Delegate.Combine(this.begun, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveBegunHandler(EventHandler value)
		{
			this.begun = (EventHandler)Delegate.Remove(this.begun, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddEnhancedHandler(EventHandler<TransferEventArgs> value)
		{
			this.enhanced = (EventHandler<TransferEventArgs>)Delegate.Combine(this.enhanced, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveEnhancedHandler(EventHandler<TransferEventArgs> value)
		{
			this.enhanced = (EventHandler<TransferEventArgs>)Delegate.Remove(this.enhanced, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddEnhanceFailedHandler(EventHandler<ResultEventArgs> value)
		{
			this.enhanceFailed = (EventHandler<ResultEventArgs>)Delegate.Combine(this.enhanceFailed, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveEnhanceFailedHandler(EventHandler<ResultEventArgs> value)
		{
			this.enhanceFailed = (EventHandler<ResultEventArgs>)Delegate.Remove(this.enhanceFailed, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddSoldHandler(EventHandler<IntervalEventArgs> value)
		{
			this.sold = (EventHandler<IntervalEventArgs>)Delegate.Combine(this.sold, value);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveSoldHandler(EventHandler<IntervalEventArgs> value)
		{
			this.sold = (EventHandler<IntervalEventArgs>)Delegate.Remove(this.sold, value);
		}

		/// <summary>
		/// Handle for one attempt. It stays valid only while the owner's claim is this same object.
		/// </summary>
		public sealed class Claim
		{
			public readonly Assignment Owner;

			public readonly CityModel Site;

			public Claim(Assignment owner)
			{
				Owner = owner;
				Site = owner.site;
			}

			public bool IsActive()
			{
				return Owner.claim == this;
			}

			public void Commit()
			{
				Owner.Resolve(this);
			}

			/// <summary>
			/// Clears the claim without resolving it, so there is no roll, no charge, and the job
			/// stays.
			/// </summary>
			public void Cancel()
			{
				Owner.claim = null;
			}
		}
	}

}
