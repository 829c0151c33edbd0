/*
 * Moves one device of a HALB instance in priority, in the given direction. The model picks the
 * HALB by id, by name with an optional site, or from a pipeline object, and stores each in the
 * base id, name or input object field; DeviceId and Direction are mandatory in every set.
 * SetHALBDevicePriorityProc passes RASObject.HALB to the generic set process, and UpdateObject
 * applies the move to the HALBSettings it receives.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.HALBProc
{
    public class SetHALBDevicePriorityProcModel : ListObjInputModel<HALBSettings>
    {
        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint HALBId
        {
            get => m_Id;
            set => m_Id = value;
        }

        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength(1, 127)]
        [RASOptions(ObjectSelector = true)]
        public string HALBName
        {
            get => m_Name;
            set => m_Name = value;
        }

        /// <summary>
        /// SiteId belongs only to the Name set, because a name is looked up within a site, while an
        /// id or an input object needs no site.
        /// </summary>
        [Parameter(Position = 1, ParameterSetName = "Name")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        [Parameter(Position = 2, Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [ValidateRange]
        public uint DeviceId { get; set; }

        [Parameter(Position = 3, Mandatory = true)]
        public MoveDirection Direction { get; set; }

        [Parameter(ParameterSetName = nameof(InputObject), Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new HALBSettings InputObject
        {
            // Hides the base InputObject so it can be typed as HALBSettings. The getter casts the
            // stored object back to that type.
            get => (HALBSettings)m_InputObject;
            set => m_InputObject = value;
        }

        public override bool UpdateObject(HALBSettings model)
        {
            // Unlike the other update methods, which return false, a null model here raises
            // object-not-found.
            if (model == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_MODEL_WAS_NULL);
            // The move is left to the model, which gets the direction and the device id.
            model.ChangeDevicePriority(Direction, DeviceId);
            return true;
        }
    }

    public class SetHALBDevicePriorityProc : SetListObjProc<SetHALBDevicePriorityProcModel, HALBSettings>
    {
        public SetHALBDevicePriorityProc(IContext context) : base(context,
            RASObject.HALB)
        {
        }
    }
}
