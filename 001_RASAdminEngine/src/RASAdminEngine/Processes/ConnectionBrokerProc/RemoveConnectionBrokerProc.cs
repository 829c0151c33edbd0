/*
 * Removes a connection broker by marking it for deletion, optionally uninstalling it from its
 * server. The input model selects the broker by server, by id or by a piped object. Each of these
 * has a twin set that requires a username and password, and NoUninstall is offered only in the
 * sets without credentials. BeginProcess sets the AP lock flag, lets the base lookup find the
 * broker, refuses the primary broker, and skips a broker already marked for deletion. Otherwise it
 * updates the broker with the mark-for-delete flag. Refusals, the already-marked case and failed
 * updates all call UnlockObj on the broker before leaving.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    #region Input Model

    public class RemoveConnectionBrokerProcModel : ListObjInputModel<ConnectionBroker>
    {
        #region Server param set

        /// <summary>
        /// The creds set literals must match those on Username, Password and InputObject so that
        /// the parameters join the same sets.
        /// </summary>
        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        #endregion

        #region Id param set

        [Parameter(ParameterSetName = ID_PARAM_SET_NAME, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        #endregion

        /// <summary>
        /// Not part of any set with credentials, so it cannot be used together with Username and
        /// Password.
        /// </summary>
        [Parameter(ParameterSetName = SERVER_PARAM_SET_NAME, Mandatory = false)]
        [Parameter(ParameterSetName = ID_PARAM_SET_NAME, Mandatory = false)]
        [Parameter(ParameterSetName = INPUT_OBJ_PARAM_SET_NAME, Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoUninstall
        {
            get { return !m_Uninstall; }
            // Stored inverted in m_Uninstall: passing -NoUninstall sets it to false.
            set { m_Uninstall = !((bool)value); }
        }

        #region Parameter sets with account

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username
        {
            get { return m_Username; }
            set { m_Username = value; }
        }

        [Parameter(ParameterSetName = "ServerWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "IdWithCreds", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        #endregion

        #region InputObj param set

        [Parameter(ParameterSetName = INPUT_OBJ_PARAM_SET_NAME, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = "InputObjectWithCreds", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public ConnectionBroker InputObject
        {
            get { return (ConnectionBroker)m_InputObject; }
            set { m_InputObject = value; }
        }

        #endregion

        public override string DefaultParameterSetName()
        {
            return ID_PARAM_SET_NAME;
        }        
    }
    #endregion

    [SignalRCommand(Verbs.Remove, Nouns.Broker, typeof(RemoveConnectionBrokerProc), typeof(RemoveConnectionBrokerProcModel),
                    APIVersion.v4)]
    [SignalRCommand(Verbs.Remove, Nouns.ConnectionBroker, typeof(RemoveConnectionBrokerProc), typeof(RemoveConnectionBrokerProcModel),
                    APIVersion.v5)]
    public class RemoveConnectionBrokerProc : GetListObjProc<RemoveConnectionBrokerProcModel, ConnectionBroker>
    {
        public RemoveConnectionBrokerProc(Context context)
            : base(context, RASObject.ConnectionBroker)
        {
        }

        protected override object BeginProcess()
        {
            string brokerPassword = null;
            // Converted to a plain string up front. Without a password, as in the sets that do not
            // take one, null is passed on.
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                brokerPassword = ProcessHelpers.SecureStringToString(InputModel.Password);

            //Special APLock handling
            InputModel.APLock = true;        
            
            // The AP lock flag is set before this lookup. From here on, the refusal and failure
            // paths release the broker with UnlockObj.
            ConnectionBroker cb = (ConnectionBroker)base.BeginProcess();
            // If no broker is found, nothing is updated and null is returned.
            if (cb != null)
            {
                // Priority 0 marks the primary broker, which is unlocked and refused with an
                // invalid-data error.
                if (cb.Priority == 0)
                {
                    ListsProcessHelper.UnlockObj(cb);
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_DELETE_PRIMARY_CONNECTION_BROKER);
                }

                // A second removal is not an error: it logs a warning, unlocks the broker and
                // returns null.
                if (cb.MarkedForDeletion)
                {
                    CurrentSession.Log(String.Format("Connection Broker '{0}' is already 'MarkedForDeletion'.", cb.Server), LogLevel.Warning);
                    ListsProcessHelper.UnlockObj(cb);
                    return null;
                }

                try
                {                    
                    // Uninstall is the inverse of NoUninstall, and the username and plain password
                    // are passed along for the uninstall.
                    ListsProcessHelper.UpdateListObjWithUninstall(cb, (uint)UpdateDetailInfoFlags.MarkForDelete, !InputModel.NoUninstall, InputModel.Username, brokerPassword);
                }
                catch (RASException)
                {
                    ListsProcessHelper.UnlockObj(cb);
                    throw;                    
                }
                catch (Exception e)
                {
                    ListsProcessHelper.UnlockObj(cb);
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, e);
                }
            }

            // Returns null both after a successful mark and when no broker was found.
            return null;
        }
    }
}
