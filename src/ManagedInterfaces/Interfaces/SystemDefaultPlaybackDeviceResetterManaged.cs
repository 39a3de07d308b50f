/*
 * Holds a native playback device resetter pointer and a flag, and exposes the flag through
 * HasSetDefaultPlaybackDevice. Follows the dispose pattern, in which both Dispose and the
 * finalizer reach NativeDispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using MetaWebEx;

internal partial class SystemDefaultPlaybackDeviceResetterManaged : MetaWebEx.ISystemDefaultPlaybackDeviceResetter, IDisposable
{
    private unsafe CSystemDefaultPlaybackDeviceResetter* m_pDefaultPlaybackDeviceResetter;
    /// <summary>
    /// Defaults to false. HasSetDefaultPlaybackDevice reports it as is, without any native query.
    /// </summary>
    private bool m_hasSetDefaultPlaybackDevice;

    #region IDispose

    //
    // Finalizer
    //
    ~SystemDefaultPlaybackDeviceResetterManaged()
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

    [return: MarshalAs(UnmanagedType.I1)]
    public bool HasSetDefaultPlaybackDevice()
    {
        var value = m_hasSetDefaultPlaybackDevice;
        return value;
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
