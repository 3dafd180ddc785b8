/*
 * Extension helpers for Unity components. The coroutine starters wrap the given enumerator in a
 * typed bridge object, start the bridge's InternalRoutine on the MonoBehaviour, and store the
 * resulting Unity handle in the bridge before returning it. The button helpers fetch or add a
 * ClickTracker on the button's GameObject and forward the settings to it. AttachTo moves an NGUI
 * delegate to the front of a list.
 */
using GarsaVik.DataCollection.ClickTracking;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class MonoBehaviorExt
{
    public static Coroutine<T> StartCoroutine<T>(this MonoBehaviour obj, IEnumerator coroutine)
    {
        var coroutineBridge = new Coroutine<T>();
        // Unity starts the bridge's InternalRoutine, not the passed enumerator itself, so the
        // enumerator reaches Unity only through the bridge.
        coroutineBridge.mCoroutine = obj.StartCoroutine(coroutineBridge.InternalRoutine(coroutine));
        
        return coroutineBridge;
    }

    public static Coroutine_Stop<T> StartCoroutine_Stop<T>(this MonoBehaviour obj, IEnumerator coroutine)
    {
        var coroutineBridge = new Coroutine_Stop<T>();
        coroutineBridge.mCoroutine = obj.StartCoroutine(coroutineBridge.InternalRoutine(coroutine));
        return coroutineBridge;
    }

    public static Coroutine_State<DATATYPE, STATUS> StartCoroutine_State<DATATYPE, STATUS>(this MonoBehaviour obj, IEnumerator coroutine) where DATATYPE : class
    {
        var coroutineBridge = new Coroutine_State<DATATYPE, STATUS>();

        coroutineBridge.mCoroutine = obj.StartCoroutine(coroutineBridge.InternalRoutine(coroutine));

        return coroutineBridge;
    }

    public static Coroutine_State<STATUS> StartCoroutine_State<STATUS>(this MonoBehaviour obj, IEnumerator coroutine)
    {
        var coroutineBridge = new Coroutine_State<STATUS>();

        coroutineBridge.mCoroutine = obj.StartCoroutine(coroutineBridge.InternalRoutine(coroutine));

        return coroutineBridge;
    }

    public static void AttachClickTracker(this UIButton button, int buttonId, ViewID view = null, string buttonName = "none")
    {
        // An existing tracker is reused, so repeated calls do not stack components on the button;
        // one is added only on first use.
        ClickTracker tracker = button.GetComponent<ClickTracker>();

        if (tracker == null) 
        {
            tracker = button.gameObject.AddComponent<ClickTracker>();
        }

        tracker.SetButtonId(buttonId, buttonName, button, view);
    }

    public static void SetButtonInfo(this UIButton button, string value)
    {
        ClickTracker tracker = button.GetComponent<ClickTracker>();

        if (tracker == null)
        {
            tracker = button.gameObject.AddComponent<ClickTracker>();
        }

        tracker.SetButtonInfo(value);
    }

    public static void SetButtonInfo(this UIButton button, string key, string value)
    {
        ClickTracker tracker = button.GetComponent<ClickTracker>();

        if (tracker == null)
        {
            tracker = button.gameObject.AddComponent<ClickTracker>();
        }

        tracker.SetButtonInfo(key, value);
    }

    /// <summary>
    /// Note: Used for NGUI.
    /// Attach a delegate to a "list". Ensures that this delegate is executed first
    /// </summary>
    /// <param name="delegateItem"></param>
    /// <param name="list"></param>
    public static void AttachTo(this EventDelegate delegateItem, List<EventDelegate> list)
    {
        if (list != null)
        {
            // Removing equal entries first keeps the delegate from appearing twice, and inserting
            // at index zero puts it ahead of every other entry. For example, adding A to [B, A, C]
            // gives [A, B, C].
            if (list != null && list.Count > 0)
                list.RemoveAll(x => x.Equals(delegateItem));
            
            list.Insert(0, delegateItem);
        }
        else
        {
            // A null list is only logged; nothing is created or thrown.
            PickitUtils.Log("[ERROR] | Attempting to add a callback to a list that's null");
        }
    }
}
