// Stand-in for the maker's native libraries that the capture core holds pointers to: the tag reader (RSTagLib),
// the media file, and the media joiner and video resizer of the encoding backend. Only their structs are named here.
using System.Runtime.InteropServices;

namespace RSTagLib
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct ITagsReader { }
}

[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CMediaFile { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IRSMediaFileJoiner { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IRSVideoResizer { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IRSAudioVideoMultiplexer { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct ISCDownloader { }
