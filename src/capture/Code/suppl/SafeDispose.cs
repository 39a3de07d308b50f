// The SafeDispose parts of the encoding and media wrappers: each forgets the native objects it was handed.

partial class AudioVideoMultiplexerManaged
{
    private unsafe void SafeDispose()
    {
        m_pMultiplexer = null;
        m_pListenerNative = null;
    }
}

partial class MediaJoinerManaged
{
    private unsafe void SafeDispose()
    {
        m_pMediaJoiner = null;
        m_pListenerNative = null;
    }
}

partial class VideoResizerManaged
{
    private unsafe void SafeDispose()
    {
        m_pVideoResizer = null;
        m_pListenerNative = null;
    }
}

partial class MediaFileManaged
{
    private unsafe void SafeDispose()
    {
        m_pMediaFile = null;
    }
}

partial class TagsReaderManaged
{
    private unsafe void SafeDispose()
    {
        m_pTagReader = null;
    }
}
