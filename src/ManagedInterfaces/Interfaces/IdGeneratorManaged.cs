/*
 * Holds a native id generator pointer supplied at construction and follows the dispose pattern,
 * where Dispose and the finalizer both end in NativeDispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal class IdGeneratorManaged : MetaWebEx.IIdGenerator, IDisposable
{
    private unsafe IIdGenerator* m_pIdGenerator;

    //
    // Constructor and destructor
    //
    public unsafe IdGeneratorManaged(IIdGenerator* pIdGenerator)
    {
        m_pIdGenerator = pIdGenerator;
    }


    #region IDispose

    //
    // Finalizer
    //
    ~IdGeneratorManaged()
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
        // Disposal only clears the stored pointer and does not release the native generator, so a
        // repeat dispose just sets null again.
        m_pIdGenerator = null;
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
