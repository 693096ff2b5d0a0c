using System.Collections.Generic;
using Bindings;
using UnityEngine;

namespace Bradario.PotionMaker.GUI {
    public sealed partial class Dialogs {
        /// <summary>
        /// The open dialogs of one type, hidden ones included.
        /// </summary>
        private IEnumerable<T> EnumerateChildren<T>() where T : DialogBase {
            foreach (Transform child in hostTransform) {
                T component = child.GetComponent<T>();
                if (component != null) yield return component;
            }
        }
    }
}
