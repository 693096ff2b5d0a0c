// Stand-in for the sign-in platform the game activates as Social.Active: its local user signs in
// as one local player and hands out an id token; achievements reported to it are recorded. There
// is no server behind it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Native
{
    public sealed class CloudPlatformConfig
    {
        public sealed class Builder
        {
            public Builder Configure()
            {
                return this;
            }

            public CloudPlatformConfig Build()
            {
                return new CloudPlatformConfig();
            }
        }
    }

    public sealed class PlatformUser : ILocalUser
    {
        /// <summary>Stand-in only: how many times a sign-in was asked for.</summary>
        public int SignIns { get; private set; }

        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            this.SignIns++;
            this.authenticated = true;
            callback(true);
        }

        /// <summary>A token naming the local player; empty before sign-in.</summary>
        public string GetIdToken()
        {
            return this.authenticated ? Convert.ToBase64String(Guid.NewGuid().ToByteArray()) : string.Empty;
        }

        /// <summary>Signs the local player out.</summary>
        public void SignOut()
        {
            this.authenticated = false;
        }
    }

    public sealed class CloudPlatform : ISocialPlatform
    {
        private static CloudPlatform instance;
        private readonly PlatformUser user = new PlatformUser();

        /// <summary>Stand-in only: achievement id to the progress last reported for it.</summary>
        public readonly Dictionary<string, double> Achievements = new Dictionary<string, double>();

        public static CloudPlatform Instance
        {
            get { return instance; }
        }

        public ILocalUser localUser
        {
            get { return this.user; }
        }

        public static void Initialize(CloudPlatformConfig config)
        {
            instance = new CloudPlatform();
        }

        public static void SetLogging(bool enabled)
        {
        }

        /// <summary>Makes the platform the one Social hands its calls to.</summary>
        public static void Activate()
        {
            Social.Active = instance;
        }

        /// <summary>Forgets the signed-in player, so the next sign-in starts anew.</summary>
        public void ClearCredentials()
        {
            this.user.SignOut();
        }

        public void DidFinishLoading()
        {
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            this.Achievements[achievementID] = progress;
            callback(true);
        }

        /// <summary>Prints the achievements reported, with their progress, as the platform's screen shows them.</summary>
        public void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> achievement in this.Achievements)
            {
                Console.Out.WriteLine("[achievement] " + achievement.Key + " " + achievement.Value + "%");
            }
        }
    }
}
