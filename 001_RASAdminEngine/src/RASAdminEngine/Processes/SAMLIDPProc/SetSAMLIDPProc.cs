/*
 * Updates one SAML identity provider, chosen by name and site, by id, or by a piped object. The
 * model maps those selectors onto the base list-object fields and declares the optional new
 * values. Its UpdateObject merges only supplied values into the given SAMLIDP. The processor
 * itself only tells SetListObjProc to operate on RASObject.IDProvider objects.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.SAMLIDPProc
{
    public class SetSAMLIDPProcModel : ListObjInputModel<SAMLIDP>
    {
        /// <summary>
        /// Name selects the provider. Renaming goes through NewName, which the RASOptions attribute
        /// names as this parameter's alternative.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewName")]
        public new string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new SAMLIDP InputObject { get { return (SAMLIDP)m_InputObject; } set { m_InputObject = value; } } // Intentionally avoiding validation here. This is to support null InputObject.

        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange] // API accepts 0 (for clearing the assigned theme)
        public uint? ThemeId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string IDPEntityID { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 10000)] // API min string length for this field is 1
        public string IDPCertificate { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string LogonURL { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateURL]
        public string LogoutURL { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowUnencryptedAssertion { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Host { get; set; }

        /// <summary>
        /// Nullable enum so an omitted type can be told apart from any real value; the attribute
        /// update below needs it.
        /// </summary>
        [Parameter(Mandatory = false)]
        public AttributeType? AttributeType { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AttributeEnabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string AttributeSAML { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string AttributeAD { get; set; }

        public override bool UpdateObject(SAMLIDP model)
        {
            // A null model returns false rather than throwing, unlike the reporting-settings
            // models.
            if (model == null)
                return false;

            // NewName must be non-empty to apply, while Description and the other strings below
            // use != null. Example: Description "" clears the description, but NewName "" keeps
            // the current name.
            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;
            if (Description != null)
                model.Description = Description;
            model.Enabled = Enabled ?? model.Enabled;
            // A supplied ThemeId of 0 is written as-is; only an omitted value keeps the current
            // theme.
            model.ThemeId = ThemeId ?? model.ThemeId;
            if (IDPEntityID != null)
                model.IDPEntityID = IDPEntityID;
            if (IDPCertificate != null)
                model.IDPCertificate = IDPCertificate;
            if (LogonURL != null)
                model.LogonURL = LogonURL;
            if (LogoutURL != null)
                model.LogoutURL = LogoutURL;
            model.AllowUnencryptedAssertion = AllowUnencryptedAssertion ?? model.AllowUnencryptedAssertion;
            if (Host != null)
                model.Host = Host;
            // An attribute changes only when AttributeType is given along with at least one of
            // AttributeEnabled, AttributeAD or AttributeSAML. Example: AttributeType alone changes
            // nothing, and AttributeSAML without AttributeType is ignored without an error.
            if (AttributeType != null && (AttributeEnabled != null || AttributeAD != null || AttributeSAML != null))
                model.UpdateAttribute(AttributeType, AttributeEnabled, AttributeAD, AttributeSAML);

            // Returns true for any non-null model; this method rejects no field combination.
            return true;
        }
    }

    /// <summary>
    /// Processor class to handle Updating a RAS User SAMLIDP Configuration
    /// </summary>
    [SignalRCommand("Set", "SAMLIDP", typeof(SetSAMLIDPProc), typeof(SetSAMLIDPProcModel), v5)]
    public class SetSAMLIDPProc : SetListObjProc<SetSAMLIDPProcModel, SAMLIDP>
    {
        /// <summary>
        /// Same value as the model's selector set named "Name".
        /// </summary>
        public const string ParameterSet_Name = "Name";
        /// <summary>
        /// The base is given RASObject.IDProvider as the object kind, so lookup and update go
        /// through the identity-provider list.
        /// </summary>
        public SetSAMLIDPProc(Context context)
            : base(context, RASObject.IDProvider) { }
    }
}
