/*
 * Configures the game's network client. Awake registers message readers, claims the static
 * instance if none is set, sets the server address and installs one callback group for error
 * replies and member registration replies. A registration reply stores the issued member id in the
 * session state and saves at once, and CreateClientHeader later reads that id into every header it
 * builds. HandleMessage handles error and failure replies with the same message box, separately
 * from the callback group.
 */
using Jallelix;
using Jallelix.Messages;
using UnityEngine;
using StringTables;
namespace Bradario.PotionMaker
{
    public sealed class NetworkService : UnityClient
    {
        /// <summary>
        /// Public key built once from a string-table entry when the class is first used.
        /// </summary>
        public static readonly Jallelix.Security.PublicKey publicKey = new Jallelix.Security.PublicKey(StringTable.GetString1156());
        
        private static NetworkService instance;
        /// <summary>
        /// Returns null before the first Awake and after that component is destroyed.
        /// </summary>
        public static NetworkService Instance() { return instance; }
        
        private static SupportedPlatform Platform()
        {
            return SupportedPlatform.Android;
        }
        public Callbacks.MessageHeader CreateClientHeader()
        {
            // Reads the session Id on every call and casts it to uint, so headers built after a
            // RegisterMemberResponse carry the assigned member id.
            return new Callbacks.MessageHeader((uint)Bindings.SessionManager.Instance().State().Id, 1, Platform(), Callbacks.Settings.GetLanguage());
        }

        [Collections.Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            
            Callbacks.MessageReaders.RegisterReaders();
            // A second NetworkService does not replace the first; only the first one to wake
            // becomes Instance.
            if(instance == null) { instance = this; }
            SetAddress(StringTable.GetString1157());
            GetCallbackGroups().Add(new Jallelix.MessageCallbackGroup.Builder().Catch<Callbacks.ErrorMessage>((response) => {
                Bradario.PotionMaker.GUI.Dialogs.ShowMessageBox(
                    Callbacks.Localizer.Get(StringTable.GetString346()),
                    Callbacks.Localizer.Get(response.Message),
                    null,
                    null
                );
            }).Catch<Callbacks.RegisterMemberResponse>((response) => {
                App.Engine.Model.CityModel model = Bindings.SessionManager.Instance().State();
                // Only a state whose Id is still 0 takes the id, so a repeated response never
                // overwrites an assigned one.
                if(model.Id == 0)
                {
                    model.Id = response.MemberId;
                    GameSystem.GetInstance().SaveNow();
                }
            }).Build());
        }
        [Collections.Lifecycle]
        protected override void OnDestroy()
        {
            // Clears the static only if this is the registered instance, so destroying a duplicate
            // leaves it in place.
            if(ReferenceEquals(instance, this)) { instance = null; }
            base.OnDestroy();
        }

        public void HandleMessage(Jallelix.IMessage response)
        {
            Callbacks.ErrorMessage errorMessage = response as Callbacks.ErrorMessage;
            if(errorMessage != null)
            {
                Bradario.PotionMaker.GUI.Dialogs.ShowMessageBox(
                    Callbacks.Localizer.Get(StringTable.GetString346()),
                    Callbacks.Localizer.Get(errorMessage.Message),
                    null,
                    null
                );
                return;
            }
            // A FailureMessage shows a fixed string-table text rather than anything from the
            // response; any other message type does nothing.
            FailureMessage failureMessage = response as FailureMessage;
            if(failureMessage != null)
            {
                Bradario.PotionMaker.GUI.Dialogs.ShowMessageBox(
                    Callbacks.Localizer.Get(StringTable.GetString346()),
                    Callbacks.Localizer.Get(StringTable.GetString1158()),
                    null,
                    null
                );
                return;
            }
        }
    }
}
