// Stand-in for the maker's recording engine plug-in MetaWebEx.dll: its global-namespace types (the audio
// core, site metadata, the monitors and managers and the factories that make them). The capture core
// loads the audio core and each factory by reflection, so each has exactly one concrete class here with
// a parameterless constructor; each factory makes its plain object.

using System.Collections.Generic;

#region Audio core
//----------------------------------------------------------
// IAudioCore
//----------------------------------------------------------
public abstract class IAudioCore
{
}

//----------------------------------------------------------
// AudioCore
//----------------------------------------------------------
public class AudioCore : IAudioCore
{
}
#endregion

#region Site metadata
//----------------------------------------------------------
// SourcesByCategory
//----------------------------------------------------------
public class SourcesByCategory
{
}

//----------------------------------------------------------
// SiteHints: the hints the engine was given, one per site
//----------------------------------------------------------
public class SiteHints : List<MetaWebEx.SiteHint>
{
}

//----------------------------------------------------------
// SiteMetadata
//----------------------------------------------------------
public class SiteMetadata
{
    public static IList<string> KnownBrowserNames { get; } = new List<string>();

    public SiteHints VideoSiteHints { get; } = new SiteHints();
    public SiteHints AudioSiteHints { get; } = new SiteHints();
    public SiteHints CustomRecordingModesSiteHints { get; } = new SiteHints();
    public SourcesByCategory WebLinks { get; } = new SourcesByCategory();
}
#endregion

#region Monitors and managers
//----------------------------------------------------------
// IBrowsersUrlsMonitor
//----------------------------------------------------------
public abstract class IBrowsersUrlsMonitor
{
}

//----------------------------------------------------------
// BrowsersUrlsMonitor
//----------------------------------------------------------
public class BrowsersUrlsMonitor : IBrowsersUrlsMonitor
{
}

//----------------------------------------------------------
// IOpenedSourcesMonitor
//----------------------------------------------------------
public abstract class IOpenedSourcesMonitor
{
}

//----------------------------------------------------------
// OpenedSourcesMonitor
//----------------------------------------------------------
public class OpenedSourcesMonitor : IOpenedSourcesMonitor
{
}

//----------------------------------------------------------
// IUrlListRecorder
//----------------------------------------------------------
public abstract class IUrlListRecorder
{
}

//----------------------------------------------------------
// UrlListRecorder
//----------------------------------------------------------
public class UrlListRecorder : IUrlListRecorder
{
}

//----------------------------------------------------------
// IDisplayResolutionManager
//----------------------------------------------------------
public abstract class IDisplayResolutionManager
{
}

//----------------------------------------------------------
// DisplayResolutionManager
//----------------------------------------------------------
public class DisplayResolutionManager : IDisplayResolutionManager
{
}

//----------------------------------------------------------
// RecommendedSpeedDetector
//----------------------------------------------------------
public class RecommendedSpeedDetector
{
    public RecommendedSpeedDetector(object creationParams)
    {
        CreationParams = creationParams;
    }

    public object CreationParams { get; }
}
#endregion

#region Factories
//----------------------------------------------------------
// IBrowsersUrlsMonitorFactory
//----------------------------------------------------------
public abstract class IBrowsersUrlsMonitorFactory
{
    public abstract IBrowsersUrlsMonitor CreateBrowsersUrlsMonitor();
}

//----------------------------------------------------------
// BrowsersUrlsMonitorFactory
//----------------------------------------------------------
public class BrowsersUrlsMonitorFactory : IBrowsersUrlsMonitorFactory
{
    public override IBrowsersUrlsMonitor CreateBrowsersUrlsMonitor()
    {
        return new BrowsersUrlsMonitor();
    }
}

//----------------------------------------------------------
// IOpenedSourcesMonitorFactory
//----------------------------------------------------------
public abstract class IOpenedSourcesMonitorFactory
{
    public abstract IOpenedSourcesMonitor CreateOpenedSourcesMonitor();
}

//----------------------------------------------------------
// OpenedSourcesMonitorFactory
//----------------------------------------------------------
public class OpenedSourcesMonitorFactory : IOpenedSourcesMonitorFactory
{
    public override IOpenedSourcesMonitor CreateOpenedSourcesMonitor()
    {
        return new OpenedSourcesMonitor();
    }
}

//----------------------------------------------------------
// IUrlListRecorderFactory
//----------------------------------------------------------
public abstract class IUrlListRecorderFactory
{
    public abstract IUrlListRecorder CreateUrlListRecorder();
}

//----------------------------------------------------------
// UrlListRecorderFactory
//----------------------------------------------------------
public class UrlListRecorderFactory : IUrlListRecorderFactory
{
    public override IUrlListRecorder CreateUrlListRecorder()
    {
        return new UrlListRecorder();
    }
}

//----------------------------------------------------------
// IDisplayResolutionManagerFactory
//----------------------------------------------------------
public abstract class IDisplayResolutionManagerFactory
{
    public abstract IDisplayResolutionManager CreateDisplayResolutionManager();
}

//----------------------------------------------------------
// DisplayResolutionManagerFactory
//----------------------------------------------------------
public class DisplayResolutionManagerFactory : IDisplayResolutionManagerFactory
{
    public override IDisplayResolutionManager CreateDisplayResolutionManager()
    {
        return new DisplayResolutionManager();
    }
}

//----------------------------------------------------------
// IRecommendedRecordingSpeedFactory
//----------------------------------------------------------
public abstract class IRecommendedRecordingSpeedFactory
{
    public abstract object CreateRecommendedSpeedDetector(object creationParams);
}

//----------------------------------------------------------
// RecommendedRecordingSpeedFactory
//----------------------------------------------------------
public class RecommendedRecordingSpeedFactory : IRecommendedRecordingSpeedFactory
{
    public override object CreateRecommendedSpeedDetector(object creationParams)
    {
        return new RecommendedSpeedDetector(creationParams);
    }
}
#endregion
