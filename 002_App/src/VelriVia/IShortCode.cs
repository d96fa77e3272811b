/*
 * Runs the short code exchange. CreateShortCodeEnvironment makes the environment, and templates
 * load from bytes, streams or files. GenerateShortCodeRequest builds request bytes from the
 * environment and a template ID or template. ProcessShortCodeResponse takes no response argument,
 * so the response must already be placed in the environment, for example through SetResponse.
 */
using System;
using System.IO;

namespace VelriVia
{
    public interface IShortCode
    {
        IShortCodeEnvironment CreateShortCodeEnvironment();

        ILicenseTemplate CreateLicenseTemplate(Byte[] template);

        ILicenseTemplate CreateLicenseTemplate(Stream template);

        ILicenseTemplate CreateLicenseTemplate(String templateFilePath);

        Byte[] GenerateShortCodeRequest(IShortCodeEnvironment shortCodeEnv, int templateId);

        Byte[] GenerateShortCodeRequest(IShortCodeEnvironment shortCodeEnv, ILicenseTemplate template);

        IShortCodeResponseData ProcessShortCodeResponse(IShortCodeEnvironment shortCodeEnv);

        IShortCodeResponseData ProcessShortCodeResponse(IShortCodeEnvironment shortCodeEnv,
            ILicenseTemplate template);
    }
}
