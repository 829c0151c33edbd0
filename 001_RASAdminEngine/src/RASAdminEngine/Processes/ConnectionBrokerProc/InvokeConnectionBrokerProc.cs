/*
 * Generates an API token for one connection broker. The input model lets the caller name the
 * broker by server and site, by id, or by a piped broker object, and it defaults to the id set.
 * BeginProcess turns whichever selector was bound into a broker id. It then asks the list helper
 * to generate the token for that id and returns nothing.
 */
using System.Management.Automation;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    #region Input Model
    public class InvokeConnectionBrokerProcModel : ListObjInputModel<ConnectionBroker>
    {
        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server
        {
            // Server, SiteId, Id and InputObject are thin wrappers over inherited fields, and
            // BeginProcess reads m_Id and m_InputObject directly.
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(ParameterSetName = ID_PARAM_SET_NAME, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(ParameterSetName = INPUT_OBJ_PARAM_SET_NAME, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public ConnectionBroker InputObject
        {
            get { return (ConnectionBroker)m_InputObject; }
            set { m_InputObject = value; }
        }

        /// <summary>
        /// Declared without a parameter set name, so it is mandatory in every set.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter GenerateAPIToken { get; set; }

        public override string DefaultParameterSetName()
        {
            return ID_PARAM_SET_NAME;
        }
    }
    #endregion

    [SignalRCommand(Verbs.Invoke, Nouns.ConnectionBroker, typeof(InvokeConnectionBrokerProc), typeof(InvokeConnectionBrokerProcModel),
                    APIVersion.v5)]
    public class InvokeConnectionBrokerProc : GetListObjProc<InvokeConnectionBrokerProcModel, ConnectionBroker>
    {
        public InvokeConnectionBrokerProc(IContext context)
            : base(context, RASObject.ConnectionBroker)
        {
        }

        protected override object BeginProcess()
        {
            // Zero stands for no broker found, and it stays zero when the server lookup returns
            // null.
            uint idConnBroker = 0;

            switch (InputModel.ParameterSetName)
            {
                case ParameterSetNames.SERVER_PARAM_SET_NAME:
                    {
                        // Looks the broker up by server name within the given site.
                        ConnectionBroker cb = (ConnectionBroker)ListsProcessHelper.GetListObjByName(RASObject.ConnectionBroker, InputModel.SiteId, InputModel.Server, false);
                        if (cb != null)
                            idConnBroker = cb.Id;
                    }
                    break;

                case ParameterSetNames.ID_PARAM_SET_NAME:
                case ParameterSetNames.INPUT_OBJ_PARAM_SET_NAME:
                    // Both sets share this branch: a bound pipeline object wins, and otherwise the
                    // id typed by the caller is used.
                    idConnBroker = InputModel.m_InputObject != null ? InputModel.m_InputObject.Id : InputModel.m_Id;
                    break;

                default:
                    // Any other set name is rejected as an invalid argument.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // When nothing was resolved, no token is generated and no error is raised, so the
            // caller just gets null.
            if (idConnBroker != 0)
                ListsProcessHelper.GenerateCBAPIToken(idConnBroker);

            return null;
        }
    }
}
