/*
 * Holds the parameters of a Set CustomRoute command. The route is chosen by name and site, by Id,
 * or from a piped CustomRoute, and every other parameter is an optional new value. UpdateObject
 * copies only the values the caller gave onto the existing route, so untouched fields keep what
 * they had.
 */
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.CustomRouteProc
{
    public class SetCustomRouteProcModel : ListObjInputModel<CustomRoute>
    {
        [Parameter(Mandatory = true, ParameterSetName = "Name", Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewName")]
        public new string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public new CustomRoute InputObject { get { return (CustomRoute)m_InputObject; } set { m_InputObject = value; } }

        /// <summary>
        /// Enabled, Port and SSLPort are nullable so that an omitted parameter (null) can be told
        /// apart from an explicit false or 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateAddress]
        public string PublicAddress { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 65535)]
        public uint? Port { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 65535)]
        public uint? SSLPort { get; set; }

        /// <summary>
        /// NewName and PublicAddress are applied only when non-empty, so an empty string leaves
        /// them as they are. Description is applied whenever it is non-null, so an empty string
        /// clears it. The nullable fields fall back to the current value: with Port null and
        /// SSLPort 8443, Port is kept and SSLPort becomes 8443. Returns false only on a null model.
        /// </summary>
        public override bool UpdateObject(CustomRoute model)
        {
            if (model == null)
                return false;

            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;
            if (Description != null)
                model.Description = Description;
            if (!string.IsNullOrEmpty(PublicAddress))
                model.PublicAddress = PublicAddress;
            model.Enabled = Enabled ?? model.Enabled;
            model.Port = Port ?? model.Port;
            model.SSLPort = SSLPort ?? model.SSLPort;

            return true;
        }
    }
}
