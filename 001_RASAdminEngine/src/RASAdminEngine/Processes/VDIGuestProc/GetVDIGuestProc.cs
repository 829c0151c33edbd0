/*
 * Looks up VDI guests through VDIProcessHelper.GetVDIGuestList, by guest Id on a host, by VDI
 * host, or by template, depending on which parameter set was bound. Lookups by Id or template that
 * find nothing raise ObjectNotFound. A single match is returned as one object rather than a list.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIGuestProc
{
    public class GetVDIGuestProcModel : BaseInputModel
    {
        /// <summary>
        /// VDIHostId is optional in the VDIHostId set but required together with Id in
        /// HostWithGuestId; it is nullable so an omitted host stays null.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "VDIHostId", Mandatory = false)]
        [Parameter(Position = 0, ParameterSetName = "HostWithGuestId", Mandatory = true)]
        [HiddenInREST]
        public UInt32? VDIHostId { get; set; }

        [Parameter(Position = 1, Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        [Parameter(ParameterSetName = "HostWithGuestId", Mandatory = true)]
        [HiddenInREST]
        public String Id { get; set; }

        /// <summary>
        /// The TemplateGuests set takes only a template object and no host or guest Id.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "TemplateGuests", Mandatory = true)]
        [HiddenInREST]
        public VDITemplate VDITemplateObj { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }
        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "VDIGuest", typeof(GetVDIGuestProc), typeof(GetVDIGuestProcModel))]
    public class GetVDIGuestProc : BaseProcess<GetVDIGuestProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public GetVDIGuestProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            List<VDIGuest> listOfVDIGuests = VDIProcessHelper.GetVDIGuestList(InputModel.Id, InputModel.VDIHostId, InputModel.VDITemplateObj, InputModel.SiteId);

            // An empty result is an error only for lookups that named a guest Id or a template; a
            // plain host or site listing may return an empty or null list as is.
            if ((listOfVDIGuests == null || listOfVDIGuests.Count == 0) && !String.IsNullOrEmpty(InputModel.Id))
                throw new RASOperationException("VDI Guest with ID '" + InputModel.Id + "' was not found!", RASErrorCategory.ObjectNotFound);

            if ((listOfVDIGuests == null || listOfVDIGuests.Count == 0) && InputModel.VDITemplateObj != null)
                throw new RASOperationException("No VDI Guests found for the VDI Template!", RASErrorCategory.ObjectNotFound);

            if (listOfVDIGuests != null && listOfVDIGuests.Count == 1)
                return listOfVDIGuests[0];

            return listOfVDIGuests;
        }

    }
}
