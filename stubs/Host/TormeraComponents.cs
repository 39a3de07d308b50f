// Stand-in for the host application's TormeraComponents assembly: the translatable strings
// (size formatting), the parser of the primary alternative-quality format JSON, the music
// organizer holder (ends capture sessions) and the usage-statistics service (UserDataEvents).

using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TormeraComponents
{
    //----------------------------------------------------------
    // TranslatableStrings
    //----------------------------------------------------------
    public class TranslatableStrings
    {
        private static readonly TranslatableStrings _instance = new TranslatableStrings();

        private static readonly string[] Units = { "B", "KB", "MB", "GB" };

        public static TranslatableStrings Instance
        {
            get { return _instance; }
        }

        //----------------------------------------------------------
        // formatDownloadSizeMax3Digit
        //----------------------------------------------------------
        // A byte count with at most 3 significant digits and a 1024-based unit (B, KB, MB, GB):
        // 1536 -> "1.50 KB", 10.5 MiB -> "10.5 MB", 123 MiB -> "123 MB", 500 -> "500 B".
        // The unit goes up once the number reaches 1000 (1000 B -> "0.98 KB"); GB is the largest.
        // Numbers use the invariant culture.
        public string formatDownloadSizeMax3Digit(long bytes)
        {
            double value = Math.Abs((double)bytes);
            int unit = 0;
            while (value >= 999.5 && unit < Units.Length - 1)
            {
                value /= 1024.0;
                unit++;
            }

            string number;
            if (unit == 0)
            {
                number = value.ToString("0", CultureInfo.InvariantCulture);
            }
            else if (value < 9.995)
            {
                number = value.ToString("0.00", CultureInfo.InvariantCulture);
            }
            else if (value < 99.95)
            {
                number = value.ToString("0.0", CultureInfo.InvariantCulture);
            }
            else
            {
                number = value.ToString("0", CultureInfo.InvariantCulture);
            }

            if (bytes < 0)
            {
                number = "-" + number;
            }
            return number + " " + Units[unit];
        }
    }

    //----------------------------------------------------------
    // PrimaryAlternativeQualityFormat
    //----------------------------------------------------------
    // Parses the JSON the downloader resolved for a URL: a JSON object whose "width", "height" and "ext"
    // describe the format it chose (a missing member reads as 0 / null). Empty or unparsable JSON, or JSON
    // that is not an object, gives null (the caller checks for null). The stand-in's JSON has one audio
    // track, so the audio track index chooses nothing.
    public class PrimaryAlternativeQualityFormat
    {
        public JsonObjT JsonObj;

        public class JsonObjT
        {
            public int width;
            public int height;
            public string ext;
        }

        public static PrimaryAlternativeQualityFormat ParseJson(string json, int audioTrackIndex)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            try
            {
                PrimaryAlternativeQualityFormat result = new PrimaryAlternativeQualityFormat();
                result.JsonObj = JObject.Parse(json).ToObject<JsonObjT>();
                return result;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }

    //----------------------------------------------------------
    // MM
    //----------------------------------------------------------
    public static class MM
    {
        public static class MMHolder
        {
            // The host's one music organizer.
            public static MusicOrganizerT MusicOrganizer = new MusicOrganizerT();
        }

        public class MusicOrganizerT
        {
            private readonly object _lock = new object();
            private readonly List<int> _endedSessionIds = new List<int>();

            // The ids of the ended sessions, in the order they ended (a copy).
            public List<int> EndedSessionIds
            {
                get
                {
                    lock (_lock)
                    {
                        return new List<int>(_endedSessionIds);
                    }
                }
            }

            public void EndTormeraSession(int sessionId)
            {
                lock (_lock)
                {
                    _endedSessionIds.Add(sessionId);
                }
            }
        }
    }

    //----------------------------------------------------------
    // UserDataEvents
    //----------------------------------------------------------
    // The host's usage-statistics service. The stand-in sends nothing; it keeps what was posted.
    public static class UserDataEvents
    {
        public class PostedRequest
        {
            public PostedRequest(string command, Dictionary<string, object> parameters, bool bufferable)
            {
                Command = command;
                Parameters = parameters;
                Bufferable = bufferable;
            }

            public string Command { get; private set; }

            public Dictionary<string, object> Parameters { get; private set; }

            public bool Bufferable { get; private set; }
        }

        // Everything posted, in order. Lock on it when reading while the core may still post.
        public static readonly List<PostedRequest> Posted = new List<PostedRequest>();

        public static void PostRequest(string command, Dictionary<string, object> parameters, bool bufferable)
        {
            // A copy: the caller's dictionary may change after the post.
            Dictionary<string, object> copy = parameters == null ? null : new Dictionary<string, object>(parameters);
            lock (Posted)
            {
                Posted.Add(new PostedRequest(command, copy, bufferable));
            }
        }
    }
}
