/*
 * Holds three small classes: LocalizedStrings looks up and formats messages from a JSON object
 * keyed by enum name, and ProductRecord and FormField are value pairs set once in their
 * constructors through private setters.
 */
using System;
using System.Collections.Generic;
using Collections;
using StringTables;

namespace App.Billing {
    public class LocalizedStrings {
        private JsonValue strings;

        public LocalizedStrings(string json) {
            strings = JsonValue.Parse(json);
        }

        public string Localize(ChoiceKind error) {
            // The enum value's name is the lookup key. The found text and a second formatting of
            // the value are combined by an outer format string.
            return String.Format(StringTable.GetString58(), strings[error.ToString()].ToText(), String.Format(StringTable.GetString57(), error));
        }
    }


    public class ProductRecord {
        private StoreProduct product;
        private string productId;

        /// <summary>
        /// Internal, so only this assembly can create records.
        /// </summary>
        internal ProductRecord(StoreProduct product, string productId) {
            this.SetProduct(product);
            this.SetProductId(productId);
        }

        public StoreProduct GetProduct() {
            return product;
        }

        private void SetProduct(StoreProduct value) {
            product = value;
        }

        public string GetProductId() {
            return productId;
        }

        private void SetProductId(string value) {
            productId = value;
        }
    }

    public class FormField {
        private string name;
        private string value;

        public FormField(string name, string value) {
            this.SetName(name);
            this.SetValue(value);
        }

        public string GetName() {
            return name;
        }

        private void SetName(string value) {
            name = value;
        }

        public string GetValue() {
            return value;
        }

        private void SetValue(string value) {
            this.value = value;
        }
    }
}
