using RASAdminEngine.Core.Exceptions;
using RASSerializeLib.Interfaces;
using System;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    /// <summary>
    /// Provisioning settings for host pool
    /// </summary>
    public class ProvisioningSettings : RASBaseGenericObj
    {
        /// <summary>
        /// The short names are the XML keys for each setting. Changing one stops saved data under
        /// the old key from loading.
        /// </summary>
        private const string _HostNameAttrib = "GstName";
        private const string _DefaultPowerStateAttrib = "DefPwrState";
        private const string _MaxHostsAttrib = "MaxGsts";
        private const string _PreCreatedHostsAttrib = "MaxPreGsts";
        private const string _DurationAttrib = "Dur";
        private const string _HostsToCreateAttrib = "GstsToCrt";

        /// <summary>
        /// Template for the name of hosts
        /// </summary>
        public string HostName { get; internal set; } = null;
        /// <summary>
        /// Default power state of hosts
        /// </summary>
        public DefaultPowerState DefaultPowerState { get; internal set; }
        /// <summary>
        /// Maximum number of hosts to provision
        /// </summary>
        internal uint m_MaxHosts { get; set; } = 0;
        /// <summary>
        /// Number of precreated hosts to provision
        /// </summary>
        internal uint m_PreCreatedHosts { get; set; } = 0;
        /// <summary>
        /// Duration of the provisioning process in hours
        /// </summary>
        internal uint m_Duration { get; set; } = 0;
        /// <summary>
        /// Number of hosts to create after the operation
        /// </summary>
        internal uint m_HostsToCreate { get; set; } = 0;

        /// <summary>
        /// Copies every field, including the internal counters. A null source leaves this object
        /// unchanged.
        /// </summary>
        public void CopyFrom(ProvisioningSettings other)
        {
            if (other == null)
                return;
            HostName = other.HostName;
            DefaultPowerState = other.DefaultPowerState;
            m_MaxHosts = other.m_MaxHosts;
            m_PreCreatedHosts = other.m_PreCreatedHosts;
            m_Duration = other.m_Duration;
            m_HostsToCreate = other.m_HostsToCreate;
        }

        internal override string GetObjectTableDesc()
        {
            return "Host Pool Provisioning Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            HostName = RASSerialize.Property(HostName,
            bLoad,
            ref parentNode,
            _HostNameAttrib);

            DefaultPowerState = RASSerialize.Property(DefaultPowerState,
            bLoad,
            ref parentNode,
            _DefaultPowerStateAttrib);

            m_MaxHosts = RASSerialize.Property(m_MaxHosts,
            bLoad,
            ref parentNode,
            _MaxHostsAttrib);

            m_PreCreatedHosts = RASSerialize.Property(m_PreCreatedHosts,
            bLoad,
            ref parentNode,
            _PreCreatedHostsAttrib);

            m_Duration = RASSerialize.Property(m_Duration,
            bLoad,
            ref parentNode,
            _DurationAttrib);

            m_HostsToCreate = RASSerialize.Property(m_HostsToCreate,
            bLoad,
            ref parentNode,
            _HostsToCreateAttrib);
        }

        /// <summary>
        /// True when any character is not a letter or digit, including '-', '%' and spaces. This
        /// throws on null, so callers test for empty first.
        /// </summary>
        private static bool HasSpecialChars(string yourString)
        {
            return yourString.Any(ch => !char.IsLetterOrDigit(ch));
        }

        /// <summary>
        /// A template with any non-alphanumeric character is returned unchanged, because it is
        /// taken to hold its own pattern. Otherwise an empty template falls back to Name, which is
        /// cut to 11 characters and gets "-%ID:3%". For example, "Marketingpool1" becomes
        /// "Marketingpo-%ID:3%".
        /// </summary>
        internal static string GetHostName(string Name, string HostName)
        {
            if (!string.IsNullOrEmpty(HostName) && HasSpecialChars(HostName))
                return HostName;
            if (string.IsNullOrEmpty(HostName))
                HostName = Name;

            // 11 characters plus the hyphen gives a 12-character prefix. With a 3-wide ID that
            // makes 15, the limit ValidatePattern enforces when maxVMs has at most three digits.
            if (HostName.Length > 11)
            {
                HostName = HostName.Substring(0, 11);
            }
            HostName += "-%ID:3%";

            return HostName;
        }

        /// <summary>
        /// Returns true or throws; it never returns false. A null or empty pattern is accepted. For
        /// example, "Pool-%ID:3%" with maxVMs 50 passes: prefix 5 plus width max(2, 3) = 8, which
        /// is no more than 15.
        /// </summary>
        internal static bool ValidatePattern(string pattern, uint maxVMs)
        {
            if (string.IsNullOrEmpty(pattern))
            {
                return true;
            }

            //  Resolve the pattern into the prefix and ID with minimal length for VM name. Validate these pieces:
            //  1.  The first character must be a letter or digit, and the prefix cannot contain punctuation marks
            //  other than hyphen.
            if (!Char.IsLetterOrDigit(pattern[0]))
            {
                throw new RASAttributeValidationException(
                    ResourceName.IDS_INVALID_VM_NAME_FORMAT_FIRST_CHARACTER_IS_A_LETTER_OR_DIGIT);
            }

            //  2.  %ID must exist.
            int idxOfPercent =
                pattern.IndexOf("%ID",
                StringComparison.CurrentCultureIgnoreCase);
            // The search ignores case, so "%id" also counts as the ID marker.
            if (idxOfPercent == -1)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT);
            }

            // The closing '%' is searched for after the opening one, so the expression covers both
            // percent signs, e.g. "%ID:3%".
            int idxOfClosingPercent = pattern.IndexOf('%', (idxOfPercent + 1));
            if (idxOfClosingPercent == -1)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT);
            }

            string vmIdExpression = pattern.Substring(
                idxOfPercent,
                idxOfClosingPercent + 1 - idxOfPercent);
            // Only text before the marker forms the prefix. Text after the closing '%' is not part
            // of the prefix or the length check.
            string prefix = pattern.Substring(0, idxOfPercent);

            foreach (var c in prefix)
            {
                if (char.IsPunctuation(c) &&
                    c != '-')
                {
                    throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT_NO_PUNCTUATION);
                }
            }

            //  The width of the ID needs be at least as large as the length of text (MaxVMs).
            int vmMiminalIndex = 0;
            // Both stay 0 when a part is absent or does not parse, since the TryParse results are
            // ignored.
            int vmMinimalLength = 0;

            //  Split VM ID into Minimal length and Minimal Index.
            string[] percentElemList = vmIdExpression.Trim('%').Split(new char[] { ':' });
            // A ':' is required: "%ID:3%" splits into "ID" and "3", while plain "%ID%" is
            // rejected.
            if (percentElemList.Length < 2)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT);
            }

            Int32.TryParse(percentElemList[1], out vmMinimalLength);
            // An optional third part is the start index, e.g. "%ID:3:10%".
            if (percentElemList.Length > 2)
            {
                Int32.TryParse(percentElemList[2], out vmMiminalIndex);
            }

            if (vmMiminalIndex < 0)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT);
            }

            //  VMName cannot be too long.
            // The ID part needs at least as many characters as maxVMs has digits.
            int currentStart = maxVMs.ToString(CultureInfo.CurrentCulture).Length;

            // Whereas maybe the conventional format told us something different, e.g. %ID:2%.
            currentStart = Math.Max(currentStart, vmMinimalLength);

            // The prefix together with the ID must fit into the maximum VM name length.
            if ((prefix.Length + currentStart) > 15)
            {
                // For example, prefix "Marketingpo-" (12) plus width 3 is exactly 15. With maxVMs
                // 1000 the width becomes 4, and the same prefix fails.
                throw new RASAttributeValidationException(
                    ResourceName.IDS_LENGTH_OF_VM_NAME_IS_TOO_LONG);
            }

            //  Only one ID is allowed.
            string vmIdExpressionNoPercentage = vmIdExpression.Substring(3);

            int count = 0;
            foreach (var c in vmIdExpressionNoPercentage)
            {
                if (c == '%')
                    count++;
            }
            if (count != 1)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT_EXTRA_PERCENTAGE);
            }

            vmIdExpressionNoPercentage = vmIdExpressionNoPercentage.Trim('%');
            // The expression must end in a digit, so "%ID:%" fails here even though the split
            // found two parts.
            if (!Char.IsDigit(vmIdExpressionNoPercentage.Substring(vmIdExpressionNoPercentage.Length - 1, 1)[0]))
            {
                throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT);
            }

            count = 0;
            foreach (var c in vmIdExpressionNoPercentage)
            {
                if (c == ':')
                    count++;
            }
            // At most two colons are allowed: one before the length and one before the start
            // index.
            if (count > 2)
            {
                throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT_EXTRA_COLON);
            }

            vmIdExpressionNoPercentage = vmIdExpressionNoPercentage.Replace(":", "");
            // Once the colons are removed, only digits may remain, so letters or signs in the
            // length or index are rejected.
            foreach (var c in vmIdExpressionNoPercentage)
            {
                if (!Char.IsDigit(c))
                {
                    throw new RASAttributeValidationException(ResourceName.IDS_INVALID_VM_NAME_FORMAT);
                }
            }

            return true;
        }
    }
}
