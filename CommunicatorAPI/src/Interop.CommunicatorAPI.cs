/*
 * Declares COM interop contracts so managed code can drive an external messenger component through
 * late-bound COM objects, with no managed implementation behind them. Each method is matched to
 * the native member by its DispId and by its position in the declaration, and its arguments are
 * converted by the MarshalAs rules. Contacts, services and property values travel as VARIANTs in
 * plain object parameters, and text travels as BSTR strings. Most commands hand back another COM
 * object as IDispatch, which reaches the caller as an untyped object. IMessenger2 repeats the
 * whole IMessenger contract and then adds two members.
 */
namespace CommunicatorAPI {
    
    
    /// <summary>
    /// Because of ComImport, the runtime never builds this type itself; an instance comes only from
    /// casting a COM object that reports this GUID. Member order must match the native slot order,
    /// so inserting, removing or reordering methods sends calls to the wrong slot. The get_ and
    /// set_ MyProperty pair share DispId 1306 as the reader and writer of one indexed property,
    /// keyed by an MCONTACTPROPERTY value. The last three parameters of FindContact carry
    /// OptionalAttribute, so callers may leave out city, state or country.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("D50C3186-0F89-48F8-B204-3604629DEE10")]
    public interface IMessenger {
        
        // Zielmethode für den ViewProfile-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1285)]
        void ViewProfile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
        
        // Zielmethode für den StartVoice-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1281)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object StartVoice([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

        // Zielmethode für den InviteApp-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1295)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object InviteApp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppID);
        
        // Zielmethode für den SendMail-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1298)]
        void SendMail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
        
        // Zielmethode für den OpenInbox-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1293)]
        void OpenInbox();
        
        // Zielmethode für den SendFile-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1292)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object SendFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
        
        // Zielmethode für den Signout-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1291)]
        void Signout();
        
        // Zielmethode für den Signin-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1297)]
        void Signin([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword);
        
        // Zielmethode für den GetContact-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1286)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetContact([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServiceId);
        
        // Zielmethode für den OptionsPages-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1287)]
        void OptionsPages([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        // Zielmethode für den AddContact-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1288)]
        void AddContact([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEMail);
        
        // Zielmethode für den FindContact-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1289)]
        void FindContact([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrCity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrCountry);
        
        // Zielmethode für den InstantMessage-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1290)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object InstantMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
        
        // Zielmethode für den Phone-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1300)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Phone([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);
        
        // Zielmethode für den MediaWizard-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1301)]
        void MediaWizard([System.Runtime.InteropServices.In()] int hwndParent);
        
        // Zielmethode für den Page-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1302)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Page([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

        // Zielmethode für den AutoSignin-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1299)]
        void AutoSignin();

        // Zielmethode für die Eigenschaft 'MyPhoneNumber'.
        [System.Runtime.InteropServices.DispIdAttribute(1296)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_MyPhoneNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        // Zielmethode für die Eigenschaft 'MyProperty'.
        [System.Runtime.InteropServices.DispIdAttribute(1306)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        // Zielmethode für die Eigenschaft 'MyProperty'.
        [System.Runtime.InteropServices.DispIdAttribute(1306)]
        void set_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);
    }
    
    /// <summary>
    /// Every IMessenger member is declared again here with new, in the same order and with the same
    /// DispIds as the base. COM interop does not take slot positions from the C# base interface, so
    /// the repeated block is what keeps the inherited members at the offsets the native object
    /// expects. The two new members, StartVideo and CreateGroup, therefore come after the whole
    /// repeated block. CreateGroup takes the group name as a BSTR and the service as a VARIANT, and
    /// returns the new group as an IDispatch object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D50C3286-0F89-48F8-B204-3604629DEE10")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4160)))]
    public interface IMessenger2 : IMessenger  {
        
        // Zielmethode für den ViewProfile-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1285)]
        new void ViewProfile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
        
        // Zielmethode für den StartVoice-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1281)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object StartVoice([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

        // Zielmethode für den InviteApp-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1295)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object InviteApp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrAppID);
        
        // Zielmethode für den SendMail-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1298)]
        new void SendMail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
        
        // Zielmethode für den OpenInbox-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1293)]
        new void OpenInbox();
        
        // Zielmethode für den SendFile-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1292)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object SendFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFileName);
        
        // Zielmethode für den Signout-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1291)]
        new void Signout();
        
        // Zielmethode für den Signin-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1297)]
        new void Signin([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPassword);
        
        // Zielmethode für den GetContact-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1286)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object GetContact([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrServiceId);
        
        // Zielmethode für den OptionsPages-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1287)]
        new void OptionsPages([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        // Zielmethode für den AddContact-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1288)]
        new void AddContact([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrEMail);
        
        // Zielmethode für den FindContact-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1289)]
        new void FindContact([System.Runtime.InteropServices.In()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrFirstName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrLastName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrCity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vbstrCountry);

        // Zielmethode für den InstantMessage-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1290)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object InstantMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);

        // Zielmethode für den Phone-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1300)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object Phone([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNumber);

        // Zielmethode für den MediaWizard-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1301)]
        new void MediaWizard([System.Runtime.InteropServices.In()] int hwndParent);
        
        // Zielmethode für den Page-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1302)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object Page([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
        
        // Zielmethode für den AutoSignin-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1299)]
        new void AutoSignin();
        
        // Zielmethode für den get_MyPhoneNumber-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1296)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string get_MyPhoneNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        // Zielmethode für den get_MyProperty-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1306)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object get_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        // Zielmethode für den set_MyProperty-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1306)]
        new void set_MyProperty([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pvPropVal);
        
        // Zielmethode für den StartVideo-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1310)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object StartVideo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vContact);
        
        // Zielmethode für den CreateGroup-Befehl.
        [System.Runtime.InteropServices.DispIdAttribute(1312)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object CreateGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object vService);
    }
}
