// Stand-in for the COM interop assembly Interop.EVVEDEXMANAGERSRVLib (the controller's EvveDex
// manager server: HMI generation, language files and the documentation object handler). The project
// does not hold it; these are its declarations in the tlbimp pattern, with only the members
// the program calls. The server itself is stood in for by stubs/Controller (ControllerStandIn).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EVVEDEXMANAGERSRVLib
{
    /// <summary>Result codes the server's calls report.</summary>
    public enum RESULT_TYPES_t
    {
        RAINBOW_OK = 0,
        RAINBOW_FAIL = 1
    }

    /// <summary>HMI generation: databases, address lists and watch pages.</summary>
    [ComImport, Guid("1FD36E42-CD3E-4D34-A5C5-3128237FF137"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowHMI7
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetBigFontRange([In] int Start, [In] int End);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void DeleteTemplateFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string Database, [In] int Template);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool CreateAddressListFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string MappingFile, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateDatabaseFromSnippets([In, MarshalAs(UnmanagedType.BStr)] string SnippetFile, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateDatabaseFromWatchPage([In, MarshalAs(UnmanagedType.BStr)] string WatchPageFile, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Config, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateWatchPageFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Config, [In, MarshalAs(UnmanagedType.BStr)] string WatchPageFile);
    }

    /// <summary>Language, character set, configuration, documentation and web generation.</summary>
    [ComImport, Guid("F1C65BE2-23A2-435C-BFF3-7E5E1480D18F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowHMI8 : IRainbowHMI7
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void SetBigFontRange([In] int Start, [In] int End);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void DeleteTemplateFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string Database, [In] int Template);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new bool CreateAddressListFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string MappingFile, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void CreateDatabaseFromSnippets([In, MarshalAs(UnmanagedType.BStr)] string SnippetFile, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void CreateDatabaseFromWatchPage([In, MarshalAs(UnmanagedType.BStr)] string WatchPageFile, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Config, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        new void CreateWatchPageFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Config, [In, MarshalAs(UnmanagedType.BStr)] string WatchPageFile);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateLangTemplateFile([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string TemplateFile, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateLangGlobalFile([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string TemplateFile, [In, MarshalAs(UnmanagedType.BStr)] string GlobalTextFiles, [In, MarshalAs(UnmanagedType.BStr)] string Languages);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateCharacterSetFile([In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string CharacterSetFile, [In] short Version, [In] bool Append, [In, MarshalAs(UnmanagedType.BStr)] string LatinFont, [In] short LatinCharset, [In, MarshalAs(UnmanagedType.BStr)] string UnicodeFont, [In] short UnicodeCharset);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateConfigFileGlobal([In, MarshalAs(UnmanagedType.BStr)] string TemplateFiles, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string GlobalLanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string CharacterSetFile, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] short Version);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateDocumentation([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string GlobalLanguageFiles, [In] int Language, [In, MarshalAs(UnmanagedType.BStr)] string InstanceDataFile, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] short IncludeLineSuppress);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateWebPagesGlobal([In, MarshalAs(UnmanagedType.BStr)] string TemplateFiles, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string GlobalLanguageFiles, [In] int Language, [In] int Options, [In, MarshalAs(UnmanagedType.BStr)] string WebDirectory, [In, MarshalAs(UnmanagedType.BStr)] string WebConfig);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateWebFile([In, MarshalAs(UnmanagedType.BStr)] string WebDirectory, [In, MarshalAs(UnmanagedType.BStr)] string Output);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateLanguageFile([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles);
    }

    [ComImport, Guid("1FD36E42-CD3E-4D34-A5C5-3128237FF137"), CoClass(typeof(RainbowHMIClass))]
    public interface RainbowHMI : IRainbowHMI7
    {
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("C20FCC07-1CE9-4A0C-9E89-4F3BF8EC516B"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowHMIClass : IRainbowHMI8, RainbowHMI
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetBigFontRange([In] int Start, [In] int End);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void DeleteTemplateFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string Database, [In] int Template);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern bool CreateAddressListFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string MappingFile, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateDatabaseFromSnippets([In, MarshalAs(UnmanagedType.BStr)] string SnippetFile, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateDatabaseFromWatchPage([In, MarshalAs(UnmanagedType.BStr)] string WatchPageFile, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Config, [In, MarshalAs(UnmanagedType.BStr)] string Database);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateWatchPageFromDatabase([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Config, [In, MarshalAs(UnmanagedType.BStr)] string WatchPageFile);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateLangTemplateFile([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string TemplateFile, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateLangGlobalFile([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string TemplateFile, [In, MarshalAs(UnmanagedType.BStr)] string GlobalTextFiles, [In, MarshalAs(UnmanagedType.BStr)] string Languages);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateCharacterSetFile([In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string CharacterSetFile, [In] short Version, [In] bool Append, [In, MarshalAs(UnmanagedType.BStr)] string LatinFont, [In] short LatinCharset, [In, MarshalAs(UnmanagedType.BStr)] string UnicodeFont, [In] short UnicodeCharset);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateConfigFileGlobal([In, MarshalAs(UnmanagedType.BStr)] string TemplateFiles, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string GlobalLanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string CharacterSetFile, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] short Version);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateDocumentation([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string GlobalLanguageFiles, [In] int Language, [In, MarshalAs(UnmanagedType.BStr)] string InstanceDataFile, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] short IncludeLineSuppress);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateWebPagesGlobal([In, MarshalAs(UnmanagedType.BStr)] string TemplateFiles, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles, [In, MarshalAs(UnmanagedType.BStr)] string GlobalLanguageFiles, [In] int Language, [In] int Options, [In, MarshalAs(UnmanagedType.BStr)] string WebDirectory, [In, MarshalAs(UnmanagedType.BStr)] string WebConfig);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateWebFile([In, MarshalAs(UnmanagedType.BStr)] string WebDirectory, [In, MarshalAs(UnmanagedType.BStr)] string Output);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateLanguageFile([In, MarshalAs(UnmanagedType.BStr)] string Database, [In, MarshalAs(UnmanagedType.BStr)] string LanguageFiles);
    }

    /// <summary>Mapping (language) file generation.</summary>
    [ComImport, Guid("9F0BB5DD-619F-426A-BBF6-32BE4E748DC0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowLanguage
    {
    }

    [ComImport, Guid("FBA889AB-E801-43C0-810A-6CF1349F26CC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowLanguage5 : IRainbowLanguage
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateLanguageFileView([In, MarshalAs(UnmanagedType.BStr)] string ObjectNames, [In, MarshalAs(UnmanagedType.BStr)] string MemberNames, [In, MarshalAs(UnmanagedType.BStr)] string WatchPages, [In, MarshalAs(UnmanagedType.BStr)] string GlobalFiles, [In, MarshalAs(UnmanagedType.BStr)] string Languages, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateLanguageFileGlobal([In, MarshalAs(UnmanagedType.BStr)] string ObjectNames, [In, MarshalAs(UnmanagedType.BStr)] string MemberNames, [In, MarshalAs(UnmanagedType.BStr)] string GlobalFiles, [In, MarshalAs(UnmanagedType.BStr)] string Languages, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] int Version, [In, MarshalAs(UnmanagedType.BStr)] string Options);
    }

    [ComImport, Guid("9F0BB5DD-619F-426A-BBF6-32BE4E748DC0"), CoClass(typeof(RainbowLanguageClass))]
    public interface RainbowLanguage : IRainbowLanguage
    {
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("93484277-89E0-4DAA-9A1A-FA7353CDDF38"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowLanguageClass : IRainbowLanguage5, RainbowLanguage
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateLanguageFileView([In, MarshalAs(UnmanagedType.BStr)] string ObjectNames, [In, MarshalAs(UnmanagedType.BStr)] string MemberNames, [In, MarshalAs(UnmanagedType.BStr)] string WatchPages, [In, MarshalAs(UnmanagedType.BStr)] string GlobalFiles, [In, MarshalAs(UnmanagedType.BStr)] string Languages, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjTypeDesc, [In, MarshalAs(UnmanagedType.IUnknown)] object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In, MarshalAs(UnmanagedType.BStr)] string Options);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateLanguageFileGlobal([In, MarshalAs(UnmanagedType.BStr)] string ObjectNames, [In, MarshalAs(UnmanagedType.BStr)] string MemberNames, [In, MarshalAs(UnmanagedType.BStr)] string GlobalFiles, [In, MarshalAs(UnmanagedType.BStr)] string Languages, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] int Version, [In, MarshalAs(UnmanagedType.BStr)] string Options);
    }

    /// <summary>Object handler of the manager: language files and documentation.</summary>
    [ComImport, Guid("C824BD3B-D829-499E-B182-CFF6AA7650B0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IRainbowObjectHandlerEx
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Cancel();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReadLanguageFiles([In, MarshalAs(UnmanagedType.BStr)] string ObjectFile, [In, MarshalAs(UnmanagedType.BStr)] string MemberFile, [In, MarshalAs(UnmanagedType.BStr)] string Members, [In, MarshalAs(UnmanagedType.BStr)] string Objects, [In, MarshalAs(UnmanagedType.BStr)] string Options, [In, MarshalAs(UnmanagedType.BStr)] string Filter, [In] bool Overwrite, [In, MarshalAs(UnmanagedType.BStr)] string ObjTypeInfoFile, [In, MarshalAs(UnmanagedType.BStr)] string ObjTypeDescFile, [In, MarshalAs(UnmanagedType.BStr)] string ObjInstDataFile, [In] bool Async = true);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void CreateDocumentation([In, MarshalAs(UnmanagedType.BStr)] string Template, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] int Language, [In] bool Overwrite);
    }

    /// <summary>
    /// Events of the manager's object handler: the end of ReadLanguageFiles, with its result
    /// (0 done, 1 canceled, 2 failed) and a text. The interface id is the project's own.
    /// </summary>
    [ComImport, Guid("809717DD-DCD5-400E-B789-32B03C839543"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IRainbowObjectHandlerExEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void ReadLanguageFilesFinished([In] int Result, [In, MarshalAs(UnmanagedType.BStr)] string Text);
    }

    public delegate void _IRainbowObjectHandlerExEvents_ReadLanguageFilesFinishedEventHandler(int Result, string Text);

    /// <summary>Sink of the events, for Advise on the handler's connection point.</summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IRainbowObjectHandlerExEvents_SinkHelper : _IRainbowObjectHandlerExEvents
    {
        public _IRainbowObjectHandlerExEvents_ReadLanguageFilesFinishedEventHandler m_ReadLanguageFilesFinishedDelegate;

        public int m_dwCookie;

        public void ReadLanguageFilesFinished(int Result, string Text)
        {
            if (m_ReadLanguageFilesFinishedDelegate != null)
            {
                m_ReadLanguageFilesFinishedDelegate(Result, Text);
            }
        }
    }

    [ComImport, Guid("C824BD3B-D829-499E-B182-CFF6AA7650B0"), CoClass(typeof(RainbowObjectHandlerClass))]
    public interface RainbowObjectHandler : IRainbowObjectHandlerEx
    {
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("EVVEDEXMANAGERSRVLib._IRainbowObjectHandlerExEvents\0\0"), Guid("C41CD1D3-E1AD-4E59-AD8A-604B12B4A1DA"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class RainbowObjectHandlerClass : IRainbowObjectHandlerEx, RainbowObjectHandler
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void SetInterface([In, MarshalAs(UnmanagedType.IUnknown)] object ComSrv, [In] int Target = 0);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void Cancel();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void ReadLanguageFiles([In, MarshalAs(UnmanagedType.BStr)] string ObjectFile, [In, MarshalAs(UnmanagedType.BStr)] string MemberFile, [In, MarshalAs(UnmanagedType.BStr)] string Members, [In, MarshalAs(UnmanagedType.BStr)] string Objects, [In, MarshalAs(UnmanagedType.BStr)] string Options, [In, MarshalAs(UnmanagedType.BStr)] string Filter, [In] bool Overwrite, [In, MarshalAs(UnmanagedType.BStr)] string ObjTypeInfoFile, [In, MarshalAs(UnmanagedType.BStr)] string ObjTypeDescFile, [In, MarshalAs(UnmanagedType.BStr)] string ObjInstDataFile, [In] bool Async = true);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        public virtual extern void CreateDocumentation([In, MarshalAs(UnmanagedType.BStr)] string Template, [In, Out, MarshalAs(UnmanagedType.Struct)] ref object ObjInstData, [In, MarshalAs(UnmanagedType.BStr)] string Output, [In] int Language, [In] bool Overwrite);
    }
}
