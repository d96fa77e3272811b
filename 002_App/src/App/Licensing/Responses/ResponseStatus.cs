/*
 * Carries one status entry's details, code and type. It is built either from those parts or by
 * copying them from another IStatusInformation, and the two obsolete properties return
 * TypeDescription and CodeDescription from the base.
 */
using System;
using VelriVia;

namespace App.Licensing.Responses
{
    internal sealed class ResponseStatus : StatusInformation, IResponseStatus, IStatusInformation
    {
        internal ResponseStatus(string details, MessageStatusCode code, MessageStatusType type) : base(details, code, type)
        {
        }

        internal ResponseStatus(IStatusInformation status) : base(status.Details, status.Code, status.Type)
        {
        }

        [Obsolete("CapabilityResponseStatusTypeDescription is deprecated, please use TypeDescription instead.")]
        public string CapabilityResponseStatusTypeDescription => TypeDescription;

        [Obsolete("CapabilityResponseStatusCodeDescription is deprecated, please use CodeDescription instead.")]
        public string CapabilityResponseStatusCodeDescription => CodeDescription;
    }
}
