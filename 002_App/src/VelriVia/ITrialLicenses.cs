/*
 * Checks whether trial data from bytes or a file is loaded, returning its expiration date through
 * an out parameter, and processes trials.
 */
using System;

namespace VelriVia
{
    public interface ITrialLicenses
    {
        bool TrialIsLoaded(Byte[] trialBuffer, out DateTime expirationDate);

        bool TrialIsLoaded(String path, out DateTime expirationDate);

        void ProcessTrial(String path);

        void ProcessTrial(Byte[] trialBuffer);
    }
}
