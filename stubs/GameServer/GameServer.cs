// Stand-in for the game server: the example or a test registers a handler per request type that makes the reply
// from the request; replies reach the client on the next frame.
using System;
using System.Collections.Generic;
using EvdeRex.Phobos;
using UnityEngine;

public static class GameServer
{
    static readonly Dictionary<Type, Func<object, NetHead, object>> handlers = new Dictionary<Type, Func<object, NetHead, object>>();
    static List<Action> due = new List<Action>();

    static GameServer()
    {
        Frames.Late += delta =>
        {
            var now = due;
            due = new List<Action>();
            foreach (var deliver in now)
                deliver();
        };
        Frames.Resetting += () =>
        {
            handlers.Clear();
            due.Clear();
            QuaviNor.ServiceNetworkManager.Instance.Service.Sent.Clear();
        };
    }

    /// <summary>Registers (or replaces) the handler of a request type. It returns the reply and may set an error in the header.</summary>
    public static void Handle<TRequest>(Func<TRequest, NetHead, object> handler)
    {
        handlers[typeof(TRequest)] = (request, head) => handler((TRequest)request, head);
    }

    /// <summary>Runs the handler of the request's type; with none, the header says so and there is no reply.</summary>
    public static object Receive(object request, NetHead head)
    {
        if (handlers.TryGetValue(request.GetType(), out var handler))
            return handler(request, head);
        head.Errno = -1;
        head.Error = "no handler for " + request.GetType().Name;
        return null;
    }

    /// <summary>Runs the action in the next frame's Late step.</summary>
    public static void NextFrame(Action action)
    {
        due.Add(action);
    }
}
