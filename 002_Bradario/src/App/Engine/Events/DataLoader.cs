using System;
using System.IO;
using Bindings;
using StringTables;

namespace App.Engine.Events
{
	/// <summary>
	/// Loads the data tables from named streams, then registers the limit and event tables built in
	/// code.
	/// </summary>
	public static class DataLoader
	{
		/// <summary>
		/// The context function maps a name to an open stream. Each stream is disposed before the
		/// next one opens. An exception stops loading, and later tables stay unloaded.
		/// </summary>
		public static void LoadAll(Func<string, Stream> context)
		{
			using (Stream input = context(StringTable.GetString349()))
			{
				IdConverter.Load(input);
			}
			using (Stream input2 = context(StringTable.GetString350()))
			{
				Catalog.Load(input2);
			}
			using (Stream input3 = context(StringTable.GetString351()))
			{
				AgreementFactory.Load(input3);
			}
			using (Stream input4 = context(StringTable.GetString352()))
			{
				FairyCatalog.Load(input4);
			}
			using (Stream input5 = context(StringTable.GetString353()))
			{
				Store.Load(input5);
			}
			using (Stream input6 = context(StringTable.GetString354()))
			{
				Goods.Load(input6);
			}
			using (Stream input7 = context(StringTable.GetString355()))
			{
				CharacterId.Load(input7);
			}
			using (Stream input8 = context(StringTable.GetString356()))
			{
				AchievementCatalog.Load(input8);
			}
			using (Stream input9 = context(StringTable.GetString357()))
			{
				ZoneCatalog.Load(input9);
			}
			// Runs only after every stream has been read.
			ConfigureLimits();
			BuildTables();
		}

		/// <summary>
		/// The limit starts at 60000 and becomes 120000 with a False offer. The split starts at
		/// 99/1 and becomes 95/5 with a True offer. With a Partial offer, it uses that offer's
		/// reward instead: a reward of 10 gives 90/10. Partial wins because it is checked last.
		/// </summary>
		public static void ConfigureLimits()
		{
			int num = 60000;
			if (OfferRegistry.HasCategory(Tristate.False))
			{
				num = 120000;
			}
			int num2 = 99;
			int num3 = 1;
			if (OfferRegistry.HasCategory(Tristate.True))
			{
				num2 = 95;
				num3 = 5;
			}
			if (OfferRegistry.HasCategory(Tristate.Partial))
			{
				int num4 = 5;
				// Only the first Partial offer counts. If none is found, num4 stays 5, giving
				// 95/5.
				foreach (TimedOffer current in OfferRegistry.GetAll())
				{
					if (current.Category == Tristate.Partial)
					{
						// The reward is cast to int, so any fraction is dropped.
						num4 = (int)current.Reward[StringTable.GetString358()];
						break;
					}
				}
				num2 = 100 - num4;
				num3 = num4;
			}
			global::Bindings.PushcatCatalog.SetStages(new global::Bindings.PushcatKind[]
			{
				new global::Bindings.PushcatKind(1, StringTable.GetString359(), global::Bindings.PushcatValueKind.Amount, 1, 5, num),
				new global::Bindings.PushcatKind(2, StringTable.GetString360(), global::Bindings.PushcatValueKind.Rate, 0.1f, 5, num),
				new global::Bindings.PushcatKind(11, StringTable.GetString361(), global::Bindings.PushcatValueKind.Amount, 1, 5, num)
			}, num2, num3);
		}

