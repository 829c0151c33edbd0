/*
 * Updates the settings of an existing VDI template. The model binds the template by name with an
 * optional site, by Id, or from the pipeline. Every setting is held as a nullable value or a
 * string, so omitted settings can be told apart from supplied ones. Validate requires at least one
 * setting and checks a new name. UpdateObject copies only the supplied values onto the fetched
 * VDITemplate, encrypts passwords through the session, sets the OU and then applies the inherited
 * guest defaults. BeginProcess reads the template again and passes it with the model to
 * VDIProcessHelper.UpdateVDITemplateObj.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.VDIGuestProc;
using System;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.VDITemplateProc
{
    /// <summary>
    /// The base class carries the inherited guest default settings. Its HasValues is used in
    /// Validate and its UpdateInheritedDefaults in UpdateObject below.
    /// </summary>
    public class SetVDITemplateProcModel : InheritedVDIGuestDefaultSettingsProc<VDITemplate>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Name of the VDI Guest template
        /// </summary>
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// Site Id for template
        /// </summary>
        public UInt32 SiteId { get; set; }


        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// VDI Guest template Id
        /// </summary>
        public UInt32 Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        /// <summary>
        /// VDI Guest template to update
        /// </summary>
        public VDITemplate InputObject { get; set; }



        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        /// <summary>
        /// Enable Guest
        /// </summary>
        public Nullable<bool> Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Template Name
        /// </summary>
        public string NewName { get; set; }

        /// <summary>
        /// Binding checks only 1 to 500. The rule that this must be at least PreCreatedGuests is
        /// enforced in UpdateObject, against the merged values.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 500)]
        /// <summary>
        /// Maximum number of guests based on this template - Count all users, used and not used - Must be at least the same as PreCreatedGuests
        /// </summary>
        public Nullable<UInt32> MaxGuests { get; set; }

        /// <summary>
        /// Zero pre-created guests is allowed. Because the two ranges overlap, binding alone cannot
        /// stop PreCreatedGuests from exceeding MaxGuests.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 20)]
        /// <summary>
        /// Pre-created guests (when using pre-created guests, deleted unassigned guests will be replaced/created automatically and they will return to pool of usable guests)
        /// </summary>
        public Nullable<UInt32> PreCreatedGuests { get; set; }

        [Parameter(Mandatory = false)]
        /// <summary>
        /// Name format for newly created guests
        /// </summary>
        public String GuestNameFormat { get; set; }

        [Parameter(Mandatory = false)]
        [Alias("DelUnusedGuests")]
        /// <summary>
        /// Automatically delete unused guests
        /// </summary>
        public System.Nullable<bool> DeleteUnusedGuests { get; set; }

        /// <summary>
        /// Entered in minutes and stored in seconds. The top of the range, 525600 minutes, is 365
        /// days.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 525600)]
        [Alias("UnusedGuestsDuration")]
        /// <summary>
        /// Automatically delete unused guests duration (min)
        /// </summary>
        public System.Nullable<uint> UnusedGuestDurationMins { get; set; }


        [Parameter(Mandatory = false)]
        /// <summary>
        /// Image Prep Tool - Choose "RASPrep" for linked clones
        /// </summary>
        public Nullable<VDIImagePrepTool> ImagePrepTool { get; set; }

        [Parameter(Mandatory = false)]
        /// <summary>
        /// License Key Type
        /// </summary>
        public Nullable<VDILicenseType> LicenseKeyType { get; set; }



        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Name of Owner in case of Windows 10 license usage
        /// </summary>
        public String OwnerName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Name of Organizer in case of Windows 10 license usage
        /// </summary>
        public String Organization { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Default domain to join
        /// </summary>
        public String Domain { get; set; }

        /// <summary>
        /// The converter attribute lets this SecureString be filled from JSON input. It reaches the
        /// template only after encryption in UpdateObject.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        [JsonConverter(typeof(SecureStringConverter))]
        /// <summary>
        /// Default Domain password
        /// </summary>
        public SecureString DomainPassword { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Administrator account to use after image prep
        /// </summary>
        public String Administrator { get; set; }

        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidateNotNullOrEmpty()]
        /// <summary>
        /// Administrator password
        /// </summary>
        public SecureString AdminPassword { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        /// <summary>
        /// FolderId
        /// </summary>
        public String FolderId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        /// <summary>
        /// FolderName
        /// </summary>
        public String FolderName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        [Alias("PoolId")]
        /// <summary>
        /// Native hypervisor Pool ID
        /// </summary>
        public String NativePoolId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        [Alias("PoolName")]
        /// <summary>
        /// Native hypervisor Pool Name
        /// </summary>
        public String NativePoolName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        /// <summary>
        /// PhysicalHostId
        /// </summary>
        public String PhysicalHostId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        /// <summary>
        /// PhysicalHostName
        /// </summary>
        public String PhysicalHostName { get; set; }

        /// <summary>
        /// Applied through model.SetDomainOU rather than by direct assignment, using whichever
        /// domain the model holds at that point.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty()]
        /// <summary>
        /// Target domain OU - Distinguished name
        /// </summary>
        public string TargetOU { get; set; }



        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        /// <summary>
        /// Each field changes only when its parameter was supplied: nullable values need HasValue,
        /// and strings must be non-empty. An empty string therefore leaves the stored value as it
        /// was.
        /// </summary>
        public override bool UpdateObject(VDITemplate model)
        {
            if (this.Enabled.HasValue)
                model.Enabled = (bool)this.Enabled;
            if (!String.IsNullOrEmpty(NewName))
                model.Name = this.NewName;
            if (MaxGuests.HasValue)
                model.MaxGuests = (uint)MaxGuests;
            if (PreCreatedGuests.HasValue)
                model.PreCreatedGuests = (uint)PreCreatedGuests;
            // The comparison uses the model after both updates, so it also catches a conflict with
            // a stored value. A template with MaxGuests 5 given only PreCreatedGuests 10 fails
            // with "[5] ... [10]"; giving MaxGuests 10 in the same call passes.
            if (model.MaxGuests < model.PreCreatedGuests)
                throw new RASOperationException("Maximum number of guests [" + model.MaxGuests + "] should not be less than pre-created guests [" + model.PreCreatedGuests + "]", RASErrorCategory.InvalidOperation);

            if (!String.IsNullOrEmpty(GuestNameFormat)) model.GuestNameFormat = GuestNameFormat;
            if (DeleteUnusedGuests.HasValue)
                model.DeleteUnusedGuests = (bool)this.DeleteUnusedGuests;
            if (UnusedGuestDurationMins.HasValue)
            {
                // Minutes become seconds: 30 becomes 1800, and the maximum of 525600 becomes
                // 31,536,000, well inside UInt32.
                model.Duration = (uint)this.UnusedGuestDurationMins * 60;
            }

            if (LicenseKeyType .HasValue)
                model.IsMAK = (this.LicenseKeyType == VDILicenseType.MAK) ? true : false;
            if (ImagePrepTool .HasValue)
                model.IsRASPrep = (this.ImagePrepTool == VDIImagePrepTool.RASPrep) ? true : false;
            if (!String.IsNullOrEmpty(OwnerName))
                model.OwnerName = this.OwnerName;
            if (!String.IsNullOrEmpty(Organization))
                model.Organization = this.Organization;
            if (!String.IsNullOrEmpty(this.Domain))
                model.Domain = this.Domain;
            // Passwords are stored only in the form GetEncPassword returns for the parent
            // process's session. A null or zero-length SecureString leaves the stored password
            // untouched.
            if (DomainPassword != null && DomainPassword.Length > 0)
                model.DomainPassword = model.GetEncPassword(this.ParentProcess.GetSession(),  this.DomainPassword);
            if (!String.IsNullOrEmpty(this.Administrator))
               model.Administrator = this.Administrator;
            if (AdminPassword != null && AdminPassword.Length > 0)
                model.AdminPassword = model.GetEncPassword(this.ParentProcess.GetSession(), this.AdminPassword);
            if (!String.IsNullOrEmpty(this.FolderId))
                model.FolderId = this.FolderId;
            if (!String.IsNullOrEmpty(FolderName))
                model.FolderName = this.FolderName;
            if (!String.IsNullOrEmpty(NativePoolId))
                model.NativePoolId = this.NativePoolId;
            if (!String.IsNullOrEmpty(NativePoolName))
                model.NativePoolName = this.NativePoolName;
            if (!String.IsNullOrEmpty(PhysicalHostId))
                model.PhysicalHostId = this.PhysicalHostId;
            if (!String.IsNullOrEmpty(PhysicalHostName))
                model.PhysicalHostName = this.PhysicalHostName;
            if (!String.IsNullOrEmpty(TargetOU))
            {
                string errMsg;
                // Runs after the Domain assignment above, so when Domain and TargetOU are given
                // together, the OU is set against the new domain. On failure, the helper's message
                // is appended to the exception text.
                if (! model.SetDomainOU(this.ParentProcess.GetSession(), model.Domain, TargetOU, out errMsg))
                    throw new RASOperationException("Error setting TargetOU: " + errMsg, RASErrorCategory.InvalidOperation);
            }

            // Inherited defaults are applied last, after all template fields. The method returns
            // true whenever no exception was thrown.
            UpdateInheritedDefaults(model.m_InheritedDefSett);

            return true;
        }

        public override bool Validate()
        {
            // Rejects a call that supplies no setting at all, including the settings checked by
            // the base class through HasValues. Identifying parameters such as Name, Id, SiteId or
            // InputObject do not count as settings.
            if (!this.Enabled.HasValue &&
                   !this.MaxGuests.HasValue &&
                   !this.PreCreatedGuests.HasValue &&
                   !this.DeleteUnusedGuests.HasValue &&
                   !this.UnusedGuestDurationMins.HasValue &&
                   !this.LicenseKeyType.HasValue &&
                   !this.ImagePrepTool.HasValue &&
                   String.IsNullOrEmpty(Organization) &&
                   String.IsNullOrEmpty(Domain) &&
                   AdminPassword == null &&
                   String.IsNullOrEmpty(Administrator) &&
                   DomainPassword == null &&
                   String.IsNullOrEmpty(GuestNameFormat) &&
                   String.IsNullOrEmpty(OwnerName) &&
                   String.IsNullOrEmpty(NewName) &&
                   String.IsNullOrEmpty(FolderId) &&
                   String.IsNullOrEmpty(TargetOU) &&
                   String.IsNullOrEmpty(FolderName) &&
                   String.IsNullOrEmpty(NativePoolId) &&
                   String.IsNullOrEmpty(NativePoolName) &&
                   String.IsNullOrEmpty(PhysicalHostId) &&
                   String.IsNullOrEmpty(PhysicalHostName) &&
                   !base.HasValues())
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // NewName must pass VDITemplate.VerifyTemplateName; a failing name raises an exception
            // with the ObjectNotFound category.
            if (!String.IsNullOrEmpty(NewName) && !VDITemplate.VerifyTemplateName(NewName))
                throw new RASOperationException("Invalid Template name: May contain letters (A-Z), numbers (0-9) and hyphens (-) ONLY. The name must not consist entirely of digits.", RASErrorCategory.ObjectNotFound);

            return true;
        }
    }

    /// <summary>
    /// Set VDITemplate
    /// </summary>
    public class SetVDITemplateProc : BaseProcess<SetVDITemplateProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public SetVDITemplateProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Typed as the base object class because it is handed unchanged to
            // UpdateVDITemplateObj.
            RASBaseObjWithId Guest;
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // Get object template based on Name 
                    Guest = VDIProcessHelper.GetListObjByName(RASObjects.VDITemplate, this.InputModel.SiteId, this.InputModel.Name, true);
                    break;
                case "Id":
                    // Get object template based on Id 
                    Guest = VDIProcessHelper.GetListObjByID(RASObjects.VDITemplate, this.InputModel.Id, true);
                    break;
                case "InputObject":
                    // Get object template based on Id of input object
                    Guest = VDIProcessHelper.GetListObjByID(RASObjects.VDITemplate, this.InputModel.InputObject.Id, true);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            // A null lookup result skips the update, and the process returns null.
            if (Guest != null)
                VDIProcessHelper.UpdateVDITemplateObj(this.InputModel, Guest, true, 0);

            return null;
        }
    }
}
