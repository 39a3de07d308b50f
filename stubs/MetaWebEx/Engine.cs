// Stand-in for the maker's recording engine plug-in MetaWebEx.dll: the engine itself (IMetaWebEx and
// its one concrete class, which the capture core loads by reflection), its domain recognizer and its
// URL ignore list. The engine holds its features, hook engine, site metadata and a cache; it knows the
// items a caller adds and starts only those.

using System;
using System.Collections.Generic;

namespace MetaWebEx
{
    #region IMetaWebEx
    //----------------------------------------------------------
    // IMetaWebEx
    //----------------------------------------------------------
    public abstract class IMetaWebEx
    {
        public abstract IUrlIgnoreList UrlIgnoreList { get; }
        public abstract IFeature InternetAudioFeature { get; }
        public abstract IInternetVideoFeature InternetVideoFeature { get; }
        public abstract IFeature StreamRecorderContinuousFeature { get; }
        public abstract IFeature StreamRecorderWithTaggingFeature { get; }
        public abstract IDomainRecognizer DomainRecognizer { get; }
        public abstract SiteMetadata SiteMetadata { get; }

        public abstract bool StartItem(int id);

        public abstract void ClearCache();
    }
    #endregion

    #region MetaWebExEngine
    //----------------------------------------------------------
    // MetaWebExEngine
    //----------------------------------------------------------
    public class MetaWebExEngine : IMetaWebEx
    {
        private readonly InternetAudioFeature _internetAudioFeature;
        private readonly InternetVideoFeature _internetVideoFeature;
        private readonly StreamRecorderFeature _streamRecorderContinuousFeature;
        private readonly StreamRecorderFeature _streamRecorderWithTaggingFeature;
        private readonly DomainRecognizer _domainRecognizer;
        private readonly SiteMetadata _siteMetadata;
        private readonly HashSet<int> _knownItemIds = new HashSet<int>();
        private readonly HashSet<int> _startedItemIds = new HashSet<int>();
        private readonly Dictionary<string, object> _cache = new Dictionary<string, object>();

        public MetaWebExEngine()
        {
            _internetAudioFeature = new InternetAudioFeature();
            _internetVideoFeature = new InternetVideoFeature(new HookEngine());
            _streamRecorderContinuousFeature = new StreamRecorderFeature();
            _streamRecorderWithTaggingFeature = new StreamRecorderFeature();
            _domainRecognizer = new DomainRecognizer();
            _siteMetadata = new SiteMetadata();
            UrlIgnoreList = new UrlIgnoreList();
        }

        public override IFeature InternetAudioFeature
        {
            get { return _internetAudioFeature; }
        }

        public override IInternetVideoFeature InternetVideoFeature
        {
            get { return _internetVideoFeature; }
        }

        public override IFeature StreamRecorderContinuousFeature
        {
            get { return _streamRecorderContinuousFeature; }
        }

        public override IFeature StreamRecorderWithTaggingFeature
        {
            get { return _streamRecorderWithTaggingFeature; }
        }

        public override IDomainRecognizer DomainRecognizer
        {
            get { return _domainRecognizer; }
        }

        public override SiteMetadata SiteMetadata
        {
            get { return _siteMetadata; }
        }

        // The list of URLs and hosts the engine's network sniffer ignores.
        public override IUrlIgnoreList UrlIgnoreList { get; }

        // What the engine keeps between requests; ClearCache() empties it.
        public IDictionary<string, object> Cache
        {
            get { return _cache; }
        }

        public IReadOnlyCollection<int> StartedItemIds
        {
            get { return _startedItemIds; }
        }

        public void AddItem(int id)
        {
            _knownItemIds.Add(id);
        }

        public override bool StartItem(int id)
        {
            if (!_knownItemIds.Contains(id))
            {
                return false;
            }
            _startedItemIds.Add(id);
            return true;
        }

        public override void ClearCache()
        {
            _cache.Clear();
        }
    }
    #endregion

    #region DomainRecognizer
    //----------------------------------------------------------
    // IDomainRecognizer
    //----------------------------------------------------------
    public abstract class IDomainRecognizer
    {
        public abstract bool IsQueueRecordable(string url);

