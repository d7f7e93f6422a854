namespace CommunicatorAPI
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The coclass interface of the messenger: callers create it with new Messenger(), which the
    /// CoClass attribute turns into a MessengerClass. It carries the Guid of that class's default
    /// interface, IMessenger3, and adds the events of DMessengerEvents.
    /// </summary>
    [ComImport, Guid("D50C3386-0F89-48F8-B204-3604629DEE10"), CoClass(typeof(MessengerClass))]
    public interface Messenger : IMessenger3, DMessengerEvents_Event
    {
    }

    /// <summary>
    /// One event per DMessengerEvents method, typed by its DMessengerEvents_*EventHandler delegate.
    /// On the COM object the runtime serves these events through DMessengerEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(DMessengerEvents), typeof(DMessengerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DMessengerEvents_Event
    {
        event DMessengerEvents_OnGroupAddedEventHandler OnGroupAdded;
        event DMessengerEvents_OnGroupRemovedEventHandler OnGroupRemoved;
        event DMessengerEvents_OnGroupNameChangedEventHandler OnGroupNameChanged;
        event DMessengerEvents_OnContactAddedToGroupEventHandler OnContactAddedToGroup;
        event DMessengerEvents_OnContactRemovedFromGroupEventHandler OnContactRemovedFromGroup;
        event DMessengerEvents_OnIMWindowCreatedEventHandler OnIMWindowCreated;
        event DMessengerEvents_OnIMWindowDestroyedEventHandler OnIMWindowDestroyed;
        event DMessengerEvents_OnIMWindowContactAddedEventHandler OnIMWindowContactAdded;
        event DMessengerEvents_OnIMWindowContactRemovedEventHandler OnIMWindowContactRemoved;
        event DMessengerEvents_OnAppShutdownEventHandler OnAppShutdown;
        event DMessengerEvents_OnSigninEventHandler OnSignin;
        event DMessengerEvents_OnSignoutEventHandler OnSignout;
        event DMessengerEvents_OnContactListAddEventHandler OnContactListAdd;
        event DMessengerEvents_OnContactListRemoveEventHandler OnContactListRemove;
        event DMessengerEvents_OnMyFriendlyNameChangeEventHandler OnMyFriendlyNameChange;
        event DMessengerEvents_OnMyStatusChangeEventHandler OnMyStatusChange;
        event DMessengerEvents_OnMyPhoneChangeEventHandler OnMyPhoneChange;
        event DMessengerEvents_OnMyPropertyChangeEventHandler OnMyPropertyChange;
        event DMessengerEvents_OnContactFriendlyNameChangeEventHandler OnContactFriendlyNameChange;
        event DMessengerEvents_OnContactStatusChangeEventHandler OnContactStatusChange;
        event DMessengerEvents_OnContactPropertyChangeEventHandler OnContactPropertyChange;
        event DMessengerEvents_OnContactBlockChangeEventHandler OnContactBlockChange;
        event DMessengerEvents_OnContactPagerChangeEventHandler OnContactPagerChange;
        event DMessengerEvents_OnContactPhoneChangeEventHandler OnContactPhoneChange;
        event DMessengerEvents_OnUnreadEmailChangeEventHandler OnUnreadEmailChange;
        event DMessengerEvents_OnContactResolvedEventHandler OnContactResolved;
    }
}
