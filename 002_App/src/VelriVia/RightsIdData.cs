using System;
using System.Text;
using App.Licensing.Core;

namespace VelriVia
{
    /// <summary>
    /// Tracker for RightsId containing copies count and additional licensing options.
    /// </summary>
    public sealed class RightsIdData
    {
        private string m_rightsId;
        private long m_copies;
        private Object m_rightsIdOptions;

        /// <summary>
        /// Initializes an instance of the RightsIdData class.
        /// </summary>
        /// <param name="rightsId">Unique identification specific to a product or account registered with FlexNet Client Activation Service.</param>
        /// <param name="copies">Count of the number of copies of the license.</param>
        /// <param name="rightsIdOptions">Allows for specification of additional RightsId options for licensing. Provided by implementing IRightsIdOptions.</param>
        public RightsIdData(string rightsId, long copies, IRightsIdOptions rightsIdOptions)
        {
            Initialize(rightsId, copies, rightsIdOptions);
        }

        /// <summary>
        /// Initializes an instance of the RightsIdData class.
        /// </summary>
        /// <param name="rightsId">Unique identification specific to a product or account registered with FlexNet Client Activation Service.</param>
        /// <param name="copies">Count of the number of copies of the license.</param>
        public RightsIdData(string rightsId, long copies)
        {
            Initialize(rightsId, copies, null);
        }

        /// <summary>
        /// Both constructors route here so an empty rights id is rejected before any field is set.
        /// </summary>
        private void Initialize(string rightsId, long copies, IRightsIdOptions rightsIdOptions)
        {
            if (string.IsNullOrEmpty(rightsId))
            {
                // Null and empty are rejected alike; the copies count is not checked, so zero or
                // negative values are kept.
                throw new InvalidParameterException(Localizer.Localize("Invalid rights id passed to RightsIdData"));
            }
            m_rightsId = rightsId;
            m_copies = copies;
            // The options are cloned so later changes to the caller's object do not reach this
            // instance.
            m_rightsIdOptions = rightsIdOptions == null ? null : rightsIdOptions.Clone();
        }

        private static void ThrowIfInvalid(string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                throw new InvalidParameterException(Localizer.Localize("Invalid property value, value must not be null or empty"));
            }
        }

        /// <summary>
        /// Gets or sets the RightsId.
        /// </summary>
        public string RightsId
        {
            get { return m_rightsId; }
            set
            {
                // Keeps the same rule as the constructor: the rights id is never null or empty
                // after a set.
                ThrowIfInvalid(value);
                m_rightsId = value;
            }
        }

        /// <summary>
        /// Gets or sets the Copies count for a rights id registration.
        /// </summary>
        public long Copies
        {
            get { return m_copies; }
            set { m_copies = value; }
        }

        /// <summary>
        /// Gets or sets additional licensing options for a rights id registration.
        /// </summary>
        public IRightsIdOptions RightsIdOptions
        {
            get { return (m_rightsIdOptions as IRightsIdOptions); }
            // Unlike the constructor, the setter stores the given object without cloning it, so
            // the caller and this instance share it.
            set { m_rightsIdOptions = value; }
        }

        /// <summary>
        /// See Object.ToString().
        /// </summary>
        /// <returns>String representation.</returns>
        public override string ToString()
        {
            // Gives "id copies" with the options summary after one more space; for example "ABC
            // 5", or "ABC 5 opts" when the summary is "opts".
            StringBuilder sb = new StringBuilder();
            sb.Append(RightsId);
            sb.Append(" ");
            sb.Append(Copies.ToString());
            if (m_rightsIdOptions != null)
            {
                string optionsSummary = (m_rightsIdOptions.ToString());
                // An empty summary adds nothing, so no trailing space appears.
                if (!String.IsNullOrEmpty(optionsSummary))
                {
                    sb.Append(" ");
                    sb.Append(optionsSummary);
                }
            }
            return sb.ToString();
        }
    }
}