        public abstract bool IsDirectDownloadSupported(string sourceKey);

        public abstract bool DoesUrlMatchSourceKey(string url, string sourceKey);
    }

    //----------------------------------------------------------
    // DomainRecognizer: answers from its own table of domains
    //----------------------------------------------------------
    public class DomainRecognizer : IDomainRecognizer
    {
        private class DomainEntry
        {
            public bool IsQueueRecordable;
            public bool IsDirectDownloadSupported;
            public readonly HashSet<string> SourceKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        private readonly Dictionary<string, DomainEntry> _domains = new Dictionary<string, DomainEntry>(StringComparer.OrdinalIgnoreCase);

        // Adds a domain (its subdomains match too) or updates its flags, and adds a source key to it.
        public void AddDomain(string domain, string sourceKey, bool isQueueRecordable, bool isDirectDownloadSupported)
        {
            DomainEntry entry;
            if (!_domains.TryGetValue(domain, out entry))
            {
                entry = new DomainEntry();
                _domains[domain] = entry;
            }
            entry.IsQueueRecordable = isQueueRecordable;
            entry.IsDirectDownloadSupported = isDirectDownloadSupported;
            if (!string.IsNullOrEmpty(sourceKey))
            {
                entry.SourceKeys.Add(sourceKey);
            }
        }

        public override bool IsQueueRecordable(string url)
        {
            DomainEntry entry = FindEntry(url);
            return entry != null && entry.IsQueueRecordable;
        }

        public override bool IsDirectDownloadSupported(string sourceKey)
        {
            foreach (DomainEntry entry in _domains.Values)
            {
                if (entry.IsDirectDownloadSupported && entry.SourceKeys.Contains(sourceKey ?? string.Empty))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool DoesUrlMatchSourceKey(string url, string sourceKey)
        {
            DomainEntry entry = FindEntry(url);
            return entry != null && entry.SourceKeys.Contains(sourceKey ?? string.Empty);
        }

        // The entry of the URL's host, or of the nearest parent domain in the table.
        private DomainEntry FindEntry(string url)
        {
            string host = GetHost(url);
            while (!string.IsNullOrEmpty(host))
            {
                DomainEntry entry;
                if (_domains.TryGetValue(host, out entry))
                {
                    return entry;
                }
                int dot = host.IndexOf('.');
                host = dot < 0 ? null : host.Substring(dot + 1);
            }
            return null;
        }

        private static string GetHost(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && !string.IsNullOrEmpty(uri.Host))
            {
                return uri.Host;
            }
            if (!url.Contains("://") && Uri.TryCreate("http://" + url, UriKind.Absolute, out uri))
            {
                return uri.Host;
            }
            return null;
        }
    }
    #endregion

    #region UrlIgnoreList
    //----------------------------------------------------------
    // IUrlIgnoreList
    //----------------------------------------------------------
    public abstract class IUrlIgnoreList
    {
        public abstract void AddUrl(string url);

        public abstract void RemoveUrl(string url);

        public abstract void AddHost(string host, bool isIgnoreSubhosts);

        public abstract void RemoveHost(string host);
    }

    //----------------------------------------------------------
    // UrlIgnoreList
    //----------------------------------------------------------
    public class UrlIgnoreList : IUrlIgnoreList
    {
        private readonly HashSet<string> _urls = new HashSet<string>();
        private readonly Dictionary<string, bool> _hosts = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        public IReadOnlyCollection<string> Urls
        {
            get { return _urls; }
        }

        // Host -> whether its subhosts are ignored too.
        public IReadOnlyDictionary<string, bool> Hosts
        {
            get { return _hosts; }
        }

        public override void AddUrl(string url)
        {
            _urls.Add(url);
        }

        public override void RemoveUrl(string url)
        {
            _urls.Remove(url);
        }

        public override void AddHost(string host, bool isIgnoreSubhosts)
        {
            _hosts[host] = isIgnoreSubhosts;
        }

        public override void RemoveHost(string host)
        {
            _hosts.Remove(host);
        }
    }
    #endregion
}
