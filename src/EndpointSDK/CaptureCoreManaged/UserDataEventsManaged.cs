/*
 * Forwards MetaWebEx user-data event requests to UserDataEvents.PostRequest after adding
 * parameters to them. PostRequest stamps the session id under a video or audio key and adds the
 * configured video profile name for save-video fragment and join commands. It turns buffering on
 * only for recording-error events. SetSessionInfo must run first, otherwise no session id is
 * added. Profile names are read from the encoding config singleton on every call, so config
 * changes show up in later requests.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TormeraComponents;
using MetaWebEx;

namespace CaptureCore
{
    internal class UserDataEventsManaged : MetaWebEx.IUserDataEvents, IDisposable
    {
        /// <summary>
        /// Session id set by SetSessionInfo; while it is null or empty, requests go out without a
        /// session parameter.
        /// </summary>
        string _sessionId;
        /// <summary>
        /// Chooses the key for the session id: videoSessionId when true, audioSessionId when false.
        /// </summary>
        bool _isVideoSession;

        #region IDispose

        //
        // Finalizer
        //
        ~UserDataEventsManaged()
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

        private void NativeDispose()
        {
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

        //
        // Constructor and destructor
        //
        public UserDataEventsManaged()
        {
        }

        //
        // Accessors
        //
        public void SetSessionInfo(string sessionId, [MarshalAs(UnmanagedType.I1)]bool isVideoSession)
        {
            _sessionId = sessionId;
            _isVideoSession = isVideoSession;
        }

        public override void PostRequest(IUserDataEvents.EventRequest eventRequest)
        {
            AddParameters_SessionId(eventRequest);
            // Both checks are substring matches, so any command containing savevideo/fragment or
            // savevideo/join gets videoProfileName, overwriting any value already under that key.
            if (IsCommand_SaveVideoFragment(eventRequest.Command) || IsCommand_SaveVideoJoin(eventRequest.Command))
            {
                AddParameters_VideoProfileName(eventRequest);
            }

            bool supportsBuffering = false;
            if (eventRequest != null)
            {
                // Exact, case-sensitive match; only this command is posted with buffering enabled.
                if (eventRequest.Command == "ude_recording_errors")
                {
                    supportsBuffering = true;
                }
            }

            UserDataEvents.PostRequest(eventRequest.Command, eventRequest.Parameters, supportsBuffering);
        }

        protected void AddParameters_SessionId(IUserDataEvents.EventRequest eventRequest)
        {
            string sessionType = null;
            if (string.IsNullOrEmpty(_sessionId))
            {
                return;    // This would result with an invalid post...
            }

            // Example: after SetSessionInfo("s1", true) the request gets
            // Parameters["videoSessionId"] = "s1", and with false the key is audioSessionId. The
            // indexer overwrites an existing entry instead of throwing.
            sessionType = _isVideoSession ? "videoSessionId" : "audioSessionId";
            eventRequest.Parameters[sessionType] = _sessionId;
        }

        /// <summary>
        /// Adds the video or audio profile name according to the request's own isVideo parameter.
        /// Nothing is added when the key is missing or its text is not a boolean. bool.TryParse
        /// ignores case, so both True and false parse.
        /// </summary>
        protected void AddParameters_SelectedProfiles(IUserDataEvents.EventRequest eventRequest)
        {
            if (!eventRequest.Parameters.ContainsKey("isVideo"))
            {
                return;
            }

            bool isVideo = false;
            if (! bool.TryParse((string)eventRequest.Parameters["isVideo"], out isVideo))
            {
                return;
            }

            if (isVideo)
            {
                AddParameters_VideoProfileName(eventRequest);
            }
            else
            {
                AddParameters_AudioProfileName(eventRequest);
            }
        }

        protected void AddParameters_VideoProfileName(IUserDataEvents.EventRequest eventRequest)
        {
            string videoProfileName = ManagedConfig.EncodingProfilesConfig.Instance.VideoProfile;
            eventRequest.Parameters["videoProfileName"] = videoProfileName;
        }

        protected void AddParameters_AudioProfileName(IUserDataEvents.EventRequest eventRequest)
        {
            string audioProfileName = ManagedConfig.EncodingProfilesConfig.Instance.AudioProfile;
            eventRequest.Parameters["audioProfileName"] = audioProfileName;
        }

        [return: MarshalAs(UnmanagedType.I1)]
        protected bool IsCommand(string command)
        {
            // A command is any non-null, non-empty string, so the two checks below return false
            // for null or empty input.
            return !string.IsNullOrEmpty(command);
        }

        [return: MarshalAs(UnmanagedType.I1)]
        protected bool IsCommand_SaveVideoFragment(string command)
        {
            if (!IsCommand(command))
            {
                return false;
            }

            // String.Contains is ordinal and case-sensitive, so SaveVideo/Fragment would not
            // match.
            return command.Contains("savevideo/fragment");
        }

        [return: MarshalAs(UnmanagedType.I1)]
        protected bool IsCommand_SaveVideoJoin(string command)
        {
            if (!IsCommand(command))
            {
                return false;
            }

            return command.Contains("savevideo/join");
        }
    }
}
