/*
 * Wraps a byte array behind the capability request data interface. ToArray and the implicit byte[]
 * conversion both return the array given to the constructor, not a copy.
 */
namespace App.Licensing
{
    internal sealed class CapabilityRequestData : VelriVia.ICapabilityRequestData
    {
        private readonly byte[] _Data;

        internal CapabilityRequestData(byte[] value)
        {
            _Data = value;
        }

        public static implicit operator byte[](CapabilityRequestData value)
        {
            return value.ToArray();
        }

        public byte[] ToArray()
        {
            return _Data;
        }
    }
}