		public static void BuildTables()
		{
			EventKind[] array = new EventKind[]
			{
				EventKind.Shared,
				EventKind.Shared,
				EventKind.Shared,
				EventKind.Shared
			};
			// These arrays stay all zero, so entries and templates 101-104 get zero in the fields
			// taken from them.
			int[] array2 = new int[array.Length];
			int[] array3 = new int[array.Length];
			int[] array4 = new int[array.Length];
			int num = 120;
			int num2 = 600;
			int num3 = 60;
			// Entries 12-15 share one label and differ only by kind. They use 600 in place of 120
			// and set the flag to true.
			global::Bindings.ContestOptionCatalog.SetOptions(new global::Bindings.ContestOption[]
			{
				new global::Bindings.ContestOption(1, StringTable.GetString362(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(2, StringTable.GetString363(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(3, StringTable.GetCachedString364(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(4, StringTable.GetCachedString365(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(5, StringTable.GetCachedString366(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(6, StringTable.GetCachedString367(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(7, StringTable.GetCachedString368(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(8, StringTable.GetCachedString369(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(9, StringTable.GetCachedString370(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(10, StringTable.GetCachedString371(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(11, StringTable.GetCachedString372(), EventKind.Created, num, num3, false, 0),
				new global::Bindings.ContestOption(12, StringTable.GetCachedString373(), EventKind.Deleted, num2, num3, true, 0),
				new global::Bindings.ContestOption(13, StringTable.GetCachedString373(), EventKind.Updated, num2, num3, true, 0),
				new global::Bindings.ContestOption(14, StringTable.GetCachedString373(), EventKind.Moved, num2, num3, true, 0),
				new global::Bindings.ContestOption(15, StringTable.GetCachedString373(), EventKind.Renamed, num2, num3, true, 0),
				new global::Bindings.ContestOption(101, StringTable.GetCachedString374(), array[0], array4[0], num3, false, array2[0]),
				new global::Bindings.ContestOption(102, StringTable.GetCachedString375(), array[1], array4[1], num3, false, array2[1]),
				new global::Bindings.ContestOption(103, StringTable.GetCachedString376(), array[2], array4[2], num3, false, array2[2]),
				new global::Bindings.ContestOption(104, StringTable.GetCachedString377(), array[3], array4[3], num3, false, array2[3])
			});
			// Twelve back-to-back bands, each starting where the previous one ends; band 3 covers
			// 800 to 1800. The last band has both ends equal.
			global::Errors.LevelBand[] array5 = new global::Errors.LevelBand[]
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
			// Empty band list for the templates that use none.
			global::Errors.LevelBand[] autodrop = new global::Errors.LevelBand[0];
			ExplorerCatalog.SetTemplates(new MissionTemplate[]
			{
				new MissionTemplate(1, StringTable.GetCachedString378(), 100, 1, 0, 0, 0, 5, 0, 0, array5, EventKind.Created, true),
				new MissionTemplate(2, StringTable.GetCachedString379(), 100, 1, 0, 0, 10, 0, 0, 0, array5, EventKind.Created, true),
				new MissionTemplate(3, StringTable.GetCachedString380(), 100, 1, 0, 0, 0, 5, 0, 0, array5, EventKind.Created, true),
				new MissionTemplate(4, StringTable.GetCachedString381(), 100, 1, 0, 20, 0, 0, 0, 0, array5, EventKind.Created, true),
				new MissionTemplate(5, StringTable.GetCachedString382(), 100, 1, 0, 0, 0, 0, 2, 0, array5, EventKind.Created, true),
				new MissionTemplate(6, StringTable.GetCachedString383(), 100, 1, 0, 0, 0, 0, 2, 0, array5, EventKind.Created, true),
				new MissionTemplate(11, StringTable.GetCachedString384(), 33, 7, 0, 0, 0, 0, 0, 10, autodrop, EventKind.Deleted, false),
				new MissionTemplate(12, StringTable.GetCachedString385(), 33, 7, 0, 0, 0, 0, 0, 10, autodrop, EventKind.Moved, false),
				new MissionTemplate(13, StringTable.GetCachedString386(), 33, 7, 0, 0, 0, 0, 0, 10, autodrop, EventKind.Renamed, false),
				new MissionTemplate(14, StringTable.GetCachedString387(), 33, 7, 0, 0, 0, 0, 0, 10, autodrop, EventKind.Updated, false),
				new MissionTemplate(15, StringTable.GetCachedString388(), 33, 7, 0, 0, 0, 0, 0, 10, autodrop, EventKind.Renamed, false),
				new MissionTemplate(101, StringTable.GetCachedString374(), array3[0], 1, 0, 0, 0, 0, 0, 0, autodrop, array[0], false),
				new MissionTemplate(102, StringTable.GetCachedString375(), array3[1], 1, 0, 0, 0, 0, 0, 0, autodrop, array[1], false),
				new MissionTemplate(103, StringTable.GetCachedString376(), array3[2], 1, 0, 0, 0, 0, 0, 0, autodrop, array[2], false),
				new MissionTemplate(104, StringTable.GetCachedString377(), array3[3], 1, 0, 0, 0, 0, 0, 0, autodrop, array[3], false)
			});
		}
	}
}
