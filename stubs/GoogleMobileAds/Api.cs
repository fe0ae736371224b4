// Stand-in for the Google Mobile Ads plugin's request and event types (GoogleMobileAds.Api), which
// the client interfaces in src name; the plugin itself isn't served.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize
    {
        public readonly int width, height;
        public AdSize(int width, int height) { this.width = width; this.height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50);
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class CustomNativeEventArgs : EventArgs { }
}
