/*
 * EventDispatcher keeps one flat list of listeners. Dispatching picks those registered for the
 * event type and sends each named handler to its target's GameObject, with the data wrapped in an
 * AppEvent. PlatformAPI only logs reported events.
 */
using System.Collections.Generic;
using Reg.Protocol;
using UnityEngine;

namespace Reg;

public static class EventDispatcher {
    private static readonly List<(AppEventType, string, object, bool)> listeners = new();

    public static void AddEventListener(AppEventType type, string handlerName, object target, bool useCapture) { listeners.Add((type, handlerName, target, useCapture)); }
    /// <summary>
    /// Matches on all four values together and removes only the first equal entry. An entry that is
    /// not found changes nothing.
    /// </summary>
    public static void RemoveEventListener(AppEventType type, string handlerName, object target, bool useCapture) { listeners.Remove((type, handlerName, target, useCapture)); }

    public static void DispatchEvent<T>(AppEventType type, T data) {
        // FindAll copies the matches first, so a handler can add or remove listeners without
        // breaking this loop. Every target must be a Component, or the cast throws.
        foreach (var (_, handlerName, target, _) in listeners.FindAll(listener => listener.Item1 == type)) {
            ((Component)target).gameObject.SendMessage(handlerName, new AppEvent<T> { Data = data });
        }
    }
}

public static class PlatformAPI {
    public static void ReportEvent(string id, string label, string extra) { Debug.Log($"event {id} {label} {extra}"); }
}
