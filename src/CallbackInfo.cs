using System;
using System.Collections.Generic;
using TJ.DevKit;

/// <summary>
/// The handlers of a call, by the event its service reports back.
/// </summary>
public class CallbackInfo
{
    private Dictionary<EventType, List<Delegate>> handlers = new Dictionary<EventType, List<Delegate>>();

    public void Add(EventType type, Action action)
    {
        Handlers(type).Add(action);
    }

    public void Add<T>(EventType type, Action<T> action)
    {
        Handlers(type).Add(action);
    }

    // Replaces what the event had.
    public void Set(EventType type, Action action)
    {
        handlers[type] = new List<Delegate> { action };
    }

    public void Run(EventType type)
    {
        Run<object>(type, null);
    }

    // Handlers added with Add<T> get the value; plain ones run without it.
    public void Run<T>(EventType type, T value)
    {
        foreach (var handler in Handlers(type).ToArray())
        {
            if (handler is Action) ((Action)handler)();
            else if (handler is Action<T>) ((Action<T>)handler)(value);
        }
    }

    // A copy whose handler lists are its own.
    public CallbackInfo Clone()
    {
        var clone = new CallbackInfo();
        foreach (var pair in handlers)
        {
            clone.handlers[pair.Key] = new List<Delegate>(pair.Value);
        }
        return clone;
    }

    private List<Delegate> Handlers(EventType type)
    {
        if (!handlers.ContainsKey(type)) handlers[type] = new List<Delegate>();
        return handlers[type];
    }
}
