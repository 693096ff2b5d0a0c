/*
 * Loads nine data streams into their catalogs, then fills three more catalogs with values built in
 * code. LoadAll asks the caller's openStream for each stream by a string-table name, hands that
 * stream to one loader and disposes it before opening the next, so only one stream is open at a
 * time. After the loads it calls ConfigureLimits, which reads the offer registry to pick a
 * duration and two weights for three stages. It then calls BuildTables, which registers fixed
 * contest options and mission templates.
 */
using System;
using System.IO;
using Bindings;
using StringTables;

namespace App.Engine.Events
{
	public static class DataLoader
	{
		/// <summary>
		/// The loads run in the order written. If any open or load throws, the using block disposes
		/// that stream, and the later loads, ConfigureLimits and BuildTables do not run.
		/// </summary>
		public static void LoadAll(Func<string, Stream> openStream)
		{
			using (Stream input = openStream(StringTable.GetString349()))
			{
				IdConverter.Load(input);
			}
			using (Stream input2 = openStream(StringTable.GetString350()))
			{
				Catalog.Load(input2);
			}
			using (Stream input3 = openStream(StringTable.GetString351()))
			{
				AgreementFactory.Load(input3);
			}
			using (Stream input4 = openStream(StringTable.GetString352()))
			{
				FairyCatalog.Load(input4);
			}
			using (Stream input5 = openStream(StringTable.GetString353()))
			{
				Store.Load(input5);
			}
			using (Stream input6 = openStream(StringTable.GetString354()))
			{
				Goods.Load(input6);
			}
			using (Stream input7 = openStream(StringTable.GetString355()))
			{
				CharacterId.Load(input7);
			}
			using (Stream input8 = openStream(StringTable.GetString356()))
			{
				AchievementCatalog.Load(input8);
			}
			using (Stream input9 = openStream(StringTable.GetString357()))
			{
				ZoneCatalog.Load(input9);
			}
			ConfigureLimits();
			BuildTables();
		}

		public static void ConfigureLimits()
		{
			// Starts at 60000 and becomes 120000 when the registry holds an offer in the False
			// category.
			int duration = 60000;
			if (OfferRegistry.HasCategory(Tristate.False))
			{
				duration = 120000;
			}
			// The two weights always sum to 100: 99/1 by default, or 95/5 when a True offer
			// exists.
			int amountKindWeight = 99;
			int rateKindWeight = 1;
			if (OfferRegistry.HasCategory(Tristate.True))
			{
				amountKindWeight = 95;
				rateKindWeight = 5;
			}
			// Checked last, so a Partial offer overrides the True split when both categories are
			// present.
			if (OfferRegistry.HasCategory(Tristate.Partial))
			{
				int partialWeight = 5;
				// Only the first Partial offer counts. If none is found, partialWeight stays 5, giving
				// 95/5.
				foreach (TimedOffer offer in OfferRegistry.GetAll())
				{
					if (offer.Category == Tristate.Partial)
					{
						// The reward entry is cast to int and sets both weights directly. A reward
						// of 20 gives 80 to the Amount kind and 20 to the Rate kind.
						partialWeight = (int)offer.Reward[StringTable.GetString358()];
						break;
					}
				}
				amountKindWeight = 100 - partialWeight;
				rateKindWeight = partialWeight;
			}
			// Registers three stages. Ids 1 and 11 are Amount stages with value 1, and id 2 is a
			// Rate stage with value 0.1. All three share the limit 5 and the chosen duration, and
			// the two weights are passed along with them.
			global::Bindings.PushcatCatalog.SetStages(new global::Bindings.PushcatKind[]
			{
				new global::Bindings.PushcatKind(1, StringTable.GetString359(), global::Bindings.PushcatValueKind.Amount, 1, 5, duration),
				new global::Bindings.PushcatKind(2, StringTable.GetString360(), global::Bindings.PushcatValueKind.Rate, 0.1f, 5, duration),
				new global::Bindings.PushcatKind(11, StringTable.GetString361(), global::Bindings.PushcatValueKind.Amount, 1, 5, duration)
			}, amountKindWeight, rateKindWeight);
		}

