/*
 * Exposes a farm-settings record by hiding the base class's members with `new` properties that
 * read and write its m_ fields directly. Most have public getters with internal setters, while
 * AuditOn, ReplicateAudit, ExcludeProc and FarmMode are wholly internal. Two read-only values,
 * ReplicateURLRedirection and URLBlackList, are not stored at all but derived on every read from
 * m_URLRedirectionSettings.
 */
using System.Linq;
using System.Collections.Generic;
using RASAdminEngine;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.OutputModels;


namespace FarmSettingsv18
{
    public class RASFarmSettings : InternalRASFarmSettings
    {

        new public string Name
        {
            get
            {
                return m_Name;
            }

            internal set
            {
                m_Name = value;
            }
        }

        new public string ExcludeDirectRDP
        {
            get
            {
                return m_ExcludeDirectRDP;
            }

            internal set
            {
                m_ExcludeDirectRDP = value;
            }
        }

        new public string ExcludeDirectRDPForVDI
        {
            get
            {
                return m_ExcludeDirectRDPForVDI;
            }

            internal set
            {
                m_ExcludeDirectRDPForVDI = value;
            }
        }

        new public bool SendHDIcons
        {
            get
            {
                return m_SendHDIcons;
            }

            internal set
            {
                m_SendHDIcons = value;
            }
        }

        new public bool ReplicateSendHDIcons
        {
            get
            {
                return m_ReplicateSendHDIcons;
            }

            internal set
            {
                m_ReplicateSendHDIcons = value;
            }
        }

        new public bool EnableOverlayIcons
        {
            get
            {
                return m_EnableOverlayIcons;
            }

            internal set
            {
                m_EnableOverlayIcons = value;
            }
        }

        new public bool ShowPasswordExpiry
        {
            get
            {
                return m_ShowPasswordExpiry;
            }

            internal set
            {
                m_ShowPasswordExpiry = value;
            }
        }

        /// <summary>
        /// Reads the flag straight from the redirection settings and has no setter, so it changes
        /// only when m_URLRedirectionSettings is replaced or edited.
        /// </summary>
        new public bool ReplicateURLRedirection
        {
            get
            {
                return m_URLRedirectionSettings.Replicate;
            }
        }

        /// <summary>
        /// Built fresh on every read by keeping only entries whose Action is DoNotRedirect and
        /// projecting their URL, so editing the returned list never changes the settings; with
        /// entry A marked DoNotRedirect and entry B with another action, the result holds only A's
        /// URL.
        /// </summary>
        new public List<string> URLBlackList
        {
            get
            {
                return m_URLRedirectionSettings.URLs.Where(m => m.Action == RedirectActionType.DoNotRedirect).Select(m => m.URL).ToList();
            }
        }

        new public uint TokenValidationExpireMin
        {
            get
            {
                return m_TokenValidationExpireMin;
            }

            internal set
            {
                m_TokenValidationExpireMin = value;
            }
        }

        /// <summary>
        /// Internal, unlike the public members above, so only code inside this assembly can read or
        /// change it.
        /// </summary>
        new internal bool AuditOn
        {
            get
            {
                return m_AuditOn;
            }
            set
            {
                m_AuditOn = value;
            }
        }

        new internal bool ReplicateAudit
        {
            get
            {
                return m_ReplicateAudit;
            }

            set
            {
                m_ReplicateAudit = value;
            }
        }

        new internal string ExcludeProc
        {
            get
            {
                return m_ExcludeProc;
            }
            set
            {
                m_ExcludeProc = value;
            }
        }

        new internal FarmMode FarmMode
        {
            get
            {
                return m_FarmMode;
            }

            set
            {
                m_FarmMode = value;
            }
        }

        /// <summary>
        /// Hides the base member of the same name, so both URL getters above read this
        /// auto-property; while it is null they throw a NullReferenceException.
        /// </summary>
        new internal URLRedirectionSettings m_URLRedirectionSettings { get; set; }
    }
}
