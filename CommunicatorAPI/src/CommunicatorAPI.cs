/*
 * Declares a managed view of a COM automation event source and the types its callbacks carry.
 * DMessengerEvents is an IDispatch-only sink interface: the runtime routes each incoming call to a
 * method by its DispId, not by its slot, so the DispId values must match what the server fires.
 * Each delegate below copies one event method's parameter list, in the same order and with the
 * same marshaling attributes, so arguments can be passed on unchanged. The enums name integer
 * values used on the COM side; ADDRESS_TYPE is also carried directly by OnContactResolved.
 */
namespace CommunicatorAPI
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport tells the runtime the interface is defined in COM and has no managed
    /// implementation of its own. The Guid is the identity a COM event source uses to find this
    /// sink, so changing it stops the interface from matching. InterfaceIsIDispatch makes every
    /// call arrive through IDispatch::Invoke, which is why each member carries a DispId.
    /// </summary>
    [ComImport, Guid("C9A6A6B6-9BC1-43A5-B06B-E58874EEBC96"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface DMessengerEvents
    {
        /// <summary>
        /// MethodCodeType.Runtime with InternalCall means the runtime supplies the method bodies.
        /// PreserveSig keeps the void signature exactly as declared instead of applying HRESULT
        /// translation. The DispIds are not in declaration order; here 0x415 is 1045 decimal.
        /// Methods can be reordered without effect, but renumbering one sends that event to the
        /// wrong method or to none. The leading hr is the COM HRESULT of the group operation.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x415)]
        void OnGroupAdded([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x416)]
        void OnGroupRemoved([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x417)]
        void OnGroupNameChanged([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x418)]
        void OnContactAddedToGroup([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x419)]
        void OnContactRemovedFromGroup([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);
        /// <summary>
        /// The four IM window events use DispIds 0x411 to 0x414. In the two contact events below,
        /// the contact argument comes before the window, which is the opposite of the group events'
        /// group-then-contact order.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x411)]
        void OnIMWindowCreated([In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x412)]
        void OnIMWindowDestroyed([In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x413)]
        void OnIMWindowContactAdded([In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x414)]
        void OnIMWindowContactRemoved([In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);
        /// <summary>
        /// Takes no arguments, so handlers learn only that the event occurred.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x408)]
        void OnAppShutdown();
        /// <summary>
        /// Under the HRESULT convention, a negative hr (high bit set) means the sign-in failed and
        /// zero or positive means success, so handlers should test it before acting on a signed-in
        /// state.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x400)]
        void OnSignin([In] int hr);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x401)]
        void OnSignout();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x402)]
        void OnContactListAdd([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x403)]
        void OnContactListRemove([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);
        /// <summary>
        /// UnmanagedType.BStr converts the COM BSTR into a managed string. The value is the name as
        /// it was before the change.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x405)]
        void OnMyFriendlyNameChange([In] int hr, [In, MarshalAs(UnmanagedType.BStr)] string bstrPrevFriendlyName);
        /// <summary>
        /// ComAliasName records the type library alias for the enum. The value crosses the boundary
        /// as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x407)]
        void OnMyStatusChange([In] int hr, [In, ComAliasName("CommunicatorAPI.MISTATUS")] MISTATUS mMyStatus);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40e)]
        void OnMyPhoneChange([In, ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        /// <summary>
        /// UnmanagedType.Struct on an object parameter means a VARIANT. The runtime converts it to
        /// a boxed managed value, so handlers must check its runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x409)]
        void OnMyPropertyChange([In] int hr, [In, ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object vPropVal);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x404)]
        void OnContactFriendlyNameChange([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrPrevFriendlyName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x406)]
        void OnContactStatusChange([In, MarshalAs(UnmanagedType.IDispatch)] object pMContact, [In, ComAliasName("CommunicatorAPI.MISTATUS")] MISTATUS mStatus);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40a)]
        void OnContactPropertyChange([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object vPropVal);
        /// <summary>
        /// bool with no MarshalAs uses COM interop's default boolean marshaling, VARIANT_BOOL,
        /// which matches what IDispatch passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40b)]
        void OnContactBlockChange([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In] bool pBoolBlock);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40c)]
        void OnContactPagerChange([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In] bool pBoolPage);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40d)]
        void OnContactPhoneChange([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        /// <summary>
        /// [In, Out] ref copies pBoolfEnableDefault in and then back out, so a value the handler
        /// assigns is returned to the event source. cUnreadEmail is a count for the folder named by
        /// mFolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40f)]
        void OnUnreadEmailChange([In, ComAliasName("CommunicatorAPI.MUAFOLDER")] MUAFOLDER mFolder, [In] int cUnreadEmail, [In, Out] ref bool pBoolfEnableDefault);
        /// <summary>
        /// AddressType holds one of the ADDRESS_TYPE values declared below. The two BSTR arguments
        /// arrive as separate managed strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41a)]
        void OnContactResolved([In] int hr, [In, ComAliasName("CommunicatorAPI.ADDRESS_TYPE")] ADDRESS_TYPE AddressType, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrIMAddress);
    }

    /// <summary>
    /// ComVisible(false) keeps these delegates out of any type library exported from this assembly.
    /// They exist only for managed subscribers and mirror the dispatch methods above one-to-one.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMessengerEvents_OnAppShutdownEventHandler();

    /// <summary>
    /// The argument order matches OnContactAddedToGroup, so an adapter can forward its three
    /// arguments to this delegate unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactAddedToGroupEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactBlockChangeEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In] bool pBoolBlock);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactFriendlyNameChangeEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact, [In, MarshalAs(UnmanagedType.BStr)] string bstrPrevFriendlyName);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactListAddEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactListRemoveEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactPagerChangeEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In] bool pBoolPage);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactPhoneChangeEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);

    /// <summary>
    /// vPropVal keeps the VARIANT marshaling of the interface method, so the boxed value reaches
    /// handlers in the same form.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactPropertyChangeEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object vPropVal);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactRemovedFromGroupEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup, [In, MarshalAs(UnmanagedType.IDispatch)] object pMContact);

    /// <summary>
    /// Carries exactly the four arguments of OnContactResolved, with the same BStr marshaling on
    /// both address strings.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactResolvedEventHandler([In] int hr, [In, ComAliasName("CommunicatorAPI.ADDRESS_TYPE")] ADDRESS_TYPE AddressType, [In, MarshalAs(UnmanagedType.BStr)] string bstrAddress, [In, MarshalAs(UnmanagedType.BStr)] string bstrIMAddress);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnContactStatusChangeEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pMContact, [In, ComAliasName("CommunicatorAPI.MISTATUS")] MISTATUS mStatus);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnGroupAddedEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnGroupNameChangedEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnGroupRemovedEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.IDispatch)] object pMGroup);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowContactAddedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowContactRemovedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pContact, [In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowCreatedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnIMWindowDestroyedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object pIMWindow);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnMyFriendlyNameChangeEventHandler([In] int hr, [In, MarshalAs(UnmanagedType.BStr)] string bstrPrevFriendlyName);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnMyPhoneChangeEventHandler([In, ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType, [In, MarshalAs(UnmanagedType.BStr)] string bstrNumber);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnMyPropertyChangeEventHandler([In] int hr, [In, ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In, MarshalAs(UnmanagedType.Struct)] object vPropVal);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnMyStatusChangeEventHandler([In] int hr, [In, ComAliasName("CommunicatorAPI.MISTATUS")] MISTATUS mMyStatus);

    /// <summary>
    /// Only the HRESULT is passed, so success and failure of sign-in go through this one delegate
    /// type.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMessengerEvents_OnSigninEventHandler([In] int hr);

    [ComVisible(false)]
    public delegate void DMessengerEvents_OnSignoutEventHandler();

    /// <summary>
    /// The ref parameter survives into the delegate. In a multicast invocation, each handler sees
    /// the value left by the previous handler, and the caller gets the last handler's value.
    /// </summary>
    [ComVisible(false)]
    public delegate void DMessengerEvents_OnUnreadEmailChangeEventHandler([In, ComAliasName("CommunicatorAPI.MUAFOLDER")] MUAFOLDER mFolder, [In] int cUnreadEmail, [In, Out] ref bool pBoolfEnableDefault);

    /// <summary>
    /// Numbering starts at 1 and no member is 0. A default-initialized ADDRESS_TYPE therefore holds
    /// a value with no name.
    /// </summary>
    public enum ADDRESS_TYPE
    {
        ADDRESS_TYPE_SMTP = 1,
        ADDRESS_TYPE_DISPLAY_NAME = 2,
        ADDRESS_TYPE_EXTERNAL = 3
    }

    /// <summary>
    /// Zero is CALENDAR_STATE_NOT_AVAILABLE, so an uninitialized field or a default value reads as
    /// not available, not as free.
    /// </summary>
    public enum CALENDAR_STATE
    {
        CALENDAR_STATE_NOT_AVAILABLE = 0,
        CALENDAR_STATE_FREE = 1,
        CALENDAR_STATE_TENTATIVE = 2,
        CALENDAR_STATE_NOTWORKING = 3,
        CALENDAR_STATE_BUSY = 4,
        CALENDAR_STATE_OUT_OF_OFFICE = 5
    }

    /// <summary>
    /// The only two values are 0 and 1, so default(CONTACT_PROPERTY) is CONTACT_PROP_TITLE.
    /// </summary>
    public enum CONTACT_PROPERTY
    {
        CONTACT_PROP_TITLE = 0,
        CONTACT_PROP_OFFICE = 1
    }

    /// <summary>
    /// As with ADDRESS_TYPE, 0 is not a named member. The two members are 1 and 2.
    /// </summary>
    public enum CONTACT_RESOLUTION_TYPE
    {
        CONTACT_RESOLUTION_CACHED_ONLY = 1,
        CONTACT_RESOLUTION_ANY = 2
    }

    /// <summary>
    /// Each value is a distinct power of two, so the values can be combined bitwise; for example,
    /// IM | AUDIO = 1 | 8 = 9. The enum has no Flags attribute, so ToString on 9 yields "9", not
    /// the member names.
    /// </summary>
    public enum CONVERSATION_TYPE
    {
        CONVERSATION_TYPE_IM = 1,
        CONVERSATION_TYPE_PHONE = 2,
        CONVERSATION_TYPE_LIVEMEETING = 4,
        CONVERSATION_TYPE_AUDIO = 8,
        CONVERSATION_TYPE_VIDEO = 0x10,
        CONVERSATION_TYPE_PSTN = 0x20
    }

    /// <summary>
    /// The three values occupy separate bits, 1, 2 and 0x100 (256), so they can be combined; for
    /// example, MOBILE | BLOCKED = 2 | 256 = 258 (0x102). Test a single state with a bitwise AND
    /// rather than equality.
    /// </summary>
    public enum EXTENDED_STATUS_TYPE
    {
        EXTENDED_STATUS_WEB = 1,
        EXTENDED_STATUS_MOBILE = 2,
        EXTENDED_STATUS_BLOCKED = 0x100
    }
}
