// Stand-in for the Win32 functions the native half calls (kernel32: WideCharToMultiByte, GetLastError, DeleteFileW,
// InitializeCriticalSectionAndSpinCount, FreeLibrary) and the Win32 structs it names. Each does the real work here.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 24)] public struct _RTL_CRITICAL_SECTION { }

[StructLayout(LayoutKind.Sequential, Pack = 2)]
public struct tWAVEFORMATEX
{
    public ushort FormatTag;
    public ushort Channels;
    public uint SamplesPerSec;
    public uint AvgBytesPerSec;
    public ushort BlockAlign;
    public ushort BitsPerSample;
    public ushort Size;
}

internal partial class Module1
{
    const uint ERROR_FILE_NOT_FOUND = 2;
    const uint ERROR_ACCESS_DENIED = 5;
    const uint ERROR_INVALID_PARAMETER = 87;
    const uint ERROR_INSUFFICIENT_BUFFER = 122;

    [ThreadStatic]
    static uint lastError;

    [DllImport("libdl.so.2", EntryPoint = "dlclose")]
    static extern int CloseModule(IntPtr handle);

    internal static uint GetLastError()
    {
        return lastError;
    }

    // converts nLength UTF-16 units (the count includes the terminator when the caller counted it) into the code page;
    // with no destination it answers the bytes needed; an unknown code page fails with ERROR_INVALID_PARAMETER
    internal static unsafe int WideCharToMultiByte(uint codePage, uint flags, char* wideText, int nLength, int destination, int destinationLength, int defaultChar, int usedDefaultChar)
    {
        Encoding encoding;
        try
        {
            encoding = codePage == 0 ? Encoding.Default : Encoding.GetEncoding((int)codePage);
        }
        catch (Exception exception) when (exception is ArgumentException || exception is NotSupportedException)
        {
            lastError = ERROR_INVALID_PARAMETER;
            return 0;
        }
        if (nLength < 0)
        {
            nLength = new string(wideText).Length + 1;
        }
        int needed = encoding.GetByteCount(wideText, nLength);
        if (destinationLength == 0)
        {
            return needed;
        }
        if (destinationLength < needed)
        {
            lastError = ERROR_INSUFFICIENT_BUFFER;
            return 0;
        }
        return encoding.GetBytes(wideText, nLength, (byte*)(uint)destination, destinationLength);
    }

    internal static unsafe int DeleteFileW(char* fileName)
    {
        string path = new string(fileName);
        if (!File.Exists(path))
        {
            lastError = ERROR_FILE_NOT_FOUND;
            return 0;
        }
        try
        {
            File.Delete(path);
        }
        catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException)
        {
            lastError = ERROR_ACCESS_DENIED;
            return 0;
        }
        return 1;
    }

    // 32-bit RTL_CRITICAL_SECTION: DebugInfo, LockCount, RecursionCount, OwningThread, LockSemaphore, SpinCount
    internal static unsafe int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* criticalSection, uint spinCount)
    {
        if (criticalSection == null)
        {
            lastError = ERROR_INVALID_PARAMETER;
            return 0;
        }
        int* fields = (int*)criticalSection;
        fields[0] = 0;
        fields[1] = -1;
        fields[2] = 0;
        fields[3] = 0;
        fields[4] = 0;
        fields[5] = (int)spinCount;
        return 1;
    }

    // releases a pointer that its holder owns
    internal static unsafe void ReleaseOwnedPointer(int p)
    {
        free(p);
    }

    // FreeLibrary of a module handle
    internal static void FreeLibrary(int moduleHandle)
    {
        CloseModule((IntPtr)moduleHandle);
    }
}
