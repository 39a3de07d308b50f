/*
 * Holds a native hooking video recorder pointer and a listener pointer, and follows the dispose
 * pattern with both paths ending in NativeDispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal class HookingVideoRecorderManaged : MetaWebEx.IHookingVideoRecorder, IDisposable
{
    private unsafe IHookingVideoRecorder* m_pHookingVideoRecorder;
    private unsafe CHookingVideoRecorderListenerNative* m_pListener;

    //
    // Constructor and destructor
    //
    public unsafe HookingVideoRecorderManaged(IHookingVideoRecorder* pHookingVideoRecorder)
    {
        // Stored as given, without a null check.
        m_pHookingVideoRecorder = pHookingVideoRecorder;
        m_pListener = null;
    }


    #region IDispose

    //
    // Finalizer
    //
    ~HookingVideoRecorderManaged()
    {
        Dispose(false);
    }

    //
    // Helpers
    //
    private void ManagedDispose()
    {
        NativeDispose();
    }

    private unsafe void NativeDispose()
    {
        // Only the recorder pointer is cleared. Nothing is called on the native recorder, and
        // m_pListener is left as it is.
        m_pHookingVideoRecorder = null;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.I1)] bool bDisposing)
    {
        if (bDisposing)
        {
            ManagedDispose();
        }
        else
        {
            NativeDispose();
        }
    }

    public sealed override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}
