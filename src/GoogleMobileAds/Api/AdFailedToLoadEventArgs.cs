namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Defines the event arguments class for the OnAdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates the reason why the ad failed to load.
        /// </summary>
        public string Message { get; set; }
    }
}
