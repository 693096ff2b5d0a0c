/*
 * Lets the player type a coupon code and redeem it over the network. Ending an edit rewrites the
 * input into a grouped form. Confirming shows a loading dialog and sends the current text. The
 * reply handler closes that dialog and, for a WrapperMessage, grants and shows the wrapped reward.
 * Start blocks redemption for a state whose Id is 0.
 */
using Bindings;
using Callbacks;
using Collections;
using Jallelix;
using PayloadMessages;
using StringTables;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    public sealed class CouponGUI : DialogBase
    {
        public InputField couponCodeInput;
        public Button confirmButton;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            this.couponCodeInput.onEndEdit.AddListener(this.OnChanged);
            this.confirmButton.onClick.AddListener(this.OnConfirmed);
        }

        [Lifecycle]
        private void Start()
        {
            // For a state whose Id is 0, the message box closes this dialog and opens the
            // archive (save) dialog. The confirm button is greyed and disabled, so no code can be sent.
            if (SessionManager.Instance().State().Id == 0)
            {
                Dialogs.ShowMessageBox(Localizer.Get(StringTable.GetString346()), Localizer.Get(StringTable.StringAt1042()), Localizer.Get(StringTable.GetCachedString530()),
                    () => { this.Close(); Dialogs.ShowArchiveDialog(); }
                );
                this.confirmButton.GetComponent<Graphic>().color = Color.gray;
                this.confirmButton.enabled = false;
            }
        }

        private void Normalize()
        {
            this.couponCodeInput.text = Normalize(this.couponCodeInput.text);
        }

        private void OnExecute()
        {
            Dialogs.ShowLoadingDialog();

            // The code is read once here, so the logged value is what was sent, even if the input
            // changes before the reply.
            var code = this.couponCodeInput.text;
            var service = NetworkService.Instance();
            // Runs when the reply arrives. The loading dialog is closed first, so it goes away
            // whatever the reply type.
            Action<IMessage> action = message =>
            {
                Dialogs.CloseLoadingDialogs();

                var switcher = MessageSwitch.Switch(message);
                // Only a WrapperMessage applies the snapshot, logs the code, shows the gifts,
                // saves and clears the input. Any other reply goes to the service's default
                // handler.
                switcher.Case<WrapperMessage>(delegate (WrapperMessage packet) {
                    var city = SessionManager.Instance().State();
                    city.GrantReward(packet.Wrapped);
                    var log = city.Log;
                    var values = new Dictionary<string, JsonValue>();
                    values.Add(StringTable.GetString1246(), (JsonValue)code);
                    log.AppendWithValue(ErrorDomain.CouponUsed, new JsonValue(values));
                    Dialogs.ShowGiftBox(packet.Wrapped);
                    GameSystem.GetInstance().SaveNow();
                    this.couponCodeInput.text = string.Empty;
                })
                .Default(service.HandleMessage);
            };
            service.Send(new TextMessage(service.CreateClientHeader(), code), action);
        }

        private void OnChanged(string text)
        {
            // Runs when editing ends, so the field shows the grouped form before confirming sends
            // it.
            this.Normalize();
        }

        private void OnConfirmed()
        {
            this.OnExecute();
        }

        private static string Normalize(string code)
        {
            // An input that is empty after the removal and trimming returns empty, leaving the
            // field blank.
            code = code.Replace(StringTable.GetString236(), string.Empty).Trim();

            if (!string.IsNullOrEmpty(code))
            {
                code = code.Replace(StringTable.GetString236(), string.Empty);
                // Pads on the left to 12 characters and splits the result into four groups of 3.
                // For example, ABCDEFGH pads to ____ABCDEFGH and gives ___, _AB, CDE and FGH.
                // Longer codes keep only their first 12 characters.
                var padded = code.PadLeft(12, '_');
                return string.Format(StringTable.StringAt1043(), padded.Substring(0, 3), padded.Substring(3, 3), padded.Substring(6, 3), padded.Substring(9, 3));
            }

            return string.Empty;
        }
    }
}
