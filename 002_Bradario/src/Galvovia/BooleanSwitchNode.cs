/*
 * Shows one of two GameObjects according to a boolean and hides the other, raising stateChanged
 * only when the value actually changes. The state is read from whether trueObject is itself
 * active, and Awake applies initialState. Enumeration yields falseObject and then trueObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Collections;
using UnityEngine;

namespace Galvovia
{
    public class BooleanSwitchNode : MonoBehaviour, IEnumerable, IEnumerable<GameObject>
    {
        public GameObject falseObject;
        public GameObject trueObject;
        public bool initialState;

        private EventHandler stateChanged;

        /// <summary>
        /// Synchronized locks each call, so concurrent add and remove calls cannot lose a handler
        /// while the delegate is being combined.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddStateChanged(EventHandler handler)
        {
            stateChanged = (EventHandler)Delegate.Combine(stateChanged, handler);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveStateChanged(EventHandler handler)
        {
            stateChanged = (EventHandler)Delegate.Remove(stateChanged, handler);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            yield return falseObject;
            yield return trueObject;
        }

        public bool IsOn
        {
            get
            {
                return trueObject.activeSelf;
            }
            set
            {
                // Setting the current value does nothing; so if trueObject is already active when
                // Awake sets true, falseObject is left in whatever state it had.
                if (IsOn != value)
                {
                    falseObject.SetActive(!value);
                    trueObject.SetActive(value);

                    if (stateChanged != null)
                        stateChanged(this, EventArgs.Empty);
                }
            }
        }

        [Lifecycle]
        private void Awake()
        {
            IsOn = initialState;
        }

        public IEnumerator<GameObject> GetEnumerator()
        {
            yield return falseObject;
            yield return trueObject;
        }
    }
}
