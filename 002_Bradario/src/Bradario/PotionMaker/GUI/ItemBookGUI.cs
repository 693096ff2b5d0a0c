/*
 * Item book entry that shows an item in its slot along with text about it. Equipment gets its
 * description plus a stats report. Companions get only a stats report, and other items get
 * neither. The stats come from the city's recorded statistics and are formatted by two FormatStats
 * overloads using ReportBuilder.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    using Achievements;
    using App.Engine.Model;
    using Bindings;
    using Errors;
    using Model;
    using StringTables;

	public sealed class ItemBookGUI : CongratulationBase
	{
		public ItemSlotGUI itemSlot;

		public Text descriptionText;

		public Text statsText;

		/// <summary>
		/// Equipment shows its description and stats, companions show stats only, and other items
		/// clear the stats. Passing showCongratulation plays the congratulation.
		/// </summary>
		public void ShowItem(IPotionItem item, bool showCongratulation)
		{
			this.itemSlot.ShowItem(item);
			CityModel city = SessionManager.Instance().State();
			if (item is Equipment)
			{
				this.descriptionText.text = item.GetDescription();
				Equipment equipment = (Equipment)item;
				// FindEquipmentStats may return null. FormatStats then uses a fresh
				// EquipmentStats, so every row still appears.
				this.statsText.text = ItemBookGUI.FormatStats(equipment, city.Stats.FindEquipmentStats(equipment));
			}
			else if (item is Companion)
			{
				this.descriptionText.text = string.Empty;
				Companion companion = (Companion)item;
				this.statsText.text = ItemBookGUI.FormatStats(companion, city.Stats.FindCompanionStats(companion));
			}
			else
			{
				// Items that are neither equipment nor companions show no description and no stats.
				this.descriptionText.text = string.Empty;
				this.statsText.text = string.Empty;
			}
			if (showCongratulation)
			{
				this.ShowCongratulation();
			}
		}

		private static string FormatStats(Equipment item, EquipmentStats stats)
		{
			// A missing record is shown as a new default EquipmentStats rather than leaving rows
			// out.
			stats = (stats ?? new EquipmentStats());
			ReportBuilder report = new ReportBuilder();
			// The first row puts the highest level reached together with the item's max level in
			// one formatted string.
			report.Add(StringTable.GetString1259(), string.Format(StringTable.GetString44(), stats.HighestLevel, item.GetMaxLevel()));
			report.Add(StringTable.GetString1115(), stats.Crafted);
			report.Add(StringTable.GetString1116(), stats.Sold);
			report.Add(StringTable.GetString1117(), stats.Maxed);
			report.Add(StringTable.GetString1118(), stats.EnhanceSuccesses);
			report.Add(StringTable.GetString1119(), stats.EnhanceFailures);
			// A blank line separates the counters from the item's summary.
			report.AppendLine();
			report.Add(item.GetSummary());
			return report.ToString();
		}

		private static string FormatStats(Companion item, CompanionStats stats)
		{
			// A missing record is replaced by a default CompanionStats, just as for equipment.
			stats = (stats ?? new CompanionStats());
			ReportBuilder report = new ReportBuilder();
			report.Add(StringTable.GetString1260(), stats.AmountAdded);
			report.Add(StringTable.GetString1113(), stats.Accepted);
			report.Add(StringTable.GetString1114(), stats.Rejected);
			// The tier enum is shown as its numeric value.
			report.Add(StringTable.GetString1261(), (int)item.Tier);
			report.AddWithCulture(StringTable.GetString1262(), item.GetPotion().GetName());
			return report.ToString();
		}
	}
}
