/*
 * Base for mediation extras: subclasses name platform builder classes; key-value pairs collect in
 * Extras.
 */
using System.Collections.Generic;


namespace GoogleMobileAds.Api.Mediation
{

    public abstract class MediationExtras
    {

        public MediationExtras()
        {

            Extras = new Dictionary<string, string>();
        }

        /// <summary>
        /// The constructor sets it to an empty dictionary.
        /// </summary>
        public Dictionary<string, string> Extras { get; protected set; }

        public abstract string AndroidMediationExtraBuilderClassName { get; }
        public abstract string IOSMediationExtraBuilderClassName { get; }
    }
}
