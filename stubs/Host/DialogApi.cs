// Stand-in for the host application's Dialog_API assembly: the buy-now dialogs. It shows nothing;
// it answers as a user who does NOT buy, and records what it was asked to show.

using System.Collections.Generic;
using ManagedInterfaces;

namespace Dialog_API
{
    //----------------------------------------------------------
    // preBuyNowFeatures
    //----------------------------------------------------------
    public enum preBuyNowFeatures
    {
        RecordingDurationLimit
    }

    //----------------------------------------------------------
    // DialogAPI
    //----------------------------------------------------------
    public class DialogAPI
    {
        private static readonly DialogAPI _instance = new DialogAPI();

        public static DialogAPI Instance
        {
            get { return _instance; }
        }

        public DialogAPI()
        {
            CanShowBuyNowContext = true;
        }

        public class FeatureUnavailableNotice
        {
            public FeatureUnavailableNotice(EnumTormeraFeatures feature, bool canShowBuyNowContext)
            {
                Feature = feature;
                CanShowBuyNowContext = canShowBuyNowContext;
            }

            public EnumTormeraFeatures Feature { get; private set; }

            public bool CanShowBuyNowContext { get; private set; }
        }

        // The features the pre-buy dialog was shown for, in order. Lock on it when reading while
        // the core may still show one.
        public readonly List<preBuyNowFeatures> PreBuyDialogsShown = new List<preBuyNowFeatures>();

        // The featureUnavailable notices, in order, with CanShowBuyNowContext at the time of the call.
        public readonly List<FeatureUnavailableNotice> FeatureUnavailableNotices = new List<FeatureUnavailableNotice>();

        public bool CanShowBuyNowContext { get; set; }

        // The user declines to buy: the feature stays unavailable.
        public void ShowPreBuyDialog(preBuyNowFeatures feature, ref bool showFeatureUnavailable)
        {
            lock (PreBuyDialogsShown)
            {
                PreBuyDialogsShown.Add(feature);
            }
            showFeatureUnavailable = true;
        }

        public void featureUnavailable(EnumTormeraFeatures feature)
        {
            lock (FeatureUnavailableNotices)
            {
                FeatureUnavailableNotices.Add(new FeatureUnavailableNotice(feature, CanShowBuyNowContext));
            }
        }
    }
}
