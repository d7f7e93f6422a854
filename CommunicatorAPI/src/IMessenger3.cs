/*
 * Declares a COM interface through which managed code calls into a native messaging object. There
 * are no managed bodies: the runtime forwards each call to the object's vtable, converting
 * arguments to VARIANT, BSTR, integer or enum values and wrapping any returned IDispatch pointer
 * in a runtime callable wrapper. Several members take a contact VARIANT and hand back a dispatch
 * object. Indexed values are read and written through paired get_/set_ accessors keyed by an enum,
 * and a failing HRESULT from any member surfaces as a managed exception rather than a return code.
 */
namespace CommunicatorAPI {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// 4160 is FDispatchable (0x1000) plus FDual (0x40), so the interface is dual and callable both
    /// through its vtable and by DispId through IDispatch. With ComImport and Guid, a cast of a COM
    /// object to this type becomes a QueryInterface for that IID. The runtime does not place
    /// inherited ComImport members in this vtable, so the members below, in this exact order, must
    /// mirror the native slots after IDispatch's; inserting, removing or reordering one shifts
    /// every later slot and sends calls to the wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("D50C3386-0F89-48F8-B204-3604629DEE10")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface IMessenger3 : IMessenger2 {
        /// <summary>
        /// InternalCall with no body lets the runtime supply the COM call stub. MarshalAs Struct
        /// turns vContact into a VARIANT chosen by its runtime type, for example a string becomes
        /// VT_BSTR and a COM object VT_DISPATCH.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1285)]
        void ViewProfile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// DispIds here run out of sequence (1285, then 1281, then 1295), because late-bound lookup
        /// and vtable position are independent; sorting members by DispId would break vtable calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1281)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object StartVoice([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Both arguments are marshaled as input only; bstrAppID is passed as a BSTR, and a null
        /// string reaches native code as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1295)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object InviteApp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrAppID);
        
        /// <summary>
        /// Returns nothing, so a native failure is observable only as an exception thrown from the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1298)]
        void SendMail([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Takes no arguments; it still occupies its own vtable slot, so it cannot be dropped even
        /// if no caller uses it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1293)]
        void OpenInbox();
        
        /// <summary>
        /// The returned dispatch object is held by a runtime callable wrapper, which keeps the
        /// native object alive until Marshal.ReleaseComObject is called or the wrapper is
        /// collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1292)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object SendFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrFileName);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1291)]
        void Signout();
        
        /// <summary>
        /// hwndParent is passed by value as a 32-bit integer, and both names and the password
        /// travel as BSTRs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1297)]
        void Signin([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        
        /// <summary>
        /// Both lookup keys are BSTRs and the result comes back as IDispatch, which callers cast or
        /// late-bind to reach its members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1286)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object GetContact([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrSigninName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrServiceId);
        
        /// <summary>
        /// The enum is passed as its underlying integer; ComAliasName only records the type-library
        /// alias and does not change marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1287)]
        void OptionsPages([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MOPTIONPAGE")] MOPTIONPAGE MOPTIONPAGE);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1288)]
        void AddContact([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrEMail);
        
        /// <summary>
        /// The last three parameters are Optional VARIANTs; an omitted one is passed as
        /// Type.Missing, which marshals as VT_ERROR with DISP_E_PARAMNOTFOUND, so native code sees
        /// "not supplied" rather than an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1289)]
        void FindContact([System.Runtime.InteropServices.InAttribute()] int hwndParent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrFirstName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrLastName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vbstrCity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vbstrState, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vbstrCountry);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1290)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object InstantMessage([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Mixes three marshaling kinds in one call: a VARIANT contact, an enum sent as an integer,
        /// and a BSTR number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1300)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object Phone([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE ePhoneNumber, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrNumber);
        
        /// <summary>
        /// Only a window handle as an integer is passed, and nothing is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1301)]
        void MediaWizard([System.Runtime.InteropServices.InAttribute()] int hwndParent);
        
        /// <summary>
        /// Same shape as the other contact-to-dispatch members: one VARIANT in, one IDispatch
        /// wrapper out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1302)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object Page([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Parameterless and void like the other argument-free members; its vtable slot still
        /// counts toward the layout.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1299)]
        void AutoSignin();
        
        /// <summary>
        /// SpecialName marks this as the getter of a property that takes a parameter, which C#
        /// cannot declare directly, so it appears as a method. No matching setter is declared, so
        /// the value is read-only here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1296)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        string get_MyPhoneNumber([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MPHONE_TYPE")] MPHONE_TYPE PhoneType);
        
        /// <summary>
        /// The VARIANT result is converted to a managed object by its type tag, for example VT_BSTR
        /// to string, VT_I4 to int, VT_BOOL to bool and VT_EMPTY to null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1306)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        object get_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType);
        
        /// <summary>
        /// Shares DispId 1306 with the getter because IDispatch tells them apart by the invoke flag
        /// (property get versus property put); changing either id breaks late-bound access to the
        /// pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1306)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        void set_MyProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MCONTACTPROPERTY")] MCONTACTPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pvPropVal);
        
        /// <summary>
        /// Same contact-to-dispatch signature as the other members that take vContact and return
        /// IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1310)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object StartVideo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vContact);
        
        /// <summary>
        /// Takes a BSTR name plus a VARIANT, so the second argument's VARIANT type follows whatever
        /// managed value the caller passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1312)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        object CreateGroup([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bstrName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object vService);
        
        /// <summary>
        /// Works like get_MyProperty but is keyed by a different enum; the returned VARIANT is
        /// unwrapped by its type tag in the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1314)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        object get_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType);
        
        /// <summary>
        /// Pairs with get_Property under DispId 1314; pvPropVal is wrapped as a VARIANT from its
        /// runtime type, so passing an int where native code expects a string sends VT_I4, not
        /// VT_BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1314)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        void set_Property([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("CommunicatorAPI.MMESSENGERPROPERTY")] MMESSENGERPROPERTY ePropType, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)] object pvPropVal);
    }
}
