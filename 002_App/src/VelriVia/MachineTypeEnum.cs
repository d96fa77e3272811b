/*
 * Classifies a machine as unknown (0), physical (1) or virtual (2), with display text in
 * Description attributes.
 */
using App.Licensing.Core;

namespace VelriVia
{
    public enum MachineTypeEnum
    {
        [Description("Unknown")]
        ELVAVEL_MACHINE_TYPE_UNKNOWN = 0,

        [Description("Physical machine")]
        ELVAVEL_MACHINE_TYPE_PHYSICAL = 1,

        [Description("Virtual machine")]
        ELVAVEL_MACHINE_TYPE_VIRTUAL = 2
    }
}
