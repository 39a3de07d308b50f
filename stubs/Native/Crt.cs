// Stand-in for what the native half got from MSVC's CRT (operator new/delete, malloc family, the invalid-parameter
// handler) and the allocation helpers of ATL and the STL allocators built on it.
// The capture core keeps native pointers in 32-bit ints, and turns some back with a sign (`(sbyte*)*(int*)p`), so
// every block lies below 2 GB, where a 32-bit Windows process has its memory: each one is its own anonymous mapping,
// asked of libc's mmap at a low address (MAP_FIXED_NOREPLACE: never over another mapping), with its size kept in
// front of it. malloc's family answers null when it has no memory; operator new throws.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    const int PROT_READ_WRITE = 3;
    const int MAP_PRIVATE_ANONYMOUS_FIXED_NOREPLACE = 0x02 | 0x20 | 0x100000;
    const int BlockHeader = 16;
    const ulong LowMemoryStart = 0x10000000;
    const ulong LowMemoryEnd = 0x80000000;

    static ulong s_nextLowAddress = LowMemoryStart;

    [DllImport("libc", EntryPoint = "mmap", SetLastError = true)]
    static extern IntPtr LowMemoryMap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

    [DllImport("libc", EntryPoint = "munmap", SetLastError = true)]
    static extern int LowMemoryUnmap(IntPtr address, UIntPtr length);

    // operator new: a zeroed block below 2 GB
    internal static unsafe void* @new(uint size)
    {
        void* block = LowMemoryAllocate(size);
        if (block == null)
        {
            throw new OutOfMemoryException("no memory below 2 GB for " + size + " bytes");
        }
        return block;
    }

    // a zeroed block at the next free low address that holds it whole, null when there is none
    static unsafe void* LowMemoryAllocate(ulong size)
    {
        ulong total = size + BlockHeader;
        ulong pageSize = (ulong)Environment.SystemPageSize;
        ulong span = (total + pageSize - 1) / pageSize * pageSize;
        lock (typeof(Module1))
        {
            for (ulong tried = 0; span <= LowMemoryEnd - LowMemoryStart && tried < LowMemoryEnd - LowMemoryStart; tried += pageSize)
            {
                ulong address = s_nextLowAddress + span <= LowMemoryEnd ? s_nextLowAddress : LowMemoryStart;
                s_nextLowAddress = address + pageSize;
                IntPtr block = LowMemoryMap((IntPtr)(long)address, (UIntPtr)total, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS_FIXED_NOREPLACE, -1, IntPtr.Zero);
                if (block == new IntPtr(-1))
                {
                    continue;
                }
                if ((ulong)block.ToInt64() != address)
                {
                    LowMemoryUnmap(block, (UIntPtr)total);
                    continue;
                }
                s_nextLowAddress = address + span;
                *(ulong*)block = total;
                return (byte*)block + BlockHeader;
            }
        }
        return null;
    }

    // the size that was asked for the block p
    internal static unsafe uint BlockSize(void* p)
    {
        return (uint)(*(ulong*)((byte*)p - BlockHeader) - BlockHeader);
    }

    internal static unsafe void free(void* p)
    {
        if (p == null)
        {
            return;
        }
        byte* block = (byte*)p - BlockHeader;
        LowMemoryUnmap((IntPtr)block, (UIntPtr)(*(ulong*)block));
    }

    internal static unsafe void free(int p)
    {
        free((void*)(uint)p);
    }

    // sized operator delete
    internal static unsafe void delete(void* p, uint size)
    {
        free(p);
    }

    internal static unsafe void* calloc(uint count, uint size)
    {
        return LowMemoryAllocate((ulong)count * size);
    }

    // the block grown or shrunk to count * size bytes, what it held kept, the rest zeroed; null (and p kept) when
    // there is no memory for it
    internal static unsafe void* _recalloc(void* p, uint count, uint size)
    {
        ulong newSize = (ulong)count * size;
        byte* result = (byte*)LowMemoryAllocate(newSize);
        if (result != null && p != null)
        {
            Buffer.MemoryCopy(p, result, newSize, Math.Min(BlockSize(p), newSize));
            free(p);
        }
        return result;
    }

    internal static void _invalid_parameter_noinfo_noreturn()
    {
        throw new ArgumentException("invalid parameter passed to a CRT function");
    }
}

internal static class Operators
{
    internal static unsafe void Delete(void* p)
    {
        Module1.free(p);
    }
}

namespace std
{
    internal static class MemoryAlloc
    {
        internal static unsafe void DeleteN(void* p)
        {
            Module1.free(p);
        }
    }
}
