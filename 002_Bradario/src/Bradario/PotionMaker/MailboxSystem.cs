/*
 * Keeps the player's mailbox: it fetches mail from the server, hides letters the player has
 * removed, and claims rewards. Start triggers Refresh, whose coroutine sends a MailboxRequest. The
 * reply handler filters the items against removed ids kept in PlayerPrefs and raises Loaded.
 * RemoveItem and ClaimItem then update the same newMailLettersBuffer list. RemoveItem persists the
 * removed id, and ClaimItem swaps in the claimed copy of a letter after a successful server reply.
 * Both lists exist only once the first load has completed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Callbacks;
using Collections;
using Jallelix;
using PayloadMessages;
using StringTables;
using UnityEngine;

namespace Bradario.PotionMaker
{
    public sealed class MailboxSystem : ServiceLocator<MailboxSystem>
    {
        /// <summary>
        /// PlayerPrefs key under which the ids of removed letters are stored as a JSON array.
        /// </summary>
        private static readonly string consumedMailIdsKey = TextCodec.Decode(StringTable.GetCachedString692());

        public static event EventHandler Loaded;
        public static event EventHandler ItemClaimed;
        public static event EventHandler ItemRemoved;

        /// <summary>
        /// Ids of removed letters that still appear in the latest server reply; the list is rebuilt
        /// on every load.
        /// </summary>
        private List<int> consumedMailIds;

        /// <summary>
        /// Null until the first MailboxResponse arrives; MailItems exposes this list directly.
        /// </summary>
        private List<MailItem> newMailLettersBuffer;

        private CoroutineRunner getMailLettersNetworkTask;
        private CoroutineRunner claimMailLetterNetworkTask;
        private bool isLoading;

        public IList<MailItem> MailItems
        {
            get { return newMailLettersBuffer; }
        }

        public bool HasClaimable
        {
            get
            {
                // False before the first load; Notice letters never count as claimable.
                return newMailLettersBuffer != null &&
                    newMailLettersBuffer.Any(item => item.Kind != MailKind.Notice && !item.IsClaimed);
            }
        }

        public bool IsLoading
        {
            get { return isLoading; }
        }

        public void Refresh()
        {
            getMailLettersNetworkTask.Start(GetMailLettersTask());
        }

        public void ClaimItem(CityModel player, MailItem mailLetter, Action<MailItem> onSuccess)
        {
            claimMailLetterNetworkTask.Start(ClaimMailTask(player, mailLetter, onSuccess));
        }

        public void RemoveItem(MailItem mailLetter)
        {
            // Linear search by Id. If no letter matches, nothing is changed, saved or raised. This
            // needs a completed load, because the buffer is created only when mail arrives.
            for (int i = 0; i < newMailLettersBuffer.Count; i++)
            {
                if (newMailLettersBuffer[i].Id != mailLetter.Id)
                    continue;

                // The id is recorded and saved so the letter stays hidden after the next Refresh.
                consumedMailIds.Add(mailLetter.Id);
                newMailLettersBuffer.RemoveAt(i);
                SaveConsumedMailIds();

                if (ItemRemoved != null)
                {
                    ItemRemoved(this, EventArgs.Empty);
                }

                break;
            }
        }

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();

            getMailLettersNetworkTask = new CoroutineRunner(this);
            claimMailLetterNetworkTask = new CoroutineRunner(this);
        }

        [Lifecycle]
        void Start()
        {
            Refresh();
        }

        [Lifecycle]
        protected override void OnDestroy()
        {
            base.OnDestroy();

            getMailLettersNetworkTask.Stop();
        }

        IEnumerator GetMailLettersTask()
        {
            // Waits one frame before marking the load as started and sending the request.
            yield return null;

            isLoading = true;

            var network = NetworkService.Instance();
            network.Send(new MailboxRequest(network.CreateClientHeader()), OnGetMailLettersComplete);
        }

        IEnumerator ClaimMailTask(CityModel player, MailItem mailLetter, Action<MailItem> onSuccess)
        {
            var reward = mailLetter.Reward;
            // With no reward there is nothing to claim, so no dialog, request, callback or event
            // follows.
            if (reward == null)
                yield break;

            GUI.Dialogs.ShowLoadingDialog();

            var network = NetworkService.Instance();

            // The request takes an array of ids; here it carries just this letter's id.
            network.Send(new ClaimItemRequest(network.CreateClientHeader(), new uint[] { (uint)mailLetter.Id }), message =>
            {
                GUI.Dialogs.CloseLoadingDialogs();

                MessageSwitch.Switch(message)
                    .Case<ClaimItemResponse>(reply =>
                    {
                        // A Result of 1 or more counts as success, and only then is the reward
                        // granted and the letter marked claimed.
                        if (reply.Result >= 1)
                        {
                            player.GrantReward(reward);
                            player.Log.AppendWithValue(ErrorDomain.StorageFull, new JsonValue(mailLetter.Id));
                            GUI.Dialogs.ShowGiftBox(reward);

                            // The copy returned by MarkClaimed replaces the buffer entry, so
                            // MailItems and HasClaimable see the claimed state.
                            mailLetter = mailLetter.MarkClaimed();
                            for (int i = 0; i < newMailLettersBuffer.Count; i++)
                            {
                                if (newMailLettersBuffer[i].Id == mailLetter.Id)
                                {
                                    newMailLettersBuffer[i] = mailLetter;
                                    break;
                                }
                            }
                        }
                    })
                    .Default(network.HandleMessage);

                // This save and the two notifications below run after every reply, whether or not
                // the claim succeeded. onSuccess gets the claimed copy only when the claim
                // succeeded.
                GameSystem.GetInstance().SaveGame();

                if (onSuccess != null)
                {
                    onSuccess(mailLetter);
                }

                if (ItemClaimed != null)
                {
                    ItemClaimed(this, EventArgs.Empty);
                }
            });
        }

        void OnGetMailLettersComplete(Jallelix.IMessage message)
        {
            // Cleared before the reply type is checked, so any reply ends the loading state. A
            // reply that is not a MailboxResponse leaves both lists untouched.
            isLoading = false;

            MessageSwitch.Switch(message)
                .Case<MailboxResponse>(reply =>
                {
                    // Get consumed mail ids from PlayerPrefs.
                    List<int> consumedMailIds;
                    // A missing or empty stored value means no letters have been removed yet.
                    string mailIdsString = PlayerPrefs.GetString(consumedMailIdsKey, string.Empty);
                    if (false == string.IsNullOrEmpty(mailIdsString))
                    {
                        consumedMailIds = JsonValue
                            .Parse(mailIdsString)
                            .Elements()
                            .Select(v => (int)v)
                            .ToList();
                    }
                    else
                    {
                        consumedMailIds = new List<int>(0);
                    }

                    // Populate the actual mail letter list.
                    newMailLettersBuffer = new List<MailItem>(16);
                    // The field is rebuilt only from stored ids that match a letter in this reply,
                    // so ids of letters the server no longer sends are dropped at the next save.
                    this.consumedMailIds = new List<int>(16);

                    foreach (var mailLetter in reply.Items)
                    {
                        if (false == consumedMailIds.Contains(mailLetter.Id))
                        {
                            newMailLettersBuffer.Add(mailLetter);
                        }
                        else
                        {
                            // Track consumed ids that we are interested in (i.e. those that matched).
                            this.consumedMailIds.Add(mailLetter.Id);
                        }
                    }

                    // Write back any consumed ids that we are interested in.
                    SaveConsumedMailIds();

                    var ev = Loaded;
                    if (ev != null)
                    {
                        ev(this, EventArgs.Empty);
                    }
                });
        }

        void SaveConsumedMailIds()
        {
            // Writes the ids as a JSON array such as [12,40], the format OnGetMailLettersComplete
            // parses back. PlayerPrefs.Save then flushes it to disk.
            PlayerPrefs.SetString(consumedMailIdsKey, new JsonValue(consumedMailIds.Select(v => new JsonValue(v))).ToString ());
            PlayerPrefs.Save();
        }
    }
}
