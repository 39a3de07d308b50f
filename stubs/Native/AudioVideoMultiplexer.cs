// Stand-in for the maker's native audio/video multiplexer (IRSAudioVideoMultiplexer): it hands the muxing to
// Debian's ffmpeg (`ffmpeg -i audio -i video -c copy output`) and reports started, progress and ended to the
// CAudioVideoMultiplexerListenerNative it is given. Multiplex returns when ffmpeg has ended.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;

internal partial class Module1
{
    // IRSAudioVideoMultiplexer::Multiplex
    internal static unsafe bool MultiplexerMultiplex(IRSAudioVideoMultiplexer* multiplexer, string audioFilePath, string videoFilePath, string outputFilePath, CaptureCore.CAudioVideoMultiplexerListenerNative* listener)
    {
        ProcessStartInfo startInfo = new ProcessStartInfo("ffmpeg", string.Format("-y -nostdin -i \"{0}\" -i \"{1}\" -map 0:a -map 1:v -c copy \"{2}\"", audioFilePath, videoFilePath, outputFilePath));
        startInfo.UseShellExecute = false;
        startInfo.RedirectStandardError = true;
        bool succeeded = false;
        try
        {
            using (Process ffmpeg = Process.Start(startInfo))
            {
                bool started = false;
                string line;
                while ((line = ffmpeg.StandardError.ReadLine()) != null)
                {
                    Match duration = Regex.Match(line, @"Duration: (\d+:\d+:\d+\.\d+)");
                    if (!started && duration.Success)
                    {
                        started = true;
                        MultiplexerListenerOnStarted(listener, (int)TimeSpan.Parse(duration.Groups[1].Value, CultureInfo.InvariantCulture).TotalSeconds);
                    }
                    Match time = Regex.Match(line, @"time=(\d+:\d+:\d+\.\d+)");
                    if (time.Success)
                    {
                        MultiplexerListenerOnProgress(listener, (int)TimeSpan.Parse(time.Groups[1].Value, CultureInfo.InvariantCulture).TotalSeconds);
                    }
                }
                ffmpeg.WaitForExit();
                succeeded = ffmpeg.ExitCode == 0;
            }
        }
        catch (System.ComponentModel.Win32Exception)
        {
        }
        MultiplexerListenerOnEnded(listener, succeeded, false, outputFilePath);
        return succeeded;
    }
}
