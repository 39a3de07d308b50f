/*
 * Holds a native equalizers manager pointer passed to the constructor and follows the dispose
 * pattern, with both dispose paths ending in NativeDispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal class EqualizersManagerManaged : MetaWebEx.IEqualizersManager, IDisposable
{
    private unsafe IEqualizersManager* m_pEqualizersManager;

    //
    // Constructor and destructor
    //
    public unsafe EqualizersManagerManaged(IEqualizersManager* pEqualizersManager)
    {
        // The pointer is stored as given, without a null check.
        m_pEqualizersManager = pEqualizersManager;
    }


    #region IDispose

    //
    // Finalizer
    //
    ~EqualizersManagerManaged()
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
        // Disposal only forgets the pointer; nothing is called on the native manager, and the
        // finalizer path does the same.
        m_pEqualizersManager = null;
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
