/*
 * Configures clock windback detection through tolerance, frequency and enabled settings plus a
 * detected flag. EnableClockWindbackDetection takes tolerance and frequency together in one call.
 */
namespace VelriVia
{
    public interface IWindbackDetection
    {
        uint ClockWindbackDetectionTolerance { get; set; }
        
        uint ClockWindbackDetectionFrequency { get; set; }
        
        bool ClockWindbackDetectionEnabled { get; set; }
        
        bool ClockWindbackDetected { get; }
        /// <summary>
        /// Short name of ClockWindbackDetected.
        /// </summary>
        bool I();
        
        bool EnableClockWindbackDetection(uint tolerance, uint frequency);
    }
}
