// Stand-in for the maker's recording engine plug-in MetaWebEx.dll: the hook engine (audio hook, video
// hook, video frame converter), the callback bases the capture core registers with the hooks, and the
// engine's listener of the hooking video recorder. The hooks keep the callbacks, the injected state, the
// streams a caller announces (with their descriptors) and each stream's state; the frame converter copies
// RGB frames into a tightly packed RGB buffer; the listener keeps what the recorder reports of each stream.

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace MetaWebEx
{
    #region Hook interfaces
    //----------------------------------------------------------
    // IHookEngine
    //----------------------------------------------------------
    public abstract class IHookEngine
    {
        public abstract IAudioHook GetAudioHook();

        public abstract IVideoHook GetVideoHook();

        public abstract IVideoFrameConverter GetVideoFrameConverter();
    }

    //----------------------------------------------------------
    // IAudioHook
    //----------------------------------------------------------
    public abstract class IAudioHook
    {
        public abstract bool Eject();

        public abstract bool IsInjected();

        public abstract void AddCallback(IAudioHookCallback callback);

        public abstract void RemoveCallback(IAudioHookCallback callback);

        public abstract void AddDataCallback(IAudioHookDataCallback dataCallback);

        public abstract void RemoveDataCallback(IAudioHookDataCallback dataCallback);

        public abstract bool UnprepareStream(int id);

        public abstract bool StartStream(int id);

        public abstract bool StopStream(int id);

        public abstract bool GetStreamDesc(int id, ref AudioHookStreamDesc desc);
    }

    //----------------------------------------------------------
    // IVideoHook
    //----------------------------------------------------------
    public abstract class IVideoHook
    {
        public abstract bool Eject();

        public abstract bool IsInjected();

        public abstract void AddCallback(IVideoHookCallback callback);

        public abstract void RemoveCallback(IVideoHookCallback callback);

        public abstract void AddDataCallback(IVideoHookDataCallback dataCallback);

        public abstract void RemoveDataCallback(IVideoHookDataCallback dataCallback);

        public abstract bool PrepareStream(int id, double frameRate);

        public abstract bool UnprepareStream(int id);

        public abstract bool StartStream(int id);

        public abstract bool StopStream(int id);

        public abstract bool GetStreamDesc(int id, ref VideoHookStreamDesc desc);

        public abstract double GetDetectedMovieFramerate();

        public abstract void CaptureSubtitles(bool capture);
    }

    //----------------------------------------------------------
    // IVideoFrameConverter
    //----------------------------------------------------------
    public abstract class IVideoFrameConverter
    {
        public abstract bool ConvertToRgb(IntPtr dst, uint dstSize, ref uint dstWritten, IntPtr src, VideoFrameDesc srcDesc);
    }

    //----------------------------------------------------------
    // IAudioHookCallback
    //----------------------------------------------------------
    public abstract class IAudioHookCallback : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IAudioHookDataCallback
    //----------------------------------------------------------
    public abstract class IAudioHookDataCallback : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IVideoHookCallback
    //----------------------------------------------------------
    public abstract class IVideoHookCallback : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    //----------------------------------------------------------
    // IVideoHookDataCallback
    //----------------------------------------------------------
    public abstract class IVideoHookDataCallback : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
    #endregion

    #region Hook streams
    //----------------------------------------------------------
    // HookStreamState
    //----------------------------------------------------------
    public enum HookStreamState
    {
        Created,
        Prepared,
        Started,
        Stopped,
    }

    //----------------------------------------------------------
    // HookStreams: the streams a hook knows, by id
    //----------------------------------------------------------
    internal class HookStreams<TDesc>
    {
        private readonly Dictionary<int, TDesc> _descs = new Dictionary<int, TDesc>();
        private readonly Dictionary<int, HookStreamState> _states = new Dictionary<int, HookStreamState>();

        public void SetDesc(int id, TDesc desc)
        {
            _descs[id] = desc;
            if (!_states.ContainsKey(id))
            {
                _states[id] = HookStreamState.Created;
            }
        }

        public bool TryGetDesc(int id, out TDesc desc)
        {
            return _descs.TryGetValue(id, out desc);
        }

        public HookStreamState? GetState(int id)
        {
            HookStreamState state;
            return _states.TryGetValue(id, out state) ? state : (HookStreamState?)null;
        }

        // Moves a known stream that is not running into the given state.
        public bool SetStateUnlessStarted(int id, HookStreamState state)
        {
            HookStreamState current;
            if (!_states.TryGetValue(id, out current) || current == HookStreamState.Started)
            {
                return false;
            }
            _states[id] = state;
            return true;
        }

        public bool Stop(int id)
        {
            HookStreamState current;
            if (!_states.TryGetValue(id, out current) || current != HookStreamState.Started)
            {
                return false;
            }
            _states[id] = HookStreamState.Stopped;
            return true;
        }
    }
    #endregion

    #region HookEngine
    //----------------------------------------------------------
    // HookEngine
    //----------------------------------------------------------
    public class HookEngine : IHookEngine
    {
        private readonly AudioHook _audioHook = new AudioHook();
        private readonly VideoHook _videoHook = new VideoHook();
        private readonly VideoFrameConverter _videoFrameConverter = new VideoFrameConverter();

        public override IAudioHook GetAudioHook()
        {
            return _audioHook;
        }

        public override IVideoHook GetVideoHook()
        {
            return _videoHook;
        }

        public override IVideoFrameConverter GetVideoFrameConverter()
        {
            return _videoFrameConverter;
        }
    }
    #endregion

    #region AudioHook
    //----------------------------------------------------------
    // AudioHook
    //----------------------------------------------------------
    public class AudioHook : IAudioHook
    {
        private readonly List<IAudioHookCallback> _callbacks = new List<IAudioHookCallback>();
        private readonly List<IAudioHookDataCallback> _dataCallbacks = new List<IAudioHookDataCallback>();
        private readonly HookStreams<AudioHookStreamDesc> _streams = new HookStreams<AudioHookStreamDesc>();
        private bool _isInjected;

        public IReadOnlyList<IAudioHookCallback> Callbacks
        {
            get { return _callbacks; }
        }

        public IReadOnlyList<IAudioHookDataCallback> DataCallbacks
        {
            get { return _dataCallbacks; }
        }

        public void Inject()
        {
            _isInjected = true;
        }

        public override bool Eject()
        {
            bool wasInjected = _isInjected;
            _isInjected = false;
            return wasInjected;
        }

        public override bool IsInjected()
        {
            return _isInjected;
        }

        public override void AddCallback(IAudioHookCallback callback)
        {
            _callbacks.Add(callback);
        }

        public override void RemoveCallback(IAudioHookCallback callback)
        {
            _callbacks.Remove(callback);
        }

        public override void AddDataCallback(IAudioHookDataCallback dataCallback)
        {
            _dataCallbacks.Add(dataCallback);
        }

        public override void RemoveDataCallback(IAudioHookDataCallback dataCallback)
        {
            _dataCallbacks.Remove(dataCallback);
        }

        // Announces a stream of the hooked process with its descriptor.
        public void SetStreamDesc(int id, AudioHookStreamDesc desc)
        {
            _streams.SetDesc(id, desc);
        }

        public HookStreamState? GetStreamState(int id)
        {
            return _streams.GetState(id);
        }

        public override bool UnprepareStream(int id)
        {
            return _streams.SetStateUnlessStarted(id, HookStreamState.Created);
        }

        public override bool StartStream(int id)
        {
            return _streams.SetStateUnlessStarted(id, HookStreamState.Started);
        }

        public override bool StopStream(int id)
        {
            return _streams.Stop(id);
        }

        public override bool GetStreamDesc(int id, ref AudioHookStreamDesc desc)
        {
            AudioHookStreamDesc known;
            if (!_streams.TryGetDesc(id, out known))
            {
                return false;
            }
            desc = known;
            return true;
        }
    }
    #endregion

    #region VideoHook
    //----------------------------------------------------------
    // VideoHook
    //----------------------------------------------------------
    public class VideoHook : IVideoHook
    {
        private readonly List<IVideoHookCallback> _callbacks = new List<IVideoHookCallback>();
        private readonly List<IVideoHookDataCallback> _dataCallbacks = new List<IVideoHookDataCallback>();
        private readonly HookStreams<VideoHookStreamDesc> _streams = new HookStreams<VideoHookStreamDesc>();
        private readonly Dictionary<int, double> _frameRates = new Dictionary<int, double>();
        private bool _isInjected;
        private double _detectedMovieFramerate;

        public IReadOnlyList<IVideoHookCallback> Callbacks
        {
            get { return _callbacks; }
        }

        public IReadOnlyList<IVideoHookDataCallback> DataCallbacks
        {
            get { return _dataCallbacks; }
        }

        public bool IsCapturingSubtitles { get; private set; }

        public void Inject()
        {
            _isInjected = true;
        }

        public override bool Eject()
        {
            bool wasInjected = _isInjected;
            _isInjected = false;
            return wasInjected;
        }

        public override bool IsInjected()
        {
            return _isInjected;
        }

        public override void AddCallback(IVideoHookCallback callback)
        {
            _callbacks.Add(callback);
        }

        public override void RemoveCallback(IVideoHookCallback callback)
        {
            _callbacks.Remove(callback);
        }

        public override void AddDataCallback(IVideoHookDataCallback dataCallback)
        {
            _dataCallbacks.Add(dataCallback);
        }

        public override void RemoveDataCallback(IVideoHookDataCallback dataCallback)
        {
            _dataCallbacks.Remove(dataCallback);
        }

        // Announces a stream of the hooked process with its descriptor.
        public void SetStreamDesc(int id, VideoHookStreamDesc desc)
        {
            _streams.SetDesc(id, desc);
        }

        public HookStreamState? GetStreamState(int id)
        {
            return _streams.GetState(id);
        }

        // The frame rate the stream was prepared with, 0 when it is not prepared.
        public double GetStreamFrameRate(int id)
        {
            double frameRate;
            return _frameRates.TryGetValue(id, out frameRate) ? frameRate : 0.0;
        }

        public void SetDetectedMovieFramerate(double frameRate)
        {
            _detectedMovieFramerate = frameRate;
        }

        public override bool PrepareStream(int id, double frameRate)
        {
            if (!_streams.SetStateUnlessStarted(id, HookStreamState.Prepared))
            {
                return false;
            }
            _frameRates[id] = frameRate;
            return true;
        }

        public override bool UnprepareStream(int id)
        {
            if (!_streams.SetStateUnlessStarted(id, HookStreamState.Created))
            {
                return false;
            }
            _frameRates.Remove(id);
            return true;
        }

        public override bool StartStream(int id)
        {
            return _streams.SetStateUnlessStarted(id, HookStreamState.Started);
        }

        public override bool StopStream(int id)
        {
            return _streams.Stop(id);
        }

        public override bool GetStreamDesc(int id, ref VideoHookStreamDesc desc)
        {
            VideoHookStreamDesc known;
            if (!_streams.TryGetDesc(id, out known))
            {
                return false;
            }
            desc = known;
            return true;
        }

        public override double GetDetectedMovieFramerate()
        {
            return _detectedMovieFramerate;
        }

        public override void CaptureSubtitles(bool capture)
        {
            IsCapturingSubtitles = capture;
        }
    }
    #endregion

    #region VideoFrameConverter
    //----------------------------------------------------------
    // VideoFrameConverter: copies uncompressed RGB frames (BI_RGB or
    // BI_BITFIELDS, 16/24/32 bits per pixel) row by row into a tightly
    // packed buffer of the same depth; other formats are not converted.
    //----------------------------------------------------------
    public class VideoFrameConverter : IVideoFrameConverter
    {
        private const uint BI_RGB = 0;
        private const uint BI_BITFIELDS = 3;

        public override bool ConvertToRgb(IntPtr dst, uint dstSize, ref uint dstWritten, IntPtr src, VideoFrameDesc srcDesc)
        {
            dstWritten = 0;
            if (dst == IntPtr.Zero || src == IntPtr.Zero || srcDesc == null)
            {
                return false;
            }
            if (srcDesc.FourCc != BI_RGB && srcDesc.FourCc != BI_BITFIELDS)
            {
                return false;
            }
            if (srcDesc.Bpp != 16 && srcDesc.Bpp != 24 && srcDesc.Bpp != 32)
            {
                return false;
            }
            if (srcDesc.Width == 0 || srcDesc.Height == 0)
            {
                return false;
            }

            long rowBytes = (long)srcDesc.Width * (srcDesc.Bpp / 8);
            long pitch = srcDesc.Pitch != 0 ? srcDesc.Pitch : rowBytes;
            long needed = rowBytes * srcDesc.Height;
            if (pitch < rowBytes || needed > dstSize || needed > int.MaxValue)
            {
                return false;
            }
            if (srcDesc.Size != 0 && pitch * ((long)srcDesc.Height - 1) + rowBytes > srcDesc.Size)
            {
                return false;
            }

            byte[] row = new byte[rowBytes];
            for (long y = 0; y < srcDesc.Height; y++)
            {
                Marshal.Copy(new IntPtr(src.ToInt64() + y * pitch), row, 0, row.Length);
                Marshal.Copy(row, 0, new IntPtr(dst.ToInt64() + y * rowBytes), row.Length);
            }
            dstWritten = (uint)needed;
            return true;
        }
    }
    #endregion

    #region HookingVideoRecorderListener
    //----------------------------------------------------------
    // HookingVideoRecorderListener: keeps what the hooking video
    // recorder reports of each stream, by the stream's id; a
    // thumbnail's bytes are copied, its buffer is the recorder's.
    //----------------------------------------------------------
    public class HookingVideoRecorderListener : IHookingVideoRecorderListener
    {
        private readonly HashSet<int> _startedIds = new HashSet<int>();
        private readonly Dictionary<int, long> _recordedDurations = new Dictionary<int, long>();
        private readonly Dictionary<int, ThumbnailProperties> _thumbnailProperties = new Dictionary<int, ThumbnailProperties>();
        private readonly Dictionary<int, byte[]> _thumbnails = new Dictionary<int, byte[]>();
        private readonly Dictionary<int, VideoCaptureStatus> _captureStatuses = new Dictionary<int, VideoCaptureStatus>();

        public IReadOnlyCollection<int> StartedIds
        {
            get { return _startedIds; }
        }

        public IReadOnlyDictionary<int, long> RecordedDurationsById
        {
            get { return _recordedDurations; }
        }

        public IReadOnlyDictionary<int, ThumbnailProperties> ThumbnailPropertiesById
        {
            get { return _thumbnailProperties; }
        }

        public IReadOnlyDictionary<int, byte[]> ThumbnailsById
        {
            get { return _thumbnails; }
        }

        public IReadOnlyDictionary<int, VideoCaptureStatus> CaptureStatusesById
        {
            get { return _captureStatuses; }
        }

        public override void OnVideoRecordingStarted(int id)
        {
            _startedIds.Add(id);
        }

        public override void OnVideoRecordingProgress(int id, long recordedDuration)
        {
            _recordedDurations[id] = recordedDuration;
        }

        public override void OnVideoRecordingThumbnailProperties(int id, ThumbnailProperties thumbnailProperties)
        {
            _thumbnailProperties[id] = thumbnailProperties;
        }

        public override void OnVideoRecordingThumbnail(int id, Thumbnail thumbnail)
        {
            byte[] bytes = new byte[thumbnail.BufferSize];
            Marshal.Copy(thumbnail.BufferPtr, bytes, 0, bytes.Length);
            _thumbnails[id] = bytes;
        }

        public override void OnVideoRecordingCaptureStatus(int streamId, VideoCaptureStatus videoCaptureStatus)
        {
            _captureStatuses[streamId] = videoCaptureStatus;
        }
    }
    #endregion
}
