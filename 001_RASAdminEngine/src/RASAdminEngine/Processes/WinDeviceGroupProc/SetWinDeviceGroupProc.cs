/*
 * Updates an existing Windows device group from optional parameters. The group is chosen by Name
 * and SiteId, by a mandatory Id, or by a piped WinDeviceGroup, and UpdateObject then applies only
 * what the caller supplied. Nullable switches fall back to the group's current value, and empty
 * strings are ignored. A new admin mode password is set through the group's password object, using
 * the session of the calling process.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using RASAdminEngine.Core.Parsing;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class SetWinDeviceGroupProcModel : ListObjInputModel<WinDeviceGroup>
    {
        [Parameter(ParameterSetName = ParameterSetNames.Name, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Unlike the Get and Remove models, Name binds at position 0 here and SiteId at position
        /// 1.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNames.Name, Mandatory = false, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = ParameterSetNames.ID, Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// [Get-WinDeviceGroup] object
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNames.InputObject, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new WinDeviceGroup InputObject
        {
            get { return (WinDeviceGroup)m_InputObject; }
            set { m_InputObject = value; }
        }



        /// <summary>
        /// DisplayName carries the new name, not Name, because Name here only selects which group
        /// to change.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string DisplayName { get; set; }

        [Parameter(Mandatory = false)]
        public string Description { get; set; }

        /// <summary>
        /// These switches are nullable so that a left-out parameter can be told apart from an
        /// explicit false.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DisableRemovableDrives { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DisablePrintScreen { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplaceDesktop { get; set; }

        [Parameter(Mandatory = false)]
        public bool? KioskMode { get; set; }

        [Parameter(Mandatory = false)]
        public bool? UseClientAsDesktop { get; set; }

        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString AdminModePassword { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableFirewall { get; set; }

        [Parameter(Mandatory = false)]
        public bool? RequestAuthorization { get; set; }

        public override bool UpdateObject(WinDeviceGroup model)
        {
            // A null group returns false and nothing is applied.
            if (model == null) return false;

            // Null and empty strings are both skipped, so DisplayName and Description can change a
            // value but never clear it to empty.
            if (!string.IsNullOrEmpty(DisplayName)) model.Name = DisplayName;
            // GetValueOrDefault with the current value keeps the field unchanged when the switch
            // is left out. For example, Enabled null with model.Enabled true stays true, while
            // Enabled false sets it to false.
            model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            if (!string.IsNullOrEmpty(Description)) model.Description = Description;
            model.DisableRemovableDrives = DisableRemovableDrives.GetValueOrDefault(model.DisableRemovableDrives);
            model.DisablePrintScreen = DisablePrintScreen.GetValueOrDefault(model.DisablePrintScreen);
            model.ReplaceDesktop = ReplaceDesktop.GetValueOrDefault(model.ReplaceDesktop);
            model.KioskMode =KioskMode.GetValueOrDefault(model.KioskMode);
            model.UseClientAsDesktop = UseClientAsDesktop.GetValueOrDefault(model.UseClientAsDesktop);
            // A password is applied only when one is supplied. It goes through SetPassword with
            // the parent process's session rather than being assigned directly.
            if (AdminModePassword != null) model.AdminModePassword.SetPassword(ParentProcess.GetSession(), AdminModePassword);
            model.EnableFirewall = EnableFirewall.GetValueOrDefault(model.EnableFirewall);
            model.RequestAuthorization = RequestAuthorization.GetValueOrDefault(model.RequestAuthorization);

            return true;
        }
    }

    [SignalRCommand("Set", "WinDeviceGroup", typeof(SetWinDeviceGroupProc), typeof(SetWinDeviceGroupProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetWinDeviceGroupProc : SetListObjProc<SetWinDeviceGroupProcModel, WinDeviceGroup>
    {
        public SetWinDeviceGroupProc(Core.Context context) : base(context, RASObject.WinDeviceGroup)
        {
        }
    }
}
