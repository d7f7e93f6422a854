using System.Runtime.InteropServices;

/// <summary>
/// One job of the native program's job list, laid out as the native struct: Module1 writes its
/// fields, and foldjobs[j] is the j-th job of the list.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1304)]
public unsafe struct _FOLDJOB
{
    [FieldOffset(0)] public fixed sbyte unit[255];
    [FieldOffset(256)] public double widthXSize;
    [FieldOffset(264)] public double thickness;
    [FieldOffset(272)] public double lengthYSize;
    [FieldOffset(280)] public fixed sbyte jobId[255];
    [FieldOffset(535)] public fixed sbyte pno[255];
    [FieldOffset(790)] public fixed sbyte partName[255];
    [FieldOffset(1045)] public fixed sbyte order[255];
    [FieldOffset(1300)] public int quantity;
}

/// <summary>
/// The native program's mail and file settings, laid out as the native struct and read by SendMail.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1531)]
public unsafe struct FileUtil
{
    [FieldOffset(0)] public fixed sbyte from[255];
    [FieldOffset(255)] public fixed sbyte subject[255];
    [FieldOffset(510)] public fixed sbyte to[255];
    [FieldOffset(765)] public fixed sbyte smtpServer[255];
    /// <summary>Not 0: send through port 587 with SSL, signed in with accountName and password.</summary>
    [FieldOffset(1020)] public byte useAccount;
    [FieldOffset(1021)] public fixed sbyte accountName[255];
    [FieldOffset(1276)] public fixed sbyte password[255];
}

/// <summary>
/// One element of a native profile: elementType 0 first line, 1 line, 2 hem, 3 arc (followed by a line of length).
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public struct _profile
{
    public int elementType;
    public double angle;
    public double length;
    public double radius;
    public int noOfSegments;
    public double x2;
    public double y2;
}