		public static void BuildTables()
		{
			// Four kinds, all Shared, which options and templates 101 to 104 read by index.
			EventKind[] kinds = new EventKind[]
			{
				EventKind.Shared,
				EventKind.Shared,
				EventKind.Shared,
				EventKind.Shared
			};
			// These three arrays are only allocated, so every element is zero. Options 101 to 104
			// therefore get time limit 0 and sender item 0, and templates 101 to 104 get 0 as
			// their third argument.
			int[] senderItemIds = new int[kinds.Length];
			int[] weights = new int[kinds.Length];
			int[] timeLimits = new int[kinds.Length];
			// Options 1 to 11 use timeLimit (120) and options 12 to 15 use longTimeLimit (600).
			// Every option shares the experience value 60.
			int timeLimit = 120;
			int longTimeLimit = 600;
			int experience = 60;
			// Ids 1 to 11 are Created options with the flag false. Ids 12 to 15 share one label
			// string, use the longer limit and the flag true, and each has a different event kind:
			// Deleted, Updated, Moved and Renamed.
			global::Bindings.ContestOptionCatalog.SetOptions(new global::Bindings.ContestOption[]
			{
				new global::Bindings.ContestOption(1, StringTable.GetString362(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(2, StringTable.GetString363(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(3, StringTable.GetCachedString364(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(4, StringTable.GetCachedString365(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(5, StringTable.GetCachedString366(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(6, StringTable.GetCachedString367(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(7, StringTable.GetCachedString368(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(8, StringTable.GetCachedString369(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(9, StringTable.GetCachedString370(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(10, StringTable.GetCachedString371(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(11, StringTable.GetCachedString372(), EventKind.Created, timeLimit, experience, false, 0),
				new global::Bindings.ContestOption(12, StringTable.GetCachedString373(), EventKind.Deleted, longTimeLimit, experience, true, 0),
				new global::Bindings.ContestOption(13, StringTable.GetCachedString373(), EventKind.Updated, longTimeLimit, experience, true, 0),
				new global::Bindings.ContestOption(14, StringTable.GetCachedString373(), EventKind.Moved, longTimeLimit, experience, true, 0),
				new global::Bindings.ContestOption(15, StringTable.GetCachedString373(), EventKind.Renamed, longTimeLimit, experience, true, 0),
				new global::Bindings.ContestOption(101, StringTable.GetCachedString374(), kinds[0], timeLimits[0], experience, false, senderItemIds[0]),
				new global::Bindings.ContestOption(102, StringTable.GetCachedString375(), kinds[1], timeLimits[1], experience, false, senderItemIds[1]),
				new global::Bindings.ContestOption(103, StringTable.GetCachedString376(), kinds[2], timeLimits[2], experience, false, senderItemIds[2]),
				new global::Bindings.ContestOption(104, StringTable.GetCachedString377(), kinds[3], timeLimits[3], experience, false, senderItemIds[3])
			});
			// Twelve bands with contiguous ranges, where each band starts where the previous one
			// ends; for example, band 3 covers 800 to 1800. Band 12 starts and ends at 123800, so
			// its range has zero width.
			global::Errors.LevelBand[] bands = new global::Errors.LevelBand[]
			{
				new global::Errors.LevelBand(1, 0, 300),
				new global::Errors.LevelBand(2, 300, 800),
				new global::Errors.LevelBand(3, 800, 1800),
				new global::Errors.LevelBand(4, 1800, 3300),
				new global::Errors.LevelBand(5, 3300, 6300),
				new global::Errors.LevelBand(6, 6300, 11300),
				new global::Errors.LevelBand(7, 11300, 18800),
				new global::Errors.LevelBand(8, 18800, 28800),
				new global::Errors.LevelBand(9, 28800, 43800),
				new global::Errors.LevelBand(10, 43800, 73800),
				new global::Errors.LevelBand(11, 73800, 123800),
				new global::Errors.LevelBand(12, 123800, 123800)
			};
			// An empty band array, passed to every template that does not take the bands above.
			global::Errors.LevelBand[] noBands = new global::Errors.LevelBand[0];
			// Templates 1 to 6 pass 100 and 1 first, then the bands and true. Templates 11 to 15
			// pass 33 and 7, a trailing 10, no bands and false; 13 and 15 both use Renamed.
			// Templates 101 to 104 reuse the labels of options 101 to 104.
			ExplorerCatalog.SetTemplates(new MissionTemplate[]
			{
				new MissionTemplate(1, StringTable.GetCachedString378(), 100, 1, 0, 0, 0, 5, 0, 0, bands, EventKind.Created, true),
				new MissionTemplate(2, StringTable.GetCachedString379(), 100, 1, 0, 0, 10, 0, 0, 0, bands, EventKind.Created, true),
				new MissionTemplate(3, StringTable.GetCachedString380(), 100, 1, 0, 0, 0, 5, 0, 0, bands, EventKind.Created, true),
				new MissionTemplate(4, StringTable.GetCachedString381(), 100, 1, 0, 20, 0, 0, 0, 0, bands, EventKind.Created, true),
				new MissionTemplate(5, StringTable.GetCachedString382(), 100, 1, 0, 0, 0, 0, 2, 0, bands, EventKind.Created, true),
				new MissionTemplate(6, StringTable.GetCachedString383(), 100, 1, 0, 0, 0, 0, 2, 0, bands, EventKind.Created, true),
				new MissionTemplate(11, StringTable.GetCachedString384(), 33, 7, 0, 0, 0, 0, 0, 10, noBands, EventKind.Deleted, false),
				new MissionTemplate(12, StringTable.GetCachedString385(), 33, 7, 0, 0, 0, 0, 0, 10, noBands, EventKind.Moved, false),
				new MissionTemplate(13, StringTable.GetCachedString386(), 33, 7, 0, 0, 0, 0, 0, 10, noBands, EventKind.Renamed, false),
				new MissionTemplate(14, StringTable.GetCachedString387(), 33, 7, 0, 0, 0, 0, 0, 10, noBands, EventKind.Updated, false),
				new MissionTemplate(15, StringTable.GetCachedString388(), 33, 7, 0, 0, 0, 0, 0, 10, noBands, EventKind.Renamed, false),
				new MissionTemplate(101, StringTable.GetCachedString374(), weights[0], 1, 0, 0, 0, 0, 0, 0, noBands, kinds[0], false),
				new MissionTemplate(102, StringTable.GetCachedString375(), weights[1], 1, 0, 0, 0, 0, 0, 0, noBands, kinds[1], false),
				new MissionTemplate(103, StringTable.GetCachedString376(), weights[2], 1, 0, 0, 0, 0, 0, 0, noBands, kinds[2], false),
				new MissionTemplate(104, StringTable.GetCachedString377(), weights[3], 1, 0, 0, 0, 0, 0, 0, noBands, kinds[3], false)
			});
		}
	}
}
