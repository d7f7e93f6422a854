/*
 * Bridges COM connection-point events to .NET event handlers. Each handler added through one of
 * the provider's events gets its own sink object. That sink is advised on the source's connection
 * point for the DMessengerEvents interface, and the cookie from Advise is kept on the sink so
 * Remove or Dispose can unadvise it. The connection point is looked up on the first Add and reused
 * after that. Every sink receives every event call from the source, but it forwards only the call
 * whose delegate type matches its handler, so the event a handler was added through decides which
 * callback reaches it.
 */
namespace CommunicatorAPI
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// The event provider that DMessengerEvents_Event's ComEventInterface attribute names. The
    /// runtime creates it with the COM object when a caller first adds a handler to a Messenger.
    /// Each added handler gets its own sink, advised on the object's DMessengerEvents connection
    /// point; removing the handler unadvises that sink.
    /// </summary>
    internal sealed class DMessengerEvents_EventProvider : DMessengerEvents_Event, IDisposable
    {
        /// <summary>
        /// Cast once in the constructor; a source that does not implement IConnectionPointContainer
        /// fails there with InvalidCastException, before any handler is added.
        /// </summary>
        private readonly IConnectionPointContainer container;
        /// <summary>
        /// Null until the first Add; once found it is kept for the provider's lifetime, even after
        /// Dispose, so later Add calls reuse it.
        /// </summary>
        private IConnectionPoint point;
        /// <summary>
        /// Doubles as the lock object for Add, Remove and Dispose, so advising and unadvising never
        /// interleave across threads. Holds one sink per added handler, in the order they were
        /// added.
        /// </summary>
        private readonly List<DMessengerEvents_SinkHelper> sinks = new List<DMessengerEvents_SinkHelper>();

        public DMessengerEvents_EventProvider(object source)
        {
            container = (IConnectionPointContainer)source;
        }

        /// <summary>
        /// Advises a fresh sink on every call, even for a handler already added: adding the same
        /// delegate twice yields two sinks, so that handler runs twice per event until both are
        /// removed.
        /// </summary>
        private void Add(Delegate handler)
        {
            lock (sinks)
            {
                // Only the first Add queries the container; the IID comes from the GUID of the
                // DMessengerEvents interface type.
                if (point == null)
                {
                    Guid iid = typeof(DMessengerEvents).GUID;
                    container.FindConnectionPoint(ref iid, out point);
                }
                DMessengerEvents_SinkHelper sink = new DMessengerEvents_SinkHelper(handler);
                // The cookie is written straight into the sink's field. If Advise throws, the sink
                // never reaches the list, so Remove and Dispose never try to unadvise it.
                point.Advise(sink, out sink.Cookie);
                sinks.Add(sink);
            }
        }

        /// <summary>
        /// Matches by delegate equality (same target and method), so a different delegate instance
        /// wrapping the same method still finds the sink. Only the first match is removed, undoing
        /// one Add per call; a handler that was never added is ignored.
        /// </summary>
        private void Remove(Delegate handler)
        {
            lock (sinks)
            {
                DMessengerEvents_SinkHelper sink = sinks.Find(s => s.Handler.Equals(handler));
                if (sink == null)
                    return;
                // A sink exists only after point was set, so point is non-null here.
                sinks.Remove(sink);
                point.Unadvise(sink.Cookie);
            }
        }

        /// <summary>
        /// Unadvises every remaining sink and empties the list. With no sinks, point is never
        /// touched, so this works even if no handler was ever added. The provider stays usable
        /// afterwards: a later Add advises again.
        /// </summary>
        public void Dispose()
        {
            lock (sinks)
            {
                foreach (DMessengerEvents_SinkHelper sink in sinks)
                    point.Unadvise(sink.Cookie);
                sinks.Clear();
            }
        }

        /// <summary>
        /// Every event funnels into the same Add and Remove; only the delegate type differs, and
        /// the sink later uses that type to pick the one callback it forwards.
        /// </summary>
        public event DMessengerEvents_OnGroupAddedEventHandler OnGroupAdded { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnGroupRemovedEventHandler OnGroupRemoved { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnGroupNameChangedEventHandler OnGroupNameChanged { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactAddedToGroupEventHandler OnContactAddedToGroup { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactRemovedFromGroupEventHandler OnContactRemovedFromGroup { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnIMWindowCreatedEventHandler OnIMWindowCreated { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnIMWindowDestroyedEventHandler OnIMWindowDestroyed { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnIMWindowContactAddedEventHandler OnIMWindowContactAdded { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnIMWindowContactRemovedEventHandler OnIMWindowContactRemoved { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnAppShutdownEventHandler OnAppShutdown { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnSigninEventHandler OnSignin { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnSignoutEventHandler OnSignout { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactListAddEventHandler OnContactListAdd { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactListRemoveEventHandler OnContactListRemove { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnMyFriendlyNameChangeEventHandler OnMyFriendlyNameChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnMyStatusChangeEventHandler OnMyStatusChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnMyPhoneChangeEventHandler OnMyPhoneChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnMyPropertyChangeEventHandler OnMyPropertyChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactFriendlyNameChangeEventHandler OnContactFriendlyNameChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactStatusChangeEventHandler OnContactStatusChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactPropertyChangeEventHandler OnContactPropertyChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactBlockChangeEventHandler OnContactBlockChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactPagerChangeEventHandler OnContactPagerChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactPhoneChangeEventHandler OnContactPhoneChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnUnreadEmailChangeEventHandler OnUnreadEmailChange { add { Add(value); } remove { Remove(value); } }
        public event DMessengerEvents_OnContactResolvedEventHandler OnContactResolved { add { Add(value); } remove { Remove(value); } }

    }

    /// <summary>
    /// The object advised on the connection point: the client calls its DMessengerEvents members
    /// and each hands the call to the handler it was made for, when the handler has that event's type.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class DMessengerEvents_SinkHelper : DMessengerEvents
    {
        /// <summary>
        /// Read by Remove, which finds this sink through Equals, and by each callback, which tests
        /// its delegate type.
        /// </summary>
        public readonly Delegate Handler;
        /// <summary>
        /// A public field so Advise can write it through an out argument; Unadvise uses it to
        /// identify this sink.
        /// </summary>
        public int Cookie;

        public DMessengerEvents_SinkHelper(Delegate handler)
        {
            Handler = handler;
        }

        /// <summary>
        /// Each callback casts the handler with as. For a handler of another event type the cast
        /// gives null and ?. skips the call, so a sink holding an OnSignin handler ignores
        /// OnGroupAdded and every other event.
        /// </summary>
        public void OnGroupAdded(int hr, object pMGroup) { (Handler as DMessengerEvents_OnGroupAddedEventHandler)?.Invoke(hr, pMGroup); }
        public void OnGroupRemoved(int hr, object pMGroup) { (Handler as DMessengerEvents_OnGroupRemovedEventHandler)?.Invoke(hr, pMGroup); }
        public void OnGroupNameChanged(int hr, object pMGroup) { (Handler as DMessengerEvents_OnGroupNameChangedEventHandler)?.Invoke(hr, pMGroup); }
        public void OnContactAddedToGroup(int hr, object pMGroup, object pMContact) { (Handler as DMessengerEvents_OnContactAddedToGroupEventHandler)?.Invoke(hr, pMGroup, pMContact); }
        public void OnContactRemovedFromGroup(int hr, object pMGroup, object pMContact) { (Handler as DMessengerEvents_OnContactRemovedFromGroupEventHandler)?.Invoke(hr, pMGroup, pMContact); }
        public void OnIMWindowCreated(object pIMWindow) { (Handler as DMessengerEvents_OnIMWindowCreatedEventHandler)?.Invoke(pIMWindow); }
        public void OnIMWindowDestroyed(object pIMWindow) { (Handler as DMessengerEvents_OnIMWindowDestroyedEventHandler)?.Invoke(pIMWindow); }
        public void OnIMWindowContactAdded(object pContact, object pIMWindow) { (Handler as DMessengerEvents_OnIMWindowContactAddedEventHandler)?.Invoke(pContact, pIMWindow); }
        public void OnIMWindowContactRemoved(object pContact, object pIMWindow) { (Handler as DMessengerEvents_OnIMWindowContactRemovedEventHandler)?.Invoke(pContact, pIMWindow); }
        public void OnAppShutdown() { (Handler as DMessengerEvents_OnAppShutdownEventHandler)?.Invoke(); }
        public void OnSignin(int hr) { (Handler as DMessengerEvents_OnSigninEventHandler)?.Invoke(hr); }
        public void OnSignout() { (Handler as DMessengerEvents_OnSignoutEventHandler)?.Invoke(); }
        public void OnContactListAdd(int hr, object pMContact) { (Handler as DMessengerEvents_OnContactListAddEventHandler)?.Invoke(hr, pMContact); }
        public void OnContactListRemove(int hr, object pMContact) { (Handler as DMessengerEvents_OnContactListRemoveEventHandler)?.Invoke(hr, pMContact); }
        public void OnMyFriendlyNameChange(int hr, string bstrPrevFriendlyName) { (Handler as DMessengerEvents_OnMyFriendlyNameChangeEventHandler)?.Invoke(hr, bstrPrevFriendlyName); }
        public void OnMyStatusChange(int hr, MISTATUS mMyStatus) { (Handler as DMessengerEvents_OnMyStatusChangeEventHandler)?.Invoke(hr, mMyStatus); }
        public void OnMyPhoneChange(MPHONE_TYPE PhoneType, string bstrNumber) { (Handler as DMessengerEvents_OnMyPhoneChangeEventHandler)?.Invoke(PhoneType, bstrNumber); }
        public void OnMyPropertyChange(int hr, MCONTACTPROPERTY ePropType, object vPropVal) { (Handler as DMessengerEvents_OnMyPropertyChangeEventHandler)?.Invoke(hr, ePropType, vPropVal); }
        public void OnContactFriendlyNameChange(int hr, object pMContact, string bstrPrevFriendlyName) { (Handler as DMessengerEvents_OnContactFriendlyNameChangeEventHandler)?.Invoke(hr, pMContact, bstrPrevFriendlyName); }
        public void OnContactStatusChange(object pMContact, MISTATUS mStatus) { (Handler as DMessengerEvents_OnContactStatusChangeEventHandler)?.Invoke(pMContact, mStatus); }
        public void OnContactPropertyChange(int hr, object pContact, MCONTACTPROPERTY ePropType, object vPropVal) { (Handler as DMessengerEvents_OnContactPropertyChangeEventHandler)?.Invoke(hr, pContact, ePropType, vPropVal); }
        public void OnContactBlockChange(int hr, object pContact, bool pBoolBlock) { (Handler as DMessengerEvents_OnContactBlockChangeEventHandler)?.Invoke(hr, pContact, pBoolBlock); }
        public void OnContactPagerChange(int hr, object pContact, bool pBoolPage) { (Handler as DMessengerEvents_OnContactPagerChangeEventHandler)?.Invoke(hr, pContact, pBoolPage); }
        public void OnContactPhoneChange(int hr, object pContact, MPHONE_TYPE PhoneType, string bstrNumber) { (Handler as DMessengerEvents_OnContactPhoneChangeEventHandler)?.Invoke(hr, pContact, PhoneType, bstrNumber); }
        /// <summary>
        /// The ref flag is passed through to the handler, so any value the handler assigns goes
        /// back to the caller of this sink method.
        /// </summary>
        public void OnUnreadEmailChange(MUAFOLDER mFolder, int cUnreadEmail, ref bool pBoolfEnableDefault) { (Handler as DMessengerEvents_OnUnreadEmailChangeEventHandler)?.Invoke(mFolder, cUnreadEmail, ref pBoolfEnableDefault); }
        public void OnContactResolved(int hr, ADDRESS_TYPE AddressType, string bstrAddress, string bstrIMAddress) { (Handler as DMessengerEvents_OnContactResolvedEventHandler)?.Invoke(hr, AddressType, bstrAddress, bstrIMAddress); }
    }
}
