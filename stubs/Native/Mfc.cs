// Stand-in for the parts of MFC and ATL that the native half uses: the AfxThrow* exceptions (as managed exceptions
// that carry the HRESULT or cause), CArchive over a stream, CArray's SetSize, the ATL CStringW and its helpers, the
// critical-section free list, and the MFC structs the code names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct tagBSTR { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct tag_wireBRECORD { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct tagVARIANT { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CArray_tagVARIANT_0x01_8 { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CList_Ptr_BOOL_0x01_8 { }
[StructLayout(LayoutKind.Sequential, Size = 32)] public struct CCriticalSection { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CSingleLock { }
[StructLayout(LayoutKind.Sequential, Size = 1)] public struct ForwardIteratorTag { }
// pointer to the text at +0, a fixed buffer of 128 bytes at +4
[StructLayout(LayoutKind.Sequential, Size = 132)] public struct CStringT_char_StrTraitMFCDLL_wchar_t_0x01 { }
// CArray<ProfileData>: vtable, data at +4, size at +8, capacity at +12, grow-by at +16
[StructLayout(LayoutKind.Sequential, Size = 20)] public struct CArray_ProfileData { }

namespace CaptureCore
{
    // CArchive: its stream at +0 (a GCHandle), flags at +24 (bit 0: loading)
    [StructLayout(LayoutKind.Sequential, Size = 28)] public struct CArchive { }
}

internal class CException : Exception
{
    public CException(string message) : base(message)
    {
    }
}

internal class CMemoryException : CException
{
    public CMemoryException() : base("out of memory")
    {
    }
}

internal class CInvalidArgException : CException
{
    public CInvalidArgException() : base("invalid argument")
    {
    }
}

internal class COleException : CException
{
    public COleException(int hr) : base(string.Format("OLE error 0x{0:X8}", hr))
    {
        HResult = hr;
    }
}

internal class CArchiveException : CException
{
    public readonly int Cause;
    public readonly string FileName;

    public CArchiveException(int cause, string fileName) : base("archive exception, cause " + cause)
    {
        Cause = cause;
        FileName = fileName;
    }
}

internal static class Algo
{
    static readonly List<IntPtr> criticalSectionFreeList = new List<IntPtr>();

    internal static void AfxThrowLengthError()
    {
        throw new std.length_error();
    }

    internal static void AfxThrowMemoryException()
    {
        throw new CMemoryException();
    }

    internal static void AfxThrowOleException(int hr)
    {
        throw new COleException(hr);
    }

    internal static unsafe void PutOnFreeList(CSingleLock* p)
    {
        lock (criticalSectionFreeList)
        {
            criticalSectionFreeList.Add((IntPtr)p);
        }
    }
}

public static class ATL
{
    // CStringW: a pointer (as an int) to a null-terminated UTF-16 text from Module1.@new, 0 when empty
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct ac { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct ae { }

    static readonly unsafe char* emptyText = (char*)Module1.@new(2);

    internal static unsafe void* GetString(ac text)
    {
        int p = *(int*)&text;
        return p == 0 ? emptyText : (void*)(uint)p;
    }

    internal static unsafe bool IsEmpty(ac text)
    {
        return *(char*)GetString(text) == '\0';
    }

    internal static unsafe void SetString(ac* text, char* value)
    {
        Module1.CStringDestruct(text);
        if (value != null && *value != '\0')
        {
            int length = new string(value).Length;
            char* copy = (char*)Module1.@new((uint)(length + 1) * 2);
            Buffer.MemoryCopy(value, copy, length * 2, length * 2);
            *(int*)text = (int)copy;
        }
    }

    internal static unsafe void* AtlCRTAlloc(uint size)
    {
        return Module1.@new(size);
    }

    internal static unsafe void* AtlCRTAllocW(uint size)
    {
        return Module1.@new(size);
    }
}

internal partial class Module1
{
    // CStringW destructor
    internal static unsafe void CStringDestruct(ATL.ac* text)
    {
        free(*(int*)text);
        *(int*)text = 0;
    }

    // CStringW operator LPCWSTR
    internal static unsafe char* CStringGetString(ATL.ae* text)
    {
        return (char*)ATL.GetString(*(ATL.ac*)text);
    }

    // CStringW::Empty
    internal static unsafe void CStringEmpty(ATL.ae* text)
    {
        CStringDestruct((ATL.ac*)text);
    }

    internal static void AfxThrowInvalidArgException()
    {
        throw new CInvalidArgException();
    }

    internal static unsafe void AfxThrowArchiveException(int cause, char* fileName)
    {
        throw new CArchiveException(cause, fileName == null ? null : new string(fileName));
    }

    // CArchive constructor over a stream; loading sets bit 0 of the flags
    internal static unsafe void ArchiveConstruct(CaptureCore.CArchive* archive, Stream stream, bool loading)
    {
        *(int*)archive = (int)GCHandle.ToIntPtr(GCHandle.Alloc(stream));
        *(int*)((byte*)archive + 24) = loading ? 1 : 0;
    }

    // CArchive destructor: flushes its stream and lets it go
    internal static unsafe void ArchiveDestruct(CaptureCore.CArchive* archive)
    {
        GCHandle handle = GCHandle.FromIntPtr((IntPtr)(*(int*)archive));
        ((Stream)handle.Target).Flush();
        handle.Free();
        *(int*)archive = 0;
    }

    static unsafe Stream ArchiveStream(CaptureCore.CArchive* archive)
    {
        return (Stream)GCHandle.FromIntPtr((IntPtr)(*(int*)archive)).Target;
    }

    // CArchive::Read: the bytes read, fewer at the end of the stream
    internal static unsafe uint ArchiveRead(CaptureCore.CArchive* archive, void* buffer, uint count)
    {
        byte[] bytes = new byte[count];
        int total = 0;
        int read;
        while (total < count && (read = ArchiveStream(archive).Read(bytes, total, (int)count - total)) > 0)
        {
            total += read;
        }
        Marshal.Copy(bytes, 0, (IntPtr)buffer, total);
        return (uint)total;
    }

    // CArchive::Write
    internal static unsafe void ArchiveWrite(CaptureCore.CArchive* archive, void* buffer, uint count)
    {
        byte[] bytes = new byte[count];
        Marshal.Copy((IntPtr)buffer, bytes, 0, (int)count);
        ArchiveStream(archive).Write(bytes, 0, (int)count);
    }

    // CArchive::ReadCount: a WORD, or 0xFFFF and a DWORD
    internal static unsafe uint ArchiveReadCount(CaptureCore.CArchive* archive)
    {
        ushort shortCount;
        if (ArchiveRead(archive, &shortCount, 2) != 2)
        {
            AfxThrowArchiveException(3, null);
        }
        if (shortCount != 0xFFFF)
        {
            return shortCount;
        }
        uint count;
        if (ArchiveRead(archive, &count, 4) != 4)
        {
            AfxThrowArchiveException(3, null);
        }
        return count;
    }

    // CArchive::WriteCount
    internal static unsafe void ArchiveWriteCount(CaptureCore.CArchive* archive, uint count)
    {
        if (count < 0xFFFF)
        {
            ushort shortCount = (ushort)count;
            ArchiveWrite(archive, &shortCount, 2);
        }
        else
        {
            ushort escape = 0xFFFF;
            ArchiveWrite(archive, &escape, 2);
            ArchiveWrite(archive, &count, 4);
        }
    }

    // CArray<ProfileData>::SetSize: elements of 52 bytes, new ones zeroed
    internal static unsafe void ProfileArraySetSize(CArray_ProfileData* array, int newSize, int growBy)
    {
        const int elementSize = 52;
        int* fields = (int*)array;
        if (newSize < 0)
        {
            AfxThrowInvalidArgException();
        }
        if (growBy >= 0)
        {
            fields[4] = growBy;
        }
        if (newSize == 0)
        {
            free(fields[1]);
            fields[1] = 0;
            fields[2] = 0;
            fields[3] = 0;
            return;
        }
        if (newSize > fields[3])
        {
            byte* data = (byte*)@new((uint)(newSize * elementSize));
            if (fields[1] != 0)
            {
                Buffer.MemoryCopy((void*)(uint)fields[1], data, newSize * elementSize, fields[2] * elementSize);
                free(fields[1]);
            }
            fields[1] = (int)data;
            fields[3] = newSize;
        }
        else if (newSize > fields[2])
        {
            byte* data = (byte*)(uint)fields[1];
            for (int index = fields[2] * elementSize; index < newSize * elementSize; index++)
            {
                data[index] = 0;
            }
        }
        fields[2] = newSize;
    }
}
