/*
 * Manages one local Android notification, under the fixed id 100, that points at the next crop to
 * finish. Awake and resuming the app cancel it, and pausing the app schedules it again from the
 * current session state, so it is set when the app goes to the background and removed when the
 * player returns. Scheduling is gated by Settings.IsGameNotificationEnabled.
 */
using System;
using App.Engine.Model;
using Collections;
using StringTables;
using UnityEngine;
using Callbacks;

namespace Bradario.PotionMaker
{
    public sealed class NotificationSystem : UnityEngine.MonoBehaviour
    {
        private static readonly int notificationId = 100;
        
        private static NotificationSystem instance;
        public static NotificationSystem Instance() { return instance; }
        private static void SetInstance(NotificationSystem value) { instance = value; }

        [Lifecycle]
        private void Awake()
        {
            SetInstance(this);
            // Initializes the notifier and cancels any notification pending under the id before
            // the game is used.
            Reset();
        }
        [Lifecycle]
        private void OnDestroy()
        {
            // Clears the static unconditionally, just as Awake sets it unconditionally, so the
            // last component to wake or be destroyed decides Instance.
            SetInstance(null);
        }
        [Lifecycle]
        private void OnApplicationPause(bool pauseStatus) 
        {
            if(pauseStatus)
            {
                ScheduleNext();
            }
            else
            {
                Reset();
            }
        }
        public void Reset()
        {
            AndroidNotifier.Initialize();
            AndroidNotifier.CancelNotification(notificationId);
        }
        /// <summary>
        /// Runs only while IsGameNotificationEnabled is on. Among crops not yet ready it picks the one with
        /// the smallest plant time, which is the completion time, so the first to become ready. If
        /// no crop is pending, nothing is scheduled.
        /// </summary>
        public void ScheduleNext()
        {
            if(Callbacks.Settings.IsGameNotificationEnabled())
            {
                var city = Bindings.SessionManager.Instance().State();
                Crop nextCrop = null;
                foreach(Crop crop in city.Explorations)
                {
                    if(!crop.IsReady())
                    {
                        // The strict comparison keeps the earlier crop on a tie; for example,
                        // ready times 50, 30, 30 select the first crop with 30.
                        if(nextCrop == null || nextCrop.GetReadyTime() > crop.GetReadyTime())
                        {
                            nextCrop = crop;
                        }
                    }
                }
                if(nextCrop != null)
                {
                    // The fire time is computed from SecondsToReady relative to local
                    // DateTime.Now, not from GetReadyTime.
                    AndroidNotifier.ScheduleNotificationDetailed(notificationId, Callbacks.Localizer.Get(StringTable.GetCachedString700()), Callbacks.Localizer.Get(StringTable.GetCachedString701()), StringTable.GetCachedString702(), StringTable.GetCachedString703(), DateTime.Now.AddSeconds(nextCrop.SecondsToReady()));
                }
            }
        }
    }
}
