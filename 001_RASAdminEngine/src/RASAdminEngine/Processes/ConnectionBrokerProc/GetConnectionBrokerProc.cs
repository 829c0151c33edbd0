/*
 * Defines the read command for connection brokers and the input model for broker status queries.
 * GetConnectionBrokerProc adds nothing of its own: it passes RASObject.ConnectionBroker to the
 * generic list-object base, and the selectors in its model decide which brokers are returned. A
 * broker is chosen either by server name and site, or by Id, and the server set is the default.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    public class GetConnectionBrokerProcModel : ListObjInputModel<ConnectionBroker>
    {
        [Parameter(Position = 0, ParameterSetName = ModelParamSetConstants.SERVER_PARAM_SET, Mandatory = false)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server { 
            // Server is stored in m_Name, so the server selector and the list object's name field
            // are one and the same value.
            get { return m_Name; } 
            set { m_Name = value; }        
        }

        [Parameter(ParameterSetName = ModelParamSetConstants.SERVER_PARAM_SET, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { 
            // SiteId and Id likewise write straight through to m_SiteId and m_Id rather than
            // keeping their own storage.
            get { return m_SiteId; } 
            set { m_SiteId = value; } 
        }

        [Parameter(ParameterSetName = ModelParamSetConstants.ID_PARAM_SET, Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id 
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public override string DefaultParameterSetName() { return ModelParamSetConstants.SERVER_PARAM_SET; }
    }

    /// <summary>
    /// The v4 name Broker and the v5 name ConnectionBroker both map to this class and model.
    /// </summary>
    [SignalRCommand(Constants.GET, RASObject.Broker, typeof(GetConnectionBrokerProc),
        typeof(GetConnectionBrokerProcModel), APIVersion.v4)]
    [SignalRCommand(Constants.GET, RASObject.ConnectionBroker, typeof(GetConnectionBrokerProc),
        typeof(GetConnectionBrokerProcModel), APIVersion.v5)]
    public class GetConnectionBrokerProc : GetListObjProc<GetConnectionBrokerProcModel, ConnectionBroker>
    {
        public GetConnectionBrokerProc(IContext context) : base(context, RASObject.ConnectionBroker)
        {
        }
    }

    /// <summary>
    /// Offers three separate parameter sets for choosing a broker: server plus site, Id, or a
    /// ConnectionBroker object taken from the pipeline. The server set applies when none is named.
    /// </summary>
    public class GetConnectionBrokerStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ModelParamSetConstants.SERVER_PARAM_SET, Mandatory = false, Position = 0)]
        [ValidateServer]
        public string Server { get; set; }

        [Parameter(ParameterSetName = ModelParamSetConstants.SERVER_PARAM_SET, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = ModelParamSetConstants.ID_PARAM_SET, Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = ModelParamSetConstants.INPUT_OBJECT_PARAM_SET, Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public ConnectionBroker InputObject { get; set; }

        public override string DefaultParameterSetName() { return ModelParamSetConstants.SERVER_PARAM_SET; }
    }
}
