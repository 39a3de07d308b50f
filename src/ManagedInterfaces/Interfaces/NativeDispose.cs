using System;

// The NativeDispose parts of the wrappers that own a native object: it is deleted once.

internal partial class UrlResolverManaged
{
    private unsafe void NativeDispose()
    {
        if (m_pNative != null)
        {
            Operators.Delete(m_pNative);
            m_pNative = null;
        }
        GC.KeepAlive(this);
    }
}

internal partial class SystemDefaultPlaybackDeviceResetterManaged
{
    private unsafe void NativeDispose()
    {
        if (m_pDefaultPlaybackDeviceResetter != null)
        {
            Operators.Delete(m_pDefaultPlaybackDeviceResetter);
            m_pDefaultPlaybackDeviceResetter = null;
        }
        GC.KeepAlive(this);
    }
}
