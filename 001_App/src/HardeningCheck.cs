/*
 * Holds one hardening check as an immutable triple of check id, description text and severity,
 * exposed through getter methods. The default constructor yields a placeholder with Check52, the
 * N() text and severity None.
 */
using System.ComponentModel;

namespace App
{
    public class HardeningCheck
    {
        private readonly HardeningChecklist.CheckId checkId;
        private readonly string description;
        private readonly HardeningCheck.SeverityLevel severity;
        public HardeningChecklist.CheckId CheckId()
        {
            return checkId;
        }

        public string Description()
        {
            return description;
        }

        public HardeningCheck.SeverityLevel Severity()
        {
            return severity;
        }

        public HardeningCheck()
        {
            // Check52 is the one CheckId that PopulateChecks never adds, so it marks a check with
            // no real entry.
            checkId = HardeningChecklist.CheckId.Check52;
            description = Assets.ResourceKeys.N();
            severity = HardeningCheck.SeverityLevel.None;
        }

        public HardeningCheck(HardeningChecklist.CheckId id, string text, HardeningCheck.SeverityLevel level)
        {
            checkId = id;
            description = text;
            severity = level;
        }

        /// <summary>
        /// Each member carries a Description attribute with its display name; None is used only by
        /// the placeholder.
        /// </summary>
        public enum SeverityLevel
        {
            [Description("None")]
            None,
            [Description("Informational")]
            Informational,
            [Description("Warning")]
            Warning,
            [Description("Critical")]
            Critical
        }
    }
}
