/*
 * Base for script components bound to a host that implements ILRuntimeComponentInterface. Init
 * stores that host as Owner, and each coroutine helper forwards to the host as a MonoBehaviour.
 */
using ILRuntimeMain;
using System.Collections;
using UnityEngine;


namespace HotfixProject.Component
{
    [ILRuntimeNotDisplay]
    public class ComponentBase
    {
        public ILRuntimeComponentInterface Owner { get; private set; }
        public virtual void Init(ILRuntimeComponentInterface owner)
        {
            Owner = owner;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The cast goes through object so any host type compiles. The host must really be a
            // MonoBehaviour, and Init must run first, because a null Owner throws here.
            return ((MonoBehaviour)(object)Owner).StartCoroutine(routine);
        }
        public void StopAllCoroutines()
        {
            ((MonoBehaviour)(object)Owner).StopAllCoroutines();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            ((MonoBehaviour)(object)Owner).StopCoroutine(routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            ((MonoBehaviour)(object)Owner).StopCoroutine(routine);
        }
    }
}
