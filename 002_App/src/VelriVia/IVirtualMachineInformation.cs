/*
 * Reports the machine type and a read-only dictionary of virtual machine details.
 */
namespace VelriVia
{
    public interface IVirtualMachineInformation
    {
        MachineTypeEnum VirtualMachineType { get; }

        ReadOnlyDictionary VirtualMachineInfo { get; }
    }
}
