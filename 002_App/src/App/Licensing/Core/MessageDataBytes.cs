/*
 * Wraps a byte array as message data without copying it.
 */
namespace App.Licensing.Core
{
    using VelriVia;

    internal sealed class MessageDataBytes : IInformationMessageData
    {
        private readonly byte[] m_data;

        public MessageDataBytes(byte[] data)
        {
            this.m_data = data;
        }

        /// <summary>
        /// The conversion and ToArray both return the stored array itself.
        /// </summary>
        public static implicit operator byte[](MessageDataBytes data)
        {
            return data.ToArray();
        }

        public byte[] ToArray()
        {
            return this.m_data;
        }
    }
}
