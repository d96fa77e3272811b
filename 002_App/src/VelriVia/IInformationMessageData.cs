/*
 * Wraps a built information message, and ToArray returns its bytes.
 */
using System;

namespace VelriVia
{
    public interface IInformationMessageData
    {
        Byte[] ToArray();
    }
}
