/*
 * Keeps managed objects reachable from native structures by storing a GCHandle value as an int in
 * the first four bytes of each handle struct and reaching the object through that handle. Every
 * holder follows one lifecycle: Alloc writes a new handle with no target into the slot, Set makes
 * an object the handle's target, Get and the Get...Object variants cast the target back to the
 * expected type, and Free releases the handle and writes 0 into the slot. The slot is the state
 * these calls share, so Get and Set need Alloc to have run first and Free not to have run yet. The
 * Destroy...Holder methods forward to the matching Free.
 */
using System;
using System.Runtime.InteropServices;
using PostProcessing;

internal partial class Module1
{
    /// <summary>
    /// Reads the int at the start of the struct p points to, turns it back into a GCHandle and
    /// returns its target as IPostProcessing. A slot whose target was never set yields null,
    /// because Alloc creates the handle without a target. A target of another type makes the cast
    /// throw.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IPostProcessing GetPostProcessingObject(PostProcessingDeviceManaged_Handle* p)
    {
        IPostProcessing q;
        // The int is widened to an IntPtr so it can go through GCHandle's explicit conversion. The
        // slot must still hold the value Alloc wrote, not the 0 that Free leaves behind.
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        // Reading Target neither frees nor changes the handle, so the object stays rooted after
        // the call returns.
        q = ((IPostProcessing)(gch.Target));
        return q;
    }

    /// <summary>
    /// Replaces the target of the handle already in the slot, which keeps q alive for as long as
    /// the handle exists. Passing null drops the reference but leaves the handle allocated, so Free
    /// is still needed.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static PostProcessingDeviceManaged_Handle* SetPostProcessing(PostProcessingDeviceManaged_Handle* p, IPostProcessing q)
    {
        PostProcessingDeviceManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        // Assigning through the local copy is enough because GCHandle only wraps the handle value.
        // The runtime keeps the target in the handle itself, not in gch, so the change is seen by
        // every later Get on the same slot.
        gch.Target = ((IPostProcessing)(q));
        // p comes back unchanged so a caller can pass the result straight on. The slot value is
        // never rewritten by Set.
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle first and only then writes 0 into the slot. A freed struct can then be
    /// told apart from one that still holds a handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreePostProcessing(PostProcessingDeviceManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        // After Free the old target is no longer rooted and the handle value must not be used
        // again. Zeroing the slot right afterwards keeps that stale value from being read back.
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Creates a handle with no target and stores its value, cast to int, in the slot. Any value
    /// already there is overwritten without being freed, so Alloc belongs before Set and after any
    /// earlier Free. Example: Alloc, then Set with object A, then Get returns A. After Free the
    /// slot reads 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static PostProcessingDeviceManaged_Handle* AllocPostProcessing(PostProcessingDeviceManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        // Returns the same pointer it was given, now carrying a live handle with a null target.
        return p;
    }

    /// <summary>
    /// Same read path as GetPostProcessingObject, cast to PlaybackDeviceProvider. It returns null
    /// until Set has stored an object.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static PlaybackDeviceProvider GetPlaybackDeviceProvider(PlaybackDeviceProviderManaged_Handle* p)
    {
        PlaybackDeviceProvider q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((PlaybackDeviceProvider)(gch.Target));
        return q;
    }

