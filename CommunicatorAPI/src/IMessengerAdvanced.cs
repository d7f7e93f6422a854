/*
 * Declares two COM interfaces through which managed code calls a native COM object; no member has
 * a managed body, and the runtime routes each call to native code. IMessengerAdvanced extends
 * IMessenger3 with sign-in, contact, conversation, mail and self-profile members, while
 * IMessengerContact exposes the state of a single contact. A call is bound either through the
 * vtable, in declaration order, or late through its DispId, so member order and every DispId must
 * stay as they are. Values cross as BSTR strings, VARIANTs (object marked Struct) and IDispatch
 * pointers (object marked IDispatch), which arrive as runtime-callable wrappers that the caller
 * must cast or type-check.
 */
namespace CommunicatorAPI
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The Guid is the interface identifier the runtime passes to QueryInterface when a COM object
    /// is cast to this type, so changing it makes such casts fail. ComImport tells the runtime the
    /// interface is defined in COM rather than implemented in managed code. TypeLibType takes a
    /// short, hence the cast.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("DA0635E8-09AF-480C-88B2-AA9FA1D9DB27")]
    [ComImport()]
    public interface IMessengerAdvanced : IMessenger3
    {
        /// <summary>
        /// The getter yields a bare object wrapping an IDispatch pointer; a direct cast to a COM
        /// interface throws InvalidCastException if QueryInterface fails, while "as" yields null
        /// instead.
        /// </summary>
        [DispId(1283)]
        object Window
        {
            // Each accessor repeats the property's DispId so late-bound calls resolve to the same
            // member as early-bound ones.
            [DispId(1283)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// vContact is marshalled as a VARIANT, so the compiler accepts any object, and only the
        /// native side decides whether the value is usable; a failing HRESULT surfaces as a managed
        /// exception, not a return code.
        /// </summary>
        [DispId(1285)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ViewProfile([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [DispId(1280)]
        string ReceiveFileDirectory
        {
            // The returned BSTR is converted into a managed string by the marshaller.
            [DispId(1280)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Like the other IDispatch-returning members, a null native pointer comes back as null, so
        /// callers should check before casting.
        /// </summary>
        [DispId(1281)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object StartVoice([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Both arguments are [In] only; a null bstrAppID marshals as a null BSTR rather than an
        /// empty one.
        /// </summary>
        [DispId(1295)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object InviteApp([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrAppID);
        
        [DispId(1298)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SendMail([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [DispId(1293)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OpenInbox();
        
        [DispId(1292)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object SendFile([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        [DispId(1291)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Signout();
        
        /// <summary>
        /// hwndParent is a window handle carried as a 32-bit int, so a handle held as IntPtr must
        /// be converted, for example with ToInt32, before the call.
        /// </summary>
        [DispId(1297)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Signin([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        
        [DispId(1286)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object GetContact([In()] [MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
        
        /// <summary>
        /// ComAliasName only records the type-library name of the enum; the value itself is passed
        /// as a plain enum, and ComAliasName has no effect on marshalling.
        /// </summary>
        [DispId(1287)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OptionsPages([In()] int hwndParent, [In()] [ComAliasName("CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        [DispId(1288)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AddContact([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrEMail);
        
        /// <summary>
        /// The three trailing [Optional] object parameters can be omitted from C#; the compiler
        /// then passes Type.Missing, which reaches native code as a "parameter not found" VARIANT,
        /// so an omitted city differs from an empty string.
        /// </summary>
        [DispId(1289)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FindContact([In()] int hwndParent, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrLastName, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vbstrCity, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vbstrState, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vbstrCountry);
        
        [DispId(1290)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object InstantMessage([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// ePhoneNumber selects the number kind and bstrNumber carries the number itself, both
        /// passed in only.
        /// </summary>
        [DispId(1300)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object Phone([In()] [MarshalAs(UnmanagedType.Struct)] object vContact, [In()] [ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [In()] [MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        
        [DispId(1301)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MediaWizard([In()] int hwndParent);
        
        [DispId(1302)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object Page([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Unlike Signin, this takes no window handle or credentials.
        /// </summary>
        [DispId(1299)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AutoSignin();
        
        /// <summary>
        /// Returned as an IDispatch wrapper, like Window, so the caller must cast it.
        /// </summary>
        [DispId(1303)]
        object MyContacts
        {
            [DispId(1303)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1304)]
        string MySigninName
        {
            [DispId(1304)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1282)]
        string MyFriendlyName
        {
            [DispId(1282)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// One of only two writable properties on this interface, the other being
        /// ContactsSortOrder.
        /// </summary>
        [DispId(1305)]
        [ComAliasName("CommunicatorAPI.MISTATUS")]
        MISTATUS MyStatus
        {
            [DispId(1305)]
            [return: ComAliasName("CommunicatorAPI.MISTATUS")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // A value the native side rejects comes back as an exception from the setter call.
            [DispId(1305)]
            [param: In()]
            [param: ComAliasName("CommunicatorAPI.MISTATUS")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// IndexerName makes the C# indexer appear to reflection and other .NET languages as
        /// property UnreadEmailCount; C# callers still write messenger[folder]. The int result
        /// carries no MarshalAs and travels as a 32-bit integer.
        /// </summary>
        [IndexerName("UnreadEmailCount")]
        [DispId(1284)]
        int this[[In()] [ComAliasName("CommunicatorAPI.MUAFOLDER")] MUAFOLDER mFolder]
        {
            [DispId(1284)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1294)]
        string MyServiceName
        {
            [DispId(1294)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A parameterized dispatch property is declared as an ordinary get_ method because C#
        /// cannot declare a named property with arguments, so callers invoke
        /// get_MyPhoneNumber(type) directly.
        /// </summary>
        [DispId(1296)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_MyPhoneNumber([In()] [ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        /// <summary>
        /// get_MyProperty and set_MyProperty share DispId 1306 because they are the read and write
        /// halves of one parameterized property; both carry the value as a VARIANT typed object, so
        /// callers must check its runtime type.
        /// </summary>
        [DispId(1306)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object get_MyProperty([In()] [ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        /// <summary>
        /// Keep this DispId equal to the getter's; changing only one splits the property into two
        /// unrelated dispatch members.
        /// </summary>
        [DispId(1306)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_MyProperty([In()] [ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In()] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        [DispId(1307)]
        string MyServiceId
        {
            [DispId(1307)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Another IDispatch wrapper the caller must cast before use.
        /// </summary>
        [DispId(1308)]
        object Services
        {
            [DispId(1308)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1313)]
        [ComAliasName("CommunicatorAPI.MUASORT")]
        MUASORT ContactsSortOrder
        {
            [DispId(1313)]
            [return: ComAliasName("CommunicatorAPI.MUASORT")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The setter takes the enum by value with [In]; an unsupported value is reported
            // through the HRESULT as an exception.
            [DispId(1313)]
            [param: In()]
            [param: ComAliasName("CommunicatorAPI.MUASORT")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(1310)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object StartVideo([In()] [MarshalAs(UnmanagedType.Struct)] object vContact);
        
        [DispId(1311)]
        object MyGroups
        {
            [DispId(1311)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// bstrName goes as a BSTR and vService as a VARIANT, so any object compiles here and the
        /// native side validates it.
        /// </summary>
        [DispId(1312)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object CreateGroup([In()] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In()] [MarshalAs(UnmanagedType.Struct)] object vService);
        
        /// <summary>
        /// A separate parameterized property from MyProperty, with its own DispId 1314 shared by
        /// get_Property and set_Property below, and keyed by MMESSENGERPROPERTY instead.
        /// </summary>
        [DispId(1314)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object get_Property([In()] [ComAliasName("CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);
        
        [DispId(1314)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Property([In()] [ComAliasName("CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, [In()] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        /// <summary>
        /// Returns a VARIANT rather than an IDispatch pointer, so the result's runtime type must be
        /// checked. The five trailing parameters are optional; StartConversation(type, vSubject:
        /// "x") passes Type.Missing for vParticipants, vContextualData, vConversationIndex and
        /// vConversationData.
        /// </summary>
        [DispId(1610940416)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object StartConversation([In()] [ComAliasName("CommunicatorAPI.CONVERSATION_TYPE")] CONVERSATION_TYPE ConversationType, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vParticipants, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vContextualData, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vSubject, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vConversationIndex, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object vConversationData);
        
        /// <summary>
        /// Takes no arguments and returns a BSTR converted to a managed string.
        /// </summary>
        [DispId(1610940417)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetAuthenticationInfo();
    }
    
    /// <summary>
    /// This interface derives from nothing in C#, and with no InterfaceType attribute the runtime
    /// treats it as dual, so its vtable slots follow IDispatch's in the order declared here.
    /// </summary>
    [Guid("E7479A0F-BB19-44A5-968F-6F41D93EE0BC")]
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    public interface IMessengerContact
    {
        [DispId(1536)]
        string FriendlyName
        {
            [DispId(1536)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1537)]
        [ComAliasName("CommunicatorAPI.MISTATUS")]
        MISTATUS Status
        {
            [DispId(1537)]
            [return: ComAliasName("CommunicatorAPI.MISTATUS")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1538)]
        string SigninName
        {
            [DispId(1538)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1539)]
        string ServiceName
        {
            [DispId(1539)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The only writable property on this interface; bool in a COM interface marshals as
        /// VARIANT_BOOL by default, so true and false map to that type's values rather than to a
        /// Win32 BOOL.
        /// </summary>
        [DispId(1540)]
        bool Blocked
        {
            [DispId(1540)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [DispId(1540)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        /// <summary>
        /// Read-only bool, marshalled as VARIANT_BOOL like Blocked.
        /// </summary>
        [DispId(1543)]
        bool CanPage
        {
            [DispId(1543)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Exposed to reflection as property PhoneNumber while C# callers write contact[phoneType];
        /// the result is a BSTR converted to a string.
        /// </summary>
        [IndexerName("PhoneNumber")]
        [DispId(1544)]
        string this[[In()] [ComAliasName("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType]
        {
            [DispId(1544)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1541)]
        bool IsSelf
        {
            [DispId(1541)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// get_Property and set_Property share DispId 1542 as the two halves of one parameterized
        /// property keyed by MCONTACTPROPERTY; the value is a VARIANT surfaced as object.
        /// </summary>
        [DispId(1542)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object get_Property([In()] [ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        /// <summary>
        /// Must keep the same DispId as get_Property above, or the pair stops acting as one
        /// dispatch property.
        /// </summary>
        [DispId(1542)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Property([In()] [ComAliasName("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [In()] [MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        /// <summary>
        /// Read-only BSTR property whose getter repeats DispId 1545.
        /// </summary>
        [DispId(1545)]
        string ServiceId
        {
            [DispId(1545)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
