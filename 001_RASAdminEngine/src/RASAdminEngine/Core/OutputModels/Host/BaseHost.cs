using System;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.Host
{
    /// <summary>
    /// Represent the Base Host settings
    /// </summary>
    public class BaseHost : BaseVM
    {
        /// <summary>
        /// Implements a property for <see cref="m_TemplateID"/>
        /// </summary>
        [FormatTableView(4, 8)]
        public uint TemplateId
        {
            // Values below this line are exposed as they are stored; only the two time properties
            // convert.
            get
            {
                return m_TemplateID;
            }

            internal set
            {
                m_TemplateID = value;
            }
        }

        /// <summary>
        /// Implements a property for <see cref="m_VDIHostPoolID"/>
        /// </summary>
        [FormatTableView(5, 8)]
        public uint PoolId
        {
            get
            {
                return m_VDIHostPoolID;
            }

            internal set
            {
                m_VDIHostPoolID = value;
            }
        }

        /// <summary>
        /// Implements a property for <see cref="m_LstUsd"/>
        /// </summary>
        public DateTime TimeLastUsed
        {
            get
            {
                // Converts the stored raw value to local time on every read; the stored field
                // keeps the converted number, not a DateTime.
                return ProcessHelpers.LocalDateTimeFromUnixTime(m_LstUsd);
            }

            internal set
            {
                // The cast keeps only the low 32 bits of the converted value, so only times whose
                // converted value fits in uint read back unchanged.
                m_LstUsd = (uint)ProcessHelpers.LocalDateTimeToUnixTime(value);
            }
        }

        /// <summary>
        /// Implements a property for <see cref="m_TimeCrtd"/>
        /// </summary>
        public DateTime TimeCreated
        {
            get
            {
                return ProcessHelpers.LocalDateTimeFromUnixTime(m_TimeCrtd);
            }

            internal set
            {
                // Same conversion and the same 32-bit range rule as TimeLastUsed.
                m_TimeCrtd = (uint)ProcessHelpers.LocalDateTimeToUnixTime(value);
            }
        }

        /// <summary>
        /// Class default ctor. Handles the initialization
        /// </summary>
        public BaseHost() : base()
        {
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            // Overrides the "RAS Base VM" description so host objects get their own table title.
            return "RAS Host";
        }
    }
}
