/*
 * Supplies the input model and process for changing a publishing agent's settings. SetPAProc
 * selects the agent by server name within a site, by id, or by a passed PA object, and hands the
 * model to ListsProcessHelper. SetPAProcModel.UpdateObject applies the requested changes after
 * checking the agent's state and validating IP addresses, while Validate demands at least one
 * change parameter.
 */
using System;
using System.Net;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using AliasAttribute = System.Management.Automation.AliasAttribute;

namespace RASAdminEngine.Processes.PAProc
{
    public class SetPAProcModel : BaseInputModel<Core.OutputModels.PA>
    {
        #region Server ParameterSet

        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        #endregion Server ParameterSet

        #region Id ParameterSet

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 Id { get; set; }

        #endregion Id ParameterSet

        #region InputObject ParameterSet

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public Core.OutputModels.PA InputObject { get; set; }

        #endregion

        /// <summary>
        /// Nullable so that an unbound value (null) can be told apart from an explicit false;
        /// Standby works the same way.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public Boolean? Enabled { get; set; }

        /// <summary>
        /// Length 0 is allowed, so an empty string is accepted as a value and is written to the
        /// model as given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public String Description { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public String IP { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public String AlternativeIPs { get; set; }

        [Parameter(Mandatory = false)]
        public Boolean? Standby { get; set; }

        public override String DefaultParameterSetName()
        {
            return "Server";
        }

        /// <summary>
        /// When model is null it changes nothing and still returns true. A model marked for
        /// deletion is rejected before any field is changed.
        /// </summary>
        public override bool UpdateObject(Core.OutputModels.PA model)
        {
            if (model != null)
            {
                if (model.MarkedForDeletion)
                    throw new RASOperationException("Cannot update Publishing agent - It is 'MarkedForDeletion'.", RASErrorCategory.InvalidOperation);

                if (Enabled.HasValue)
                {
                    // An agent with Priority 0 rejects any bound Enabled value, including true,
                    // and the Standby block applies the same rule.
                    if (model.Priority == 0)
                        throw new RASOperationException("Cannot disable the Master Publishing agent.", RASErrorCategory.InvalidOperation);

                    model.Enabled = Enabled.GetValueOrDefault();
                }
                if (Standby.HasValue)
                {
                    if (model.Priority == 0)
                        throw new RASOperationException("Cannot set the Master Publishing agent on standby.", RASErrorCategory.InvalidOperation);

                    model.Standby = Standby.GetValueOrDefault();
                }
                if (Description != null)
                    model.Description = Description;
                // The address is only checked with IPAddress.TryParse and then stored as the
                // original string; an empty string fails the parse and throws.
                if (IP != null)
                {
                    IPAddress addressholder; //used for validation only...
                    if (!IPAddress.TryParse(IP, out addressholder))
                        throw new RASOperationException("IP address validation failed", RASErrorCategory.InvalidOperation);

                    model.IP = IP;
                }
                if (AlternativeIPs != null)
                {
                    string[] splitIPs = AlternativeIPs.Length == 0 ? new string[0] : AlternativeIPs.Split(',');
                    foreach (var splitIP in splitIPs)
                    {
                        IPAddress addressholder; //used for validation only...
                        if (!IPAddress.TryParse(splitIP, out addressholder))
                            throw new RASOperationException("IP address validation failed", RASErrorCategory.InvalidOperation);
                    }
                    model.AlternativeIPs = String.Join(";", splitIPs);
                }
            }
            return true;
        }

        public override bool Validate()
        {
            // Empty Description, IP or AlternativeIPs values do not count as a change here, so a
            // call whose only change parameter is an empty string throws Missing parameters.
            if (!Enabled.HasValue && string.IsNullOrEmpty(Description) && string.IsNullOrEmpty(IP) && string.IsNullOrEmpty(AlternativeIPs) && !Standby.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            return true;
        }
    }

    public class SetPAProc : BaseProcess<SetPAProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public SetPAProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Unlike the notification script processes, an unknown parameter set throws
        /// InvalidArgument here; every path that completes returns null.
        /// </summary>
        protected override Object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    {
                        ListsProcessHelper.UpdateRASObjByName(InputModel, Core.RASObjects.PA, InputModel.SiteId, InputModel.Server);
                        break;
                    }
                case "Id":
                    {
                        ListsProcessHelper.UpdateRASObjByID(InputModel, Core.RASObjects.PA, InputModel.Id);
                        break;
                    }
                case "InputObject":
                    {
                        // Only the passed object's Id selects the agent, and its other values are
                        // not applied.
                        ListsProcessHelper.UpdateRASObjByID(InputModel, Core.RASObjects.PA, InputModel.InputObject.Id);
                        break;
                    }
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            return null;
        }
    }
}
