/*
 * Contract for a keyed event bus: handlers register and unregister against any object key, and
 * Notify or NotifySyn deliver an EventArgs payload for that key.
 */
using System;

namespace SignIn.Framework.EventDispatch
{
    public interface IDispatcher
    {
        void RegistHandler(object key, EventHandler handler);
        void RegistHandler<T>(object key, EventHandler<T> handler) where T : System.EventArgs;

        void UnRegistHandler(object key, EventHandler handler);
        void UnRegistHandler<T>(object key, EventHandler<T> handler) where T : System.EventArgs;

        void Notify<T>(object key, T args) where T : System.EventArgs;
        void NotifySyn<T>(object key, T args) where T : System.EventArgs;

    }
}
