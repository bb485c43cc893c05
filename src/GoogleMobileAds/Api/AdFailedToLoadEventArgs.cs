/*
 * Event data for a failed ad load, carrying a settable message.
 */
using System;

using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs() { }

        public string Message { get; set; }
    }
}
