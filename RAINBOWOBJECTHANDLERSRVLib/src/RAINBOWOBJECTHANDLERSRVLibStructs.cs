/*
 * Declares interop structs and enumerations that mirror a COM type library, so member
 * descriptions, member information and per-instance member data can cross to unmanaged code with a
 * fixed field layout. Warning 1591, about missing XML documentation on public members, is turned
 * off here and restored after the namespace.
 */
#pragma warning disable 1591

namespace RAINBOWOBJECTHANDLERSRVLib
{
    using System.Runtime.InteropServices;
    using ComTypes = System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// Sequential layout with Pack=4 fixes every field offset, so reordering or retyping a field
    /// moves all later offsets and breaks the match with the unmanaged struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct _RainbowMemberDescription
    {
        
        public ushort ObjectType;
        
        public ushort MemberId;
        
        /// <summary>
        /// Copied inline as a fixed 20-byte block, not as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public byte[] MemberName;
        
        public ushort DataType;
        
        public ushort Access;
        
        public ushort Static;
        
        public ushort COVType;
        
        public uint LimitMember;
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct _RainbowMemberInformation
    {
        
        public ushort ObjectType;
        
        public int Group;
        
        public ushort MaxMember;
        
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
        public byte[] Name;
    }
    
    /// <summary>
    /// Pack=8 lets the two double fields sit on 8-byte boundaries, unlike the Pack=4 structs.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=8)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public struct _RainbowMemberInstanceData
    {
        
        public ushort ObjectType;
        
        public uint UniqueId;
        
        public ushort MemberId;
        
        /// <summary>
        /// UnmanagedType.Struct on an object field marshals it as a VARIANT.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public object Value;
        
        public double LowLimit;
        
        public double HighLimit;
        
        public short EnumType;
        
        /// <summary>
        /// 500 UInt16 values are stored inline, which makes this struct large.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=500)]
        public ushort[] EnumText;
        
        public ushort Hierarchy;
    }
    
    /// <summary>
    /// These numeric values are shared with unmanaged code, so changing one breaks interop.
    /// </summary>
    public enum __MIDL___MIDL_itf_RainbowObjectHandlerSrv_0001_0091_0001
    {
        
        COVKEEPALLVEERROR_NONE = 0,
        
        COVKEEPALLVEERROR_SEND = 1,
        
        COVKEEPALLVEERROR_DEAD = 2,
    }
    
    public enum __MIDL___MIDL_itf_RainbowObjectHandlerSrv_0000_0003_0001
    {
        
        UNITSYSTEM_NONE = 0,
        
        UNITSYSTEM_ON = 1,
        
        UNITSYSTEM_METRIC = 2,
        
        UNITSYSTEM_IMPERIAL = 3,
    }
    
    public enum __MIDL___MIDL_itf_RainbowObjectHandlerSrv_0001_0066_0001
    {
        
        RCOV_VALUE = 0,
        
        RCOV_FORCE = 1,
        
        RCOV_NO = 2,
        
        RCOV_VALUE2 = 3,
    }
}
#pragma warning restore 1591