    /// <summary>
    /// Makes q the target of the slot's existing handle and returns p. It needs a prior Alloc,
    /// since it converts whatever int the slot holds.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static PlaybackDeviceProviderManaged_Handle* SetPlaybackDeviceProvider(PlaybackDeviceProviderManaged_Handle* p, PlaybackDeviceProvider q)
    {
        PlaybackDeviceProviderManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((PlaybackDeviceProvider)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle, then zeroes the slot. A second Free on the same struct would try to
    /// convert 0 back to a handle, so each Alloc pairs with exactly one Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreePlaybackDeviceProvider(PlaybackDeviceProviderManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Writes a fresh handle with no target into the slot and returns p. Call it once per struct
    /// before Set or Get.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static PlaybackDeviceProviderManaged_Handle* AllocPlaybackDeviceProvider(PlaybackDeviceProviderManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the DriverChecker that the slot's handle points at, or null before any Set.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DriverChecker GetDriverChecker(DriverCheckerManaged_Handle* p)
    {
        DriverChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((DriverChecker)(gch.Target));
        return q;
    }

    /// <summary>
    /// Reads the slot exactly as GetDriverChecker does, so for the same struct both calls return
    /// the same object.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DriverChecker GetDriverCheckerObject(DriverCheckerManaged_Handle* p)
    {
        DriverChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((DriverChecker)(gch.Target));
        return q;
    }

    /// <summary>
    /// Changes only the handle's target. The struct keeps the same handle value, so earlier readers
    /// of the slot stay valid.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static DriverCheckerManaged_Handle* SetDriverChecker(DriverCheckerManaged_Handle* p, DriverChecker q)
    {
        DriverCheckerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((DriverChecker)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle and clears the slot to 0. After this, the Get and Set calls for this
    /// struct need a new Alloc before use.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeDriverChecker(DriverCheckerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Allocates the handle that the other DriverChecker calls read from the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DriverCheckerManaged_Handle* AllocDriverChecker(DriverCheckerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Converts the stored int to a GCHandle and casts its target to CaptureCoreAsyncer. It yields
    /// null if nothing has been set.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreAsyncer GetCaptureCoreAsyncer(CaptureCoreAsyncerManaged_Handle* p)
    {
        CaptureCoreAsyncer q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreAsyncer)(gch.Target));
        return q;
    }

    /// <summary>
    /// Roots q through the slot's handle, replacing any earlier target, which then becomes
    /// collectable unless referenced elsewhere.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static CaptureCoreAsyncerManaged_Handle* SetCaptureCoreAsyncer(CaptureCoreAsyncerManaged_Handle* p, CaptureCoreAsyncer q)
    {
        CaptureCoreAsyncerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCoreAsyncer)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, in that order, so the value is read before it is
    /// cleared.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeCaptureCoreAsyncer(CaptureCoreAsyncerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Stores a new targetless handle. An earlier handle still in the slot would be overwritten
    /// without being released.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreAsyncerManaged_Handle* AllocCaptureCoreAsyncer(CaptureCoreAsyncerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the handle's target as SystemDefaultPlaybackDeviceResetterManaged, or null before
    /// Set.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged GetSystemDefaultPlaybackDeviceResetter(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        SystemDefaultPlaybackDeviceResetterManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((SystemDefaultPlaybackDeviceResetterManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Identical read to GetSystemDefaultPlaybackDeviceResetter: same slot, same cast, same result.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged GetSystemDefaultPlaybackDeviceResetterObject(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        SystemDefaultPlaybackDeviceResetterManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((SystemDefaultPlaybackDeviceResetterManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Sets the target of the handle in the slot. Passing null unroots the previous object while
    /// keeping the handle.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged_Handle* SetSystemDefaultPlaybackDeviceResetter(SystemDefaultPlaybackDeviceResetterManaged_Handle* p, SystemDefaultPlaybackDeviceResetterManaged q)
    {
        SystemDefaultPlaybackDeviceResetterManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((SystemDefaultPlaybackDeviceResetterManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle, then writes 0 so the struct no longer refers to it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeSystemDefaultPlaybackDeviceResetter(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Writes a fresh handle into the slot. Pair it with one later Free.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static SystemDefaultPlaybackDeviceResetterManaged_Handle* AllocSystemDefaultPlaybackDeviceResetter(SystemDefaultPlaybackDeviceResetterManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Casts the target of the handle held in the struct to HookingVideoRecorderManaged. A target
    /// of another type makes the cast throw.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static HookingVideoRecorderManaged GetHookingVideoRecorder(HookingVideoRecorderManager_Handle* p)
    {
        HookingVideoRecorderManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((HookingVideoRecorderManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Stores q as the handle's target and returns the same struct pointer.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static HookingVideoRecorderManager_Handle* SetHookingVideoRecorder(HookingVideoRecorderManager_Handle* p, HookingVideoRecorderManaged q)
    {
        HookingVideoRecorderManager_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((HookingVideoRecorderManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. The slot must hold a live handle, not 0.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void FreeHookingVideoRecorder(HookingVideoRecorderManager_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Gives the struct a handle with a null target, ready for SetHookingVideoRecorder.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static HookingVideoRecorderManager_Handle* AllocHookingVideoRecorder(HookingVideoRecorderManager_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Reads the int handle from the struct and returns its target as EqualizersManagerManaged.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EqualizersManagerManaged GetEqualizersManager(EqualizersManagerManaged_Handle* p)
    {
        EqualizersManagerManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((EqualizersManagerManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Keeps q alive through the slot's handle until a later Set replaces it or Free runs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static EqualizersManagerManaged_Handle* SetEqualizersManager(EqualizersManagerManaged_Handle* p, EqualizersManagerManaged q)
    {
        EqualizersManagerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((EqualizersManagerManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle and resets the slot to 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeEqualizersManager(EqualizersManagerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Allocates the handle used by the other EqualizersManager calls. The slot's previous content
    /// is discarded.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EqualizersManagerManaged_Handle* AllocEqualizersManager(EqualizersManagerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the EncodingBackendManaged rooted by the struct's handle, or null before Set.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EncodingBackendManaged GetEncodingBackend(EncodingBackendManaged_Handle* p)
    {
        EncodingBackendManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((EncodingBackendManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Replaces the handle's target with q. The returned pointer equals p.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static EncodingBackendManaged_Handle* SetEncodingBackend(EncodingBackendManaged_Handle* p, EncodingBackendManaged q)
    {
        EncodingBackendManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((EncodingBackendManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle and zeroes its slot. Get or Set on this struct afterwards would convert 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeEncodingBackend(EncodingBackendManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Creates a targetless handle and stores it in the struct's first four bytes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static EncodingBackendManaged_Handle* AllocEncodingBackend(EncodingBackendManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Converts the slot to a GCHandle and casts its target to MediaFileFactoryManaged.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MediaFileFactoryManaged GetMediaFileFactory(MediaFileFactoryManaged_Handle* p)
    {
        MediaFileFactoryManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((MediaFileFactoryManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Points the slot's handle at q. The handle value in the struct is unchanged.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static MediaFileFactoryManaged_Handle* SetMediaFileFactory(MediaFileFactoryManaged_Handle* p, MediaFileFactoryManaged q)
    {
        MediaFileFactoryManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((MediaFileFactoryManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle before writing 0 into the slot.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void FreeMediaFileFactory(MediaFileFactoryManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Writes a new handle into the slot. It must come before any Set or Get on this struct.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MediaFileFactoryManaged_Handle* AllocMediaFileFactory(MediaFileFactoryManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the TagsReaderFactoryManaged held through the slot, or null if none has been set.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static TagsReaderFactoryManaged GetTagsReaderFactory(TagsReaderFactoryManaged_Handle* p)
    {
        TagsReaderFactoryManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((TagsReaderFactoryManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Sets the handle's target to q. Assigning null frees the object for collection while keeping
    /// the handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static TagsReaderFactoryManaged_Handle* SetTagsReaderFactory(TagsReaderFactoryManaged_Handle* p, TagsReaderFactoryManaged q)
    {
        TagsReaderFactoryManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((TagsReaderFactoryManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle and clears the slot to 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeTagsReaderFactory(TagsReaderFactoryManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Allocates a handle with no target for this struct and returns p.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static TagsReaderFactoryManaged_Handle* AllocTagsReaderFactory(TagsReaderFactoryManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Casts the handle's target to CaptureCoreTextProvider and returns it without changing the
    /// handle.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreTextProvider GetCaptureCoreTextProvider(CaptureCoreTextProviderManaged_Handle* p)
    {
        CaptureCoreTextProvider q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreTextProvider)(gch.Target));
        return q;
    }

    /// <summary>
    /// Makes q the target of the existing handle and returns p for chaining.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static CaptureCoreTextProviderManaged_Handle* SetCaptureCoreTextProvider(CaptureCoreTextProviderManaged_Handle* p, CaptureCoreTextProvider q)
    {
        CaptureCoreTextProviderManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCoreTextProvider)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle and zeroes the slot. It must run at most once per Alloc.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void FreeCaptureCoreTextProvider(CaptureCoreTextProviderManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Stores a new targetless handle, overwriting whatever the slot held.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreTextProviderManaged_Handle* AllocCaptureCoreTextProvider(CaptureCoreTextProviderManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Reads the ProxyRetrieverManaged rooted by the struct's handle.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static ProxyRetrieverManaged GetProxyRetriever(ProxyRetrieverManaged_Handle* p)
    {
        ProxyRetrieverManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((ProxyRetrieverManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Replaces the handle's target. Earlier targets stay alive only if something else references
    /// them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static ProxyRetrieverManaged_Handle* SetProxyRetriever(ProxyRetrieverManaged_Handle* p, ProxyRetrieverManaged q)
    {
        ProxyRetrieverManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((ProxyRetrieverManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle, then writes 0 so the freed value cannot be read back.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeProxyRetriever(ProxyRetrieverManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Creates the handle that Get and Set for ProxyRetriever read from the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static ProxyRetrieverManaged_Handle* AllocProxyRetriever(ProxyRetrieverManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the CaptureCoreLicenseChecker target of the slot's handle, or null before Set.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreLicenseChecker GetCaptureCoreLicenseChecker(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        CaptureCoreLicenseChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreLicenseChecker)(gch.Target));
        return q;
    }

    /// <summary>
    /// Same slot read and cast as GetCaptureCoreLicenseChecker, returning the same object.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreLicenseChecker GetCaptureCoreLicenseCheckerObject(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        CaptureCoreLicenseChecker q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCoreLicenseChecker)(gch.Target));
        return q;
    }

    /// <summary>
    /// Stores q as the handle's target. The struct keeps its handle value.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static CaptureCoreLicenseCheckerManaged_Handle* SetCaptureCoreLicenseChecker(CaptureCoreLicenseCheckerManaged_Handle* p, CaptureCoreLicenseChecker q)
    {
        CaptureCoreLicenseCheckerManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCoreLicenseChecker)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. DestroyCaptureCoreLicenseCheckerHolder reaches here
    /// too.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeCaptureCoreLicenseChecker(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target and stores it in the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCoreLicenseCheckerManaged_Handle* AllocCaptureCoreLicenseChecker(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Casts the handle's target to CaptureCore.UserDataEventsManaged and returns it.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.UserDataEventsManaged GetUserDataEvents(UserDataEventsManaged_Handle* p)
    {
        CaptureCore.UserDataEventsManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.UserDataEventsManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Reads exactly as GetUserDataEvents does. Both return the same object for one struct.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.UserDataEventsManaged GetUserDataEventsObject(UserDataEventsManaged_Handle* p)
    {
        CaptureCore.UserDataEventsManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.UserDataEventsManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Points the slot's handle at q and returns the unchanged pointer.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static UserDataEventsManaged_Handle* SetUserDataEvents(UserDataEventsManaged_Handle* p, CaptureCore.UserDataEventsManaged q)
    {
        UserDataEventsManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((CaptureCore.UserDataEventsManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle and writes 0. DestroyUserDataEventsHolder forwards to this method.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeUserDataEvents(UserDataEventsManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Writes a fresh targetless handle into the slot for the UserDataEvents calls.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static UserDataEventsManaged_Handle* AllocUserDataEvents(UserDataEventsManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the DownloaderManaged held through the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DownloaderManaged GetDownloader(DownloaderManaged_Handle* p)
    {
        DownloaderManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((DownloaderManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Sets the handle's target to q. Passing null unroots the previous object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static DownloaderManaged_Handle* SetDownloader(DownloaderManaged_Handle* p, DownloaderManaged q)
    {
        DownloaderManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((DownloaderManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle, then clears the slot to 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeDownloader(DownloaderManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Allocates the handle for this struct. A handle already stored there is overwritten, not
    /// released.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static DownloaderManaged_Handle* AllocDownloader(DownloaderManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Converts the stored int and casts the target to UrlResolverManaged, yielding null before
    /// Set.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static UrlResolverManaged GetUrlResolver(UrlResolverManaged_Handle* p)
    {
        UrlResolverManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((UrlResolverManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Replaces the target of the slot's handle and returns p.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static UrlResolverManaged_Handle* SetUrlResolver(UrlResolverManaged_Handle* p, UrlResolverManaged q)
    {
        UrlResolverManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((UrlResolverManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle and zeroes the slot, in that order.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void FreeUrlResolver(UrlResolverManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Creates a new targetless handle in the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static UrlResolverManaged_Handle* AllocUrlResolver(UrlResolverManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Returns the IdGeneratorManaged rooted by the struct's handle.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IdGeneratorManaged GetIdGenerator(IdGeneratorManaged_Handle* p)
    {
        IdGeneratorManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((IdGeneratorManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Makes q the handle's target. The slot value stays the same.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static IdGeneratorManaged_Handle* SetIdGenerator(IdGeneratorManaged_Handle* p, IdGeneratorManaged q)
    {
        IdGeneratorManaged_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((IdGeneratorManaged)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Frees the handle and writes 0. DestroyIdGeneratorHolder calls this.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeIdGenerator(IdGeneratorManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Writes a new handle with no target into the slot and returns p.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IdGeneratorManaged_Handle* AllocIdGenerator(IdGeneratorManaged_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Casts the handle's target to MetaWebEx.IMetaWebEx. Any object implementing that interface
    /// passes the cast.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MetaWebEx.IMetaWebEx GetMetaWebEx(IMetaWebEx_Handle* p)
    {
        MetaWebEx.IMetaWebEx q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((MetaWebEx.IMetaWebEx)(gch.Target));
        return q;
    }

    /// <summary>
    /// Same read as GetMetaWebEx, so both give the same object for one struct.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static MetaWebEx.IMetaWebEx GetMetaWebExObject(IMetaWebEx_Handle* p)
    {
        MetaWebEx.IMetaWebEx q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((MetaWebEx.IMetaWebEx)(gch.Target));
        return q;
    }

    /// <summary>
    /// Stores q as the handle's target and returns p.
    /// </summary>
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static IMetaWebEx_Handle* SetMetaWebEx(IMetaWebEx_Handle* p, MetaWebEx.IMetaWebEx q)
    {
        IMetaWebEx_Handle* r;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Target = ((MetaWebEx.IMetaWebEx)(q));
        r = p;
        return r;
    }

    /// <summary>
    /// Releases the handle and resets the slot to 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeMetaWebEx(IMetaWebEx_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }

    /// <summary>
    /// Allocates a targetless handle for the IMetaWebEx slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static IMetaWebEx_Handle* AllocMetaWebEx(IMetaWebEx_Handle* p)
    {
        *(int*)p = (int)((IntPtr)GCHandle.Alloc((null))).ToPointer();
        return p;
    }

    /// <summary>
    /// Forwards to FreeIdGenerator, so it carries the same rule: one call per Alloc, on a slot that
    /// is not 0.
    /// </summary>
    internal unsafe static void DestroyIdGeneratorHolder(IdGeneratorManaged_Handle* p)
    {
        FreeIdGenerator(p);
    }

    /// <summary>
    /// Forwards to FreeCaptureCoreLicenseChecker, which releases the handle and zeroes the slot.
    /// </summary>
    internal unsafe static void DestroyCaptureCoreLicenseCheckerHolder(CaptureCoreLicenseCheckerManaged_Handle* p)
    {
        FreeCaptureCoreLicenseChecker(p);
    }

    /// <summary>
    /// Forwards to FreeUserDataEvents. Calling it on a slot already freed would convert 0 back to a
    /// handle.
    /// </summary>
    internal unsafe static void DestroyUserDataEventsHolder(UserDataEventsManaged_Handle* p)
    {
        FreeUserDataEvents(p);
    }

    /// <summary>
    /// Reads the slot's handle and casts its target to CaptureCore.CaptureCoreManaged. The struct
    /// must hold a live handle.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.CaptureCoreManaged GetCaptureCoreManaged(CaptureCoreManaged_Handle* p)
    {
        CaptureCore.CaptureCoreManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.CaptureCoreManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Same slot read and cast as GetCaptureCoreManaged, returning the same object.
    /// </summary>
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static CaptureCore.CaptureCoreManaged GetCaptureCoreManagedObject(CaptureCoreManaged_Handle* p)
    {
        CaptureCore.CaptureCoreManaged q;
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        q = ((CaptureCore.CaptureCoreManaged)(gch.Target));
        return q;
    }

    /// <summary>
    /// Frees the CaptureCoreManaged handle and zeroes the slot. The slot must still hold a live
    /// handle, not 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Security.SecurityCriticalAttribute()]
    internal unsafe static void FreeCaptureCoreManaged(CaptureCoreManaged_Handle* p)
    {
        IntPtr ip = new IntPtr(*(int*)p);
        GCHandle gch = ((GCHandle)ip);
        gch.Free();
        *(int*)p = 0;
    }
}
