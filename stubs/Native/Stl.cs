// Stand-in for the parts of MSVC's STL and boost that the native half uses: the node and container structs it
// names, std::_Throw_bad_array_new_length, the list and hash-table clean-up, the deque of the frame-rate calculator,
// uninitialized value construction, and boost's shared count release.
using System;
using System.Runtime.InteropServices;

namespace std
{
    internal class length_error : Exception
    {
        public length_error() : base("length error")
        {
        }
    }

    internal class bad_array_new_length : OutOfMemoryException
    {
        public bad_array_new_length() : base("bad array new length")
        {
        }
    }

    public struct bh { [StructLayout(LayoutKind.Sequential, Size = 16)] public struct _Bxty { } }
    public struct bz { [StructLayout(LayoutKind.Sequential, Size = 16)] public struct _Bxty { } }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct bi { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct bj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct da { }
    // unordered map: max load factor at +0, list head at +4, size at +8, buckets at +12, mask at +24, bucket count at +28
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    public struct fk
    {
        [StructLayout(LayoutKind.Sequential, Size = 4)] public struct _Clear_guard { }
    }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct fr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct fu { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct fv { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct fy { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct hl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct hm { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct hn { }
    // list node: next at +0, previous at +4, value after them (28 bytes in all)
    [StructLayout(LayoutKind.Sequential, Size = 28)] public struct hp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct hy { }
    // the frame-rate calculator's deque: proxy at +0, map at +4, map size at +8, offset at +12, size at +16
    [StructLayout(LayoutKind.Sequential, Size = 20)] public struct il { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct im { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct io { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct ip { }
    // list: head node at +0, size at +4
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct jh { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct jl { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct jn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct _Container_proxy { }
}

namespace boost
{
    namespace detail
    {
        // pointer to the counted base: vtable, use count at +4, weak count at +8
        [StructLayout(LayoutKind.Sequential, Size = 4)] public struct shared_count { }
    }

    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct dp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct fl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct fn { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct fo { }
}

namespace g
{
    public struct __clr_placement_new_t { }
}

internal partial class Module1
{
    internal static void ThrowBadArrayNewLength()
    {
        throw new std.bad_array_new_length();
    }

    // sp_counted_base::release: the last use and the last weak reference free the counted block
    internal static unsafe void SpCountedBaseRelease(int pi)
    {
        int* counts = (int*)(uint)pi;
        if (System.Threading.Interlocked.Decrement(ref counts[1]) == 0 && System.Threading.Interlocked.Decrement(ref counts[2]) == 0)
        {
            free(pi);
        }
    }

    // the clear guard of a hash table: clears the table it guards (its nodes freed, its buckets emptied)
    internal static unsafe void HashTableClear(int p)
    {
        int* table = (int*)(uint)p;
        int head = table[1];
        int node = *(int*)(uint)head;
        while (node != head)
        {
            int next = *(int*)(uint)node;
            free(node);
            node = next;
        }
        *(int*)(uint)head = head;
        *(int*)((uint)head + 4) = head;
        table[2] = 0;
        int* buckets = (int*)(uint)table[3];
        for (int index = 0; buckets != null && index < table[7] * 2; index++)
        {
            buckets[index] = head;
        }
    }

    // std::list destructor: its nodes and its head node
    internal static unsafe void ListDestruct(std.jh* list)
    {
        int head = *(int*)list;
        if (head == 0)
        {
            return;
        }
        int node = *(int*)(uint)head;
        while (node != head)
        {
            int next = *(int*)(uint)node;
            free(node);
            node = next;
        }
        free(head);
        *(int*)list = 0;
        *(int*)((byte*)list + 4) = 0;
    }

    // destructors of the owning pointers at +0
    internal static unsafe void UniquePtrDestruct(std.fu* p)
    {
        free(*(int*)p);
        *(int*)p = 0;
    }

    internal static unsafe void UniquePtrDestruct(std.fr* p)
    {
        free(*(int*)p);
        *(int*)p = 0;
    }

    internal static unsafe void UniquePtrDestruct(std.fy* p)
    {
        free(*(int*)p);
        *(int*)p = 0;
    }

    // deque destructor: each block of the map (one 32-byte sample each), the map and the container proxy
    internal static unsafe void DequeDestruct(std.il* p)
    {
        int* fields = (int*)p;
        int* map = (int*)(uint)fields[1];
        for (int index = 0; map != null && index < fields[2]; index++)
        {
            free(map[index]);
        }
        DeallocateBlock(map, (uint)fields[2] * 4);
        free(fields[0]);
        fields[0] = 0;
        fields[1] = 0;
        fields[2] = 0;
        fields[3] = 0;
        fields[4] = 0;
    }

    // std::allocator::deallocate: a block of 4096 bytes or more was aligned by hand (AllocateAlignedBlock), AdjustAlignedBlockToStart finds its start
    static unsafe void DeallocateBlock(void* p, uint bytes)
    {
        if (p != null && bytes >= 4096)
        {
            AdjustAlignedBlockToStart(&p, &bytes);
        }
        delete(p, bytes);
    }

    // NativeObject::Destroy: deletes the object
    internal static unsafe void DeleteNativeObject(std.NativeObject* p)
    {
        delete(p, 16);
    }

    // uninitialized value construction of a range of pointers: null in each 32-bit slot of the native layout
    internal static unsafe CLastNSecAverageCapturedFrameRateCalculator.Sample** ZeroRange(CLastNSecAverageCapturedFrameRateCalculator.Sample** first, CLastNSecAverageCapturedFrameRateCalculator.Sample** last)
    {
        for (int* current = (int*)first; current < (int*)last; current++)
        {
            *current = 0;
        }
        return last;
    }
}
