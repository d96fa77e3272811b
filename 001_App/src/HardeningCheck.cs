using System.ComponentModel;

namespace App
{
    public class HardeningCheck
    {
        private readonly HardeningChecklist.CheckId checkId;
        private readonly string description;
        private readonly HardeningCheck.Severity2 severity;
        public HardeningChecklist.CheckId CheckId()
        {
            return checkId;
        }

        public string Description()
        {
            return description;
        }

        public HardeningCheck.Severity2 Severity()
        {
            return severity;
        }

        public HardeningCheck()
        {
            checkId = HardeningChecklist.CheckId.Check52;
            description = Assets.ResourceKeys.N();
            severity = HardeningCheck.Severity2.None;
        }

        public HardeningCheck(HardeningChecklist.CheckId id, string text, HardeningCheck.Severity2 level)
        {
            checkId = id;
            description = text;
            severity = level;
        }

        public enum Severity2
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
