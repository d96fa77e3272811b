using App.Licensing.Core;
using VelriVia;

namespace App.Licensing
{
    internal class StatusInformation : IStatusInformation
    {
        private readonly string details;
        private readonly MessageStatusCode code;
        private readonly MessageStatusType type;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="detail">
        /// The detail string of the status information.
        /// </param>
        /// <param name="code">
        /// The code of the status information.
        /// </param>
        /// <param name="type">
        /// The type of the status information.
        /// </param>
        internal StatusInformation(string detail, MessageStatusCode code, MessageStatusType type)
        {
            details = detail;
            this.code = code;
            this.type = type;
        }

        /// <summary>
        /// Status type.
        /// </summary>
        public MessageStatusType Type
        {
            get
            {
                return type;
            }
        }

        /// <summary>
        /// Status type description.
        /// </summary>
        public string TypeDescription
        {
            get
            {
                return EnumDescriptions.GetDescription(type);
            }
        }

        /// <summary>
        /// Status code.
        /// </summary>
        public MessageStatusCode Code
        {
            get
            {
                return code;
            }
        }

        /// <summary>
        /// Status code description.
        /// </summary>
        public string CodeDescription
        {
            get
            {
                if (type != MessageStatusType.ELVAVEL_MS_TYPE_PUBLIC)
                {
                    return string.Empty;
                }

                return EnumDescriptions.GetDescription(code);
            }
        }

        /// <summary>
        /// Detail string of status.
        /// </summary>
        public string Details
        {
            get
            {
                return details;
            }
        }

        /// <summary>
        /// Text description of this status.
        /// </summary>
        /// <returns>
        /// Text description of this status.
        /// </returns>
        public override string ToString()
        {
            return string.Format("Status - category: {0}, code: {1}{2}, details: {3}\n",
                                 TypeDescription,
                                 (int)code,
                                 string.IsNullOrEmpty(CodeDescription) ? string.Empty : " (" + CodeDescription + ")",
                                 Details);
        }
    }
}
