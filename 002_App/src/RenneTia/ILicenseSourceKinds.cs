namespace RenneTia
{
    /// <summary>
    /// Marker interfaces that tell the kinds of license source apart.
    /// </summary>
    internal interface ILicenseSourceTrials
    {
    }

    internal interface ILicenseSourceShortCode
    {
    }

    internal interface ILicenseSourceCertificate
    {
    }
}
