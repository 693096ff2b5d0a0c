/*
 * Shows a session statistics dialog whose text is rebuilt once per second while the dialog is
 * enabled. OnEnable starts the Tick coroutine through a CoroutineRunner created in Awake, and
 * OnDisable stops it, so no refresh runs while the dialog is hidden. Each refresh reads the
 * session's stats and formats them with ReportBuilder. Two rate lines are added only when a parent
 * Canvas exists.
 */
using System.Collections;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    public sealed class StatsGUI : DialogBase
    {
        public Text contentsText;
        private CoroutineRunner attachedUpdate;
        private Canvas canvas;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            this.attachedUpdate = new CoroutineRunner(this);
        }

        [Lifecycle]
        protected override void OnEnable()
        {
            base.OnEnable();
            this.attachedUpdate.Start(this.Tick());
        }

        [Lifecycle]
        protected override void OnDisable()
        {
            base.OnDisable();
            this.attachedUpdate.Stop();
        }

        private IEnumerator Tick()
        {
            // This first yield delays the first refresh by one frame after enabling.
            yield return null;
            while (true)
            {
                this.UpdateContentsText();
                yield return new WaitForSeconds(1f);
            }
        }

        private void UpdateContentsText()
        {
            this.contentsText.text = this.StatsToString(SessionManager.Instance().State().Stats);
        }

        private string StatsToString(SaveData stats)
        {
            var builder = new ReportBuilder();
            builder.Add(StringTable.GetString1109(), FormatTimespan(stats.ElapsedMs));
            builder.Add(StringTable.GetString1110(), stats.StartedAt);
            builder.Add(StringTable.GetString1111(), stats.EndedAt);
            builder.Add(StringTable.GetString1112(), stats.TotalCountAB());
            builder.Add(StringTable.GetString1113(), stats.TotalAccepted());
            builder.Add(StringTable.GetString1114(), stats.TotalRejected());
            builder.Add(StringTable.GetString1115(), stats.TotalCrafted());
            builder.Add(StringTable.GetString1116(), stats.TotalSold());
            builder.Add(StringTable.GetString1117(), stats.TotalMaxed());
            builder.Add(StringTable.GetString1118(), stats.TotalEnhanceSuccesses());
            builder.Add(StringTable.GetString1119(), stats.TotalEnhanceFailures());
            builder.Add(StringTable.GetString1120(), stats.QuestsCompleted);
            builder.Add(StringTable.GetString1121(), stats.QuestsFailed);
            builder.AppendLine();
            // The Canvas is looked up once and cached. If none is found, the lookup repeats on
            // each refresh and the two last lines are left out.
            if (this.canvas == null) { this.canvas = GetComponentInParent<Canvas>(); }
            if (this.canvas != null)
            {
                // The pixel argument scales 40 by the canvas scale factor and is truncated to int,
                // for example 40 × 1.5 = 60.
                var pixels = 40f * this.canvas.scaleFactor;
                builder.Add(StringTable.GetString1122(), stats.ComputeRate(), (int)pixels);
                builder.Add(StringTable.GetString1123(), stats.ComputeYield(), (int)pixels);
            }
            return builder.ToString();
        }

        private static string FormatTimespan(long timePlayed)
        {
            // Milliseconds become whole seconds by integer division, for example 125999 gives 125,
            // then are narrowed to int before formatting.
            return CoinFormatter.ToTimeSpanString((int)(timePlayed / 1000L));
        }
    }
}
