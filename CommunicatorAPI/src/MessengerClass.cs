/*
 * Declares the managed side of a COM messaging client: enumerations for statuses, property keys,
 * phone types, option pages, folders and sort modes, a window interface, and a creatable class
 * whose methods and events have no managed body. A caller creates MessengerClass, calls its extern
 * methods, which the runtime forwards to the COM object, and subscribes to its events, which that
 * object raises through the DMessengerEvents source interface. Arguments cross the boundary as
 * BSTRs, VARIANTs, IDispatch pointers and plain ints, so enum members reach the COM side as their
 * raw integer values. The enums named __MIDL___MIDL_itf_msgrua_ repeat the earlier enums' names
 * and values and add address, resolution, conversation, contact-property and calendar-state sets.
 */
namespace CommunicatorAPI
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    
    
    /// <summary>
    /// Status codes that the COM side sends and receives as plain ints, so each numeric value here
    /// must stay exactly as declared or statuses will be misread.
    /// </summary>
    public enum MISTATUS
    {
        
        MISTATUS_UNKNOWN = 0,
        
        MISTATUS_OFFLINE = 1,
        
        MISTATUS_ONLINE = 2,
        
        /// <summary>
        /// The values are not contiguous: after ONLINE = 2 they go 6, 10, 14, 18, so code must
        /// compare against named members rather than assume a range such as 2 to 20.
        /// </summary>
        MISTATUS_INVISIBLE = 6,
        
        MISTATUS_BUSY = 10,
        
        MISTATUS_BE_RIGHT_BACK = 14,
        
        MISTATUS_IDLE = 18,
        
        /// <summary>
        /// From IDLE = 18 up to CUSTOM = 178, each member is 16 above the one before, for example
        /// AWAY = 34 = 18 + 16.
        /// </summary>
        MISTATUS_AWAY = 34,
        
        MISTATUS_ON_THE_PHONE = 50,
        
        MISTATUS_OUT_TO_LUNCH = 66,
        
        MISTATUS_IN_A_MEETING = 82,
        
        MISTATUS_OUT_OF_OFFICE = 98,
        
        MISTATUS_DO_NOT_DISTURB = 114,
        
        MISTATUS_IN_A_CONFERENCE = 130,
        
        MISTATUS_ALLOW_URGENT_INTERRUPTIONS = 146,
        
        MISTATUS_MAY_BE_AVAILABLE = 162,
        
        MISTATUS_CUSTOM = 178,
        
        /// <summary>
        /// The four local values are multiples of 256 and lie above every other member, so none of
        /// them equals any status from ONLINE to CUSTOM.
        /// </summary>
        MISTATUS_LOCAL_FINDING_SERVER = 256,
        
        MISTATUS_LOCAL_CONNECTING_TO_SERVER = 512,
        
        /// <summary>
        /// 768 equals 256 | 512, and the enum has no Flags attribute, so test a status with == and
        /// not with a bit mask: 768 &amp; 256 is nonzero even though the status is not
        /// FINDING_SERVER.
        /// </summary>
        MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER = 768,
        
        MISTATUS_LOCAL_DISCONNECTING_FROM_SERVER = 1024,
    }
    
    /// <summary>
    /// Keys passed to get_Property and set_Property on MessengerClass to choose which client-wide
    /// value is read or written.
    /// </summary>
    public enum MMESSENGERPROPERTY
    {
        
        MMESSENGERPROP_VERSION = 0,
        
        MMESSENGERPROP_PLCID = 1,
    }
    
    /// <summary>
    /// Keys for get_MyProperty and set_MyProperty; the -1 member is a named invalid key, not a
    /// usable property.
    /// </summary>
    public enum MCONTACTPROPERTY
    {
        
        MCONTACTPROP_INVALID_PROPERTY = -1,
        
        MCONTACTPROP_GROUPS_PROPERTY = 0,
        
        MCONTACTPROP_EMAIL = 1,
    }
    
    /// <summary>
    /// Keys for the Property indexer of IMessengerWindow; as with the contact keys, -1 marks an
    /// invalid property.
    /// </summary>
    public enum MWINDOWPROPERTY
    {
        
        MWINDOWPROP_INVALID_PROPERTY = -1,
        
        MWINDOWPROP_VIEW_SIDEBAR = 0,
        
        MWINDOWPROP_VIEW_TOOLBAR = 1,
    }
    
    /// <summary>
    /// Phone-number kinds passed to Phone and get_MyPhoneNumber.
    /// </summary>
    public enum MPHONE_TYPE
    {
        
        /// <summary>
        /// ALL is -1, so it sits below HOME = 0 and is not one of the four concrete kinds.
        /// </summary>
        MPHONE_TYPE_ALL = -1,
        
        MPHONE_TYPE_HOME = 0,
        
        MPHONE_TYPE_WORK = 1,
        
        MPHONE_TYPE_MOBILE = 2,
        
        MPHONE_TYPE_CUSTOM = 3,
    }
    
    /// <summary>
    /// Page selector for OptionsPages, numbered 0 to 7 in order.
    /// </summary>
    public enum MOPTIONPAGE
    {
        
        MOPT_GENERAL_PAGE = 0,
        
        MOPT_PRIVACY_PAGE = 1,
        
        MOPT_EXCHANGE_PAGE = 2,
        
        MOPT_ACCOUNTS_PAGE = 3,
        
        MOPT_CONNECTION_PAGE = 4,
        
        MOPT_PREFERENCES_PAGE = 5,
        
        MOPT_SERVICES_PAGE = 6,
        
        MOPT_PHONE_PAGE = 7,
    }
    
    /// <summary>
    /// Folder selector with two values, INBOX = 0 and ALL_OTHER_FOLDERS = 1.
    /// </summary>
    public enum MUAFOLDER
    {
        
        MUAFOLDER_INBOX = 0,
        
        MUAFOLDER_ALL_OTHER_FOLDERS = 1,
    }
    
    /// <summary>
    /// Holds only the -1 invalid marker, so any other value cast to this type has no named meaning.
    /// </summary>
    public enum MSERVICEPROPERTY
    {
        
        MSERVICEPROP_INVALID_PROPERTY = -1,
    }
    
    /// <summary>
    /// Sort mode with two values: by groups (0) or by online/offline (1).
    /// </summary>
    public enum MUASORT
    {
        
        MUASORT_GROUPS = 0,
        
        MUASORT_ONOFFLINE = 1,
    }
    
    /// <summary>
    /// Property keys for presence data, numbered 0 to 10.
    /// </summary>
    public enum PRESENCE_PROPERTY
    {
        
        PRESENCE_PROP_MSTATE = 0,
        
        PRESENCE_PROP_AVAILABILITY = 1,
        
        PRESENCE_PROP_IS_BLOCKED = 2,
        
        PRESENCE_PROP_PRESENCE_NOTE = 3,
        
        PRESENCE_PROP_IS_OOF = 4,
        
        PRESENCE_PROP_TOOL_TIP = 5,
        
        PRESENCE_PROP_CUSTOM_STATUS_STRING = 6,
        
        PRESENCE_PROP_DEVICE_TYPE = 7,
        
        PRESENCE_PROP_CURRENT_CALENDAR_STATE = 8,
        
        PRESENCE_PROP_NEXT_CALENDAR_STATE = 9,
        
        PRESENCE_PROP_NEXT_CALENDAR_STATE_TIME = 10,
        
        /// <summary>
        /// MAX = 11 is one past the last real key, NEXT_CALENDAR_STATE_TIME = 10, so a loop over
        /// the real keys runs from 0 while the value is less than MAX.
        /// </summary>
        PRESENCE_PROP_MAX = 11,
    }
    
    /// <summary>
    /// COM interface for a client window; the Guid ties it to the COM interface, and the dual and
    /// dispatchable flags let it be called either early-bound or through IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("D6B0E4C8-FAD6-4885-B271-0DC5A584ADF8")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMessengerWindow
    {
        
        /// <summary>
        /// The window handle is returned as a 32-bit int, the same type that hwndParent takes in
        /// MessengerClass.
        /// </summary>
        [DispId(2048)]
        int HWND { get; }
        
        /// <summary>
        /// Left, Top, Width and Height can each be read and written, and each call crosses to the
        /// COM object.
        /// </summary>
        [DispId(2049)]
        int Left { get; set; }
        
        [DispId(2050)]
        int Top { get; set; }
        
        [DispId(2051)]
        int Width { get; set; }
        
        [DispId(2052)]
        int Height { get; set; }
        
        /// <summary>
        /// Close and Show act on the COM window; IsClosed reports whether Close has taken effect.
        /// </summary>
        [DispId(2053)]
        void Close();
        
        [DispId(2054)]
        void Show();
        
        [DispId(2055)]
        bool IsClosed { get; }
        
        /// <summary>
        /// IndexerName exposes this indexer as "Property" to COM and to other languages. It is
        /// keyed by MWINDOWPROPERTY, and both accessors share DispId 2056, so they form one
        /// dispatch property.
        /// </summary>
        [IndexerName("Property")]
        [DispId(2056)]
        object this[[In()] [ComAliasName("CommunicatorAPI.MWINDOWPROPERTY")] MWINDOWPROPERTY ePropType] { 
            // UnmanagedType.Struct marshals the value as a VARIANT, so the getter returns a boxed
            // value whose type depends on the key.
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(2056)]
            get;
            // The value being set is packed into a VARIANT as well, so any type that can be boxed
            // into a VARIANT can be passed.
            [DispId(2056)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
    
    /// <summary>
    /// Creatable COM class whose members are all extern: the runtime routes each call and event
    /// subscription to the COM object identified by the Guid.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("CommunicatorAPI.DMessengerEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FPreDeclId)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8885370D-B33E-44B7-875D-28E403CF9270")]
    public class MessengerClass : IMessenger3, Messenger, DMessengerEvents_Event
    {
        
        /// <summary>
        /// Every method below uses InternalCall with no body, so its behaviour and its errors come
        /// from the COM object; DispId is the dispatch identifier used when the member is called
        /// late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1285)]
        public virtual extern void ViewProfile([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Methods that take a contact accept it as a VARIANT and return an IDispatch object, which
        /// the caller casts to whatever interface it expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1281)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object StartVoice([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1295)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object InviteApp([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrAppID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1298)]
        public virtual extern void SendMail([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1293)]
        public virtual extern void OpenInbox();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1292)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object SendFile([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1291)]
        public virtual extern void Signout();
        
        /// <summary>
        /// hwndParent is a window handle passed as an int; the sign-in name and password are sent
        /// as BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1297)]
        public virtual extern void Signin([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        
        /// <summary>
        /// Looks a contact up by sign-in name and service id and returns it as an IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1286)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetContact([In()] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
        
        /// <summary>
        /// The parameter shares its name with its enum type MOPTIONPAGE, and the value selects the
        /// page that opens first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1287)]
        public virtual extern void OptionsPages([In()] int hwndParent, [In()] [ComAliasName("CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1288)]
        public virtual extern void AddContact([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrEMail);
        
        /// <summary>
        /// City, state and country are optional VARIANTs, while first and last name are required
        /// BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1289)]
        public virtual extern void FindContact([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrLastName, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object vbstrCity, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object vbstrState, [In()] [Optional()] [MarshalAs(UnmanagedType.Struct)] object vbstrCountry);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1290)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object InstantMessage([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// ePhoneNumber chooses the kind of number from MPHONE_TYPE, and bstrNumber carries the
        /// number text.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1300)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Phone([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1301)]
        public virtual extern void MediaWizard([In()] int hwndParent);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1302)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object Page([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// AutoSignin takes no arguments and returns nothing, so its result is seen only through
        /// events such as OnSignin.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1299)]
        public virtual extern void AutoSignin();
        
        /// <summary>
        /// SpecialName marks this as the getter of an indexed property, read with a phone-type key
        /// and returned as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1296)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_MyPhoneNumber([In()] [ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        /// <summary>
        /// get_MyProperty and set_MyProperty share DispId 1306, so they are the get and put halves
        /// of one dispatch property keyed by MCONTACTPROPERTY.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1306)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_MyProperty([In()] [ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        /// <summary>
        /// The value is marshaled as a VARIANT; whether a given key can be written is decided on
        /// the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1306)]
        public virtual extern void set_MyProperty([In()] [ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In()] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1310)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object StartVideo([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1312)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateGroup([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] [MarshalAs(UnmanagedType.Struct)] object vService);
        
        /// <summary>
        /// get_Property and set_Property share DispId 1314 and form a second indexed property,
        /// keyed by MMESSENGERPROPERTY instead of the contact keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1314)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Property([In()] [ComAliasName("CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [DispId(1314)]
        public virtual extern void set_Property([In()] [ComAliasName("CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, [In()] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        /// <summary>
        /// Each event is extern, so adding or removing a handler goes through the
        /// DMessengerEvents_Event interface the class lists, and the COM object raises it.
        /// </summary>
        public virtual extern event DMessengerEvents_OnGroupAddedEventHandler OnGroupAdded;
        
        public virtual extern event DMessengerEvents_OnGroupRemovedEventHandler OnGroupRemoved;
        
        public virtual extern event DMessengerEvents_OnGroupNameChangedEventHandler OnGroupNameChanged;
        
        public virtual extern event DMessengerEvents_OnContactAddedToGroupEventHandler OnContactAddedToGroup;
        
        public virtual extern event DMessengerEvents_OnContactRemovedFromGroupEventHandler OnContactRemovedFromGroup;
        
        public virtual extern event DMessengerEvents_OnIMWindowCreatedEventHandler OnIMWindowCreated;
        
        public virtual extern event DMessengerEvents_OnIMWindowDestroyedEventHandler OnIMWindowDestroyed;
        
        public virtual extern event DMessengerEvents_OnIMWindowContactAddedEventHandler OnIMWindowContactAdded;
        
        public virtual extern event DMessengerEvents_OnIMWindowContactRemovedEventHandler OnIMWindowContactRemoved;
        
        /// <summary>
        /// Raised when the client application shuts down; handlers should not keep using this
        /// object after it.
        /// </summary>
        public virtual extern event DMessengerEvents_OnAppShutdownEventHandler OnAppShutdown;
        
        /// <summary>
        /// OnSignin and OnSignout report the results of Signin, AutoSignin and Signout, which
        /// return nothing themselves.
        /// </summary>
        public virtual extern event DMessengerEvents_OnSigninEventHandler OnSignin;
        
        public virtual extern event DMessengerEvents_OnSignoutEventHandler OnSignout;
        
        public virtual extern event DMessengerEvents_OnContactListAddEventHandler OnContactListAdd;
        
        public virtual extern event DMessengerEvents_OnContactListRemoveEventHandler OnContactListRemove;
        
        public virtual extern event DMessengerEvents_OnMyFriendlyNameChangeEventHandler OnMyFriendlyNameChange;
        
        /// <summary>
        /// Reports changes to the local user's status; the new value is one of the MISTATUS codes,
        /// compared with == as noted there.
        /// </summary>
        public virtual extern event DMessengerEvents_OnMyStatusChangeEventHandler OnMyStatusChange;
        
        public virtual extern event DMessengerEvents_OnMyPhoneChangeEventHandler OnMyPhoneChange;
        
        public virtual extern event DMessengerEvents_OnMyPropertyChangeEventHandler OnMyPropertyChange;
        
        public virtual extern event DMessengerEvents_OnContactFriendlyNameChangeEventHandler OnContactFriendlyNameChange;
        
        public virtual extern event DMessengerEvents_OnContactStatusChangeEventHandler OnContactStatusChange;
        
        public virtual extern event DMessengerEvents_OnContactPropertyChangeEventHandler OnContactPropertyChange;
        
        public virtual extern event DMessengerEvents_OnContactBlockChangeEventHandler OnContactBlockChange;
        
        public virtual extern event DMessengerEvents_OnContactPagerChangeEventHandler OnContactPagerChange;
        
        public virtual extern event DMessengerEvents_OnContactPhoneChangeEventHandler OnContactPhoneChange;
        
        public virtual extern event DMessengerEvents_OnUnreadEmailChangeEventHandler OnUnreadEmailChange;
        
        /// <summary>
        /// Last of the events; its handler type follows the same DMessengerEvents_ naming pattern
        /// as all the others.
        /// </summary>
        public virtual extern event DMessengerEvents_OnContactResolvedEventHandler OnContactResolved;
    }
    
    /// <summary>
    /// Same member names and values as MISTATUS, as a separate type; a value moves between the two
    /// only by an explicit cast, and the cast keeps the number unchanged.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0001
    {
        
        MISTATUS_UNKNOWN = 0,
        
        MISTATUS_OFFLINE = 1,
        
        MISTATUS_ONLINE = 2,
        
        MISTATUS_INVISIBLE = 6,
        
        MISTATUS_BUSY = 10,
        
        MISTATUS_BE_RIGHT_BACK = 14,
        
        MISTATUS_IDLE = 18,
        
        MISTATUS_AWAY = 34,
        
        MISTATUS_ON_THE_PHONE = 50,
        
        MISTATUS_OUT_TO_LUNCH = 66,
        
        MISTATUS_IN_A_MEETING = 82,
        
        MISTATUS_OUT_OF_OFFICE = 98,
        
        MISTATUS_DO_NOT_DISTURB = 114,
        
        MISTATUS_IN_A_CONFERENCE = 130,
        
        MISTATUS_ALLOW_URGENT_INTERRUPTIONS = 146,
        
        MISTATUS_MAY_BE_AVAILABLE = 162,
        
        MISTATUS_CUSTOM = 178,
        
        MISTATUS_LOCAL_FINDING_SERVER = 256,
        
        MISTATUS_LOCAL_CONNECTING_TO_SERVER = 512,
        
        MISTATUS_LOCAL_SYNCHRONIZING_WITH_SERVER = 768,
        
        MISTATUS_LOCAL_DISCONNECTING_FROM_SERVER = 1024,
    }
    
    /// <summary>
    /// Copies of MMESSENGERPROPERTY, MCONTACTPROPERTY, MWINDOWPROPERTY, MPHONE_TYPE, MOPTIONPAGE,
    /// MUAFOLDER, MSERVICEPROPERTY and MUASORT follow in that order, each with the same values.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0002
    {
        
        MMESSENGERPROP_VERSION = 0,
        
        MMESSENGERPROP_PLCID = 1,
    }
    
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0003
    {
        
        MCONTACTPROP_INVALID_PROPERTY = -1,
        
        MCONTACTPROP_GROUPS_PROPERTY = 0,
        
        MCONTACTPROP_EMAIL = 1,
    }
    
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0004
    {
        
        MWINDOWPROP_INVALID_PROPERTY = -1,
        
        MWINDOWPROP_VIEW_SIDEBAR = 0,
        
        MWINDOWPROP_VIEW_TOOLBAR = 1,
    }
    
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0005
    {
        
        MPHONE_TYPE_ALL = -1,
        
        MPHONE_TYPE_HOME = 0,
        
        MPHONE_TYPE_WORK = 1,
        
        MPHONE_TYPE_MOBILE = 2,
        
        MPHONE_TYPE_CUSTOM = 3,
    }
    
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0006
    {
        
        MOPT_GENERAL_PAGE = 0,
        
        MOPT_PRIVACY_PAGE = 1,
        
        MOPT_EXCHANGE_PAGE = 2,
        
        MOPT_ACCOUNTS_PAGE = 3,
        
        MOPT_CONNECTION_PAGE = 4,
        
        MOPT_PREFERENCES_PAGE = 5,
        
        MOPT_SERVICES_PAGE = 6,
        
        MOPT_PHONE_PAGE = 7,
    }
    
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0007
    {
        
        MUAFOLDER_INBOX = 0,
        
        MUAFOLDER_ALL_OTHER_FOLDERS = 1,
    }
    
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0008
    {
        
        MSERVICEPROP_INVALID_PROPERTY = -1,
    }
    
    public enum __MIDL___MIDL_itf_msgrua_0000_0000_0009
    {
        
        MUASORT_GROUPS = 0,
        
        MUASORT_ONOFFLINE = 1,
    }
    
    /// <summary>
    /// Address kinds numbered 1 to 3, so no member has the value 0.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0050_0001
    {
        
        ADDRESS_TYPE_SMTP = 1,
        
        ADDRESS_TYPE_DISPLAY_NAME = 2,
        
        ADDRESS_TYPE_EXTERNAL = 3,
    }
    
    /// <summary>
    /// Contact resolution modes, either cached only (1) or any (2).
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0050_0002
    {
        
        CONTACT_RESOLUTION_CACHED_ONLY = 1,
        
        CONTACT_RESOLUTION_ANY = 2,
    }
    
    /// <summary>
    /// Conversation kinds are distinct powers of two, so they can be combined with |: IM | AUDIO =
    /// 1 | 8 = 9.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0050_0003
    {
        
        CONVERSATION_TYPE_IM = 1,
        
        CONVERSATION_TYPE_PHONE = 2,
        
        CONVERSATION_TYPE_LIVEMEETING = 4,
        
        CONVERSATION_TYPE_AUDIO = 8,
        
        CONVERSATION_TYPE_VIDEO = 16,
        
        /// <summary>
        /// With no Flags attribute, a combined value such as 9 is not a named member, and ToString
        /// prints it as the number 9.
        /// </summary>
        CONVERSATION_TYPE_PSTN = 32,
    }
    
    /// <summary>
    /// Contact property keys for title (0) and office (1).
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0054_0001
    {
        
        CONTACT_PROP_TITLE = 0,
        
        CONTACT_PROP_OFFICE = 1,
    }
    
    /// <summary>
    /// Calendar states numbered 0 to 5, with 0 meaning the state is not available.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0054_0002
    {
        
        CALENDAR_STATE_NOT_AVAILABLE = 0,
        
        CALENDAR_STATE_FREE = 1,
        
        CALENDAR_STATE_TENTATIVE = 2,
        
        CALENDAR_STATE_NOTWORKING = 3,
        
        CALENDAR_STATE_BUSY = 4,
        
        CALENDAR_STATE_OUT_OF_OFFICE = 5,
    }
    
    /// <summary>
    /// Same names and values as PRESENCE_PROPERTY, as a separate type that needs a cast to convert.
    /// </summary>
    public enum __MIDL___MIDL_itf_msgrua_0001_0054_0003
    {
        
        PRESENCE_PROP_MSTATE = 0,
        
        PRESENCE_PROP_AVAILABILITY = 1,
        
        PRESENCE_PROP_IS_BLOCKED = 2,
        
        PRESENCE_PROP_PRESENCE_NOTE = 3,
        
        PRESENCE_PROP_IS_OOF = 4,
        
        PRESENCE_PROP_TOOL_TIP = 5,
        
        PRESENCE_PROP_CUSTOM_STATUS_STRING = 6,
        
        PRESENCE_PROP_DEVICE_TYPE = 7,
        
        PRESENCE_PROP_CURRENT_CALENDAR_STATE = 8,
        
        PRESENCE_PROP_NEXT_CALENDAR_STATE = 9,
        
        PRESENCE_PROP_NEXT_CALENDAR_STATE_TIME = 10,
        
        /// <summary>
        /// As in PRESENCE_PROPERTY, MAX = 11 is one past the last real key, 10.
        /// </summary>
        PRESENCE_PROP_MAX = 11,
    }
}
