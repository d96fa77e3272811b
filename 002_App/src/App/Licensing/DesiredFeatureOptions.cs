/*
 * Holds one partial-fulfillment flag for desired-feature options; Clone copies that flag into a
 * new instance, and ToString gives an empty string when the flag is off and localized text when it
 * is on.
 */
using App.Licensing.Core;
using VelriVia;
using System;

namespace App.Licensing
{
    internal sealed class DesiredFeatureOptions : IDesiredFeatureOptions, ICloneable
    {
        private Boolean _PartialFulfillment;

        internal DesiredFeatureOptions()
        {
        }

        public Boolean PartialFulfillment
        {
            get => _PartialFulfillment;

            set => _PartialFulfillment = value;
        }

        public object Clone() => new DesiredFeatureOptions { PartialFulfillment = PartialFulfillment };

        public override String ToString()
        {
            if (!_PartialFulfillment) { return String.Empty; }

            return Localizer.Localize("Partial fulfillment");
        }
    }
}
