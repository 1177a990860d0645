// Stand-in for the Google Mobile Ads plugin: this file is the plugin's own event-args class.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Event args passed in a failed to receive ad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Text describing why the ad failed, passed to event handlers.
        /// </summary>
        public string Message { get; set; }
    }
}
