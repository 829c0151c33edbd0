/*
 * Runs single actions on the server through the session: repair, a retry of a template's last
 * action, stopping optimization, and switching printing or scanning on or off. Each call checks
 * the session's code and, on failure, throws with a message that names the object type (resolved
 * from its numeric code) and the id, followed by the session's text when there is any. The actions
 * that return object return null on success.
 */
using System;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.InvokeActionsProc;
using System.Linq;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PrintingScanningProc;

namespace RASAdminEngine.Core.Process
{
    public class InvokeCommandProcessHelper : CommonProcessHelper
    {
        public InvokeCommandProcessHelper(IRemoteSettings session):base(session) {}        

        /// <summary>
        /// objType is passed to the session and is also turned into an action type name for the
        /// error message.
        /// </summary>
        public object Repair(uint objType, uint id, string azureId, uint hostPoolId, uint providerId, uint siteId = 0)
        {
            string pBuff = string.Empty;
            uint ret = CurrentSession.Repair(objType, id, azureId, hostPoolId, providerId, siteId, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
            {
                string msg = "Failed to Repair object of type " + BaseInvokeActionsProcModel.GetActionTypeFromUint(objType).ToString() + " with Id " + id.ToString();
                if (!string.IsNullOrEmpty(pBuff)) msg += " - " + pBuff;
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, msg);
            }
            return null;
        }

        /// <summary>
        /// templateType is sent to the session and also names the template type in the failure
        /// message.
        /// </summary>
        public object RetryLastAction(uint templateId, uint providerId, uint templateType, uint siteId = 0)
        {
            string pBuff = string.Empty;
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            uint ret = CurrentSession.RetryLastAction(templateId, providerId, templateType, siteId, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
            {
                string msg = "Failed to Retry Last Action on Template of type " + BaseInvokeActionsProcModel.GetActionTypeFromUint(templateType).ToString() + " with Id " + templateId.ToString();
                if (!string.IsNullOrEmpty(pBuff)) msg += " - " + pBuff;
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, msg);
            }
            return null;
        }

        /// <summary>
        /// objType is not sent to the session; it is used only to name the type in the failure
        /// message.
        /// </summary>
        public object StopOptimization(uint providerId, string hostId, uint objType)
        {
            string pBuff = string.Empty;
            System.Xml.XmlDocument output = new System.Xml.XmlDocument();
            uint ret = CurrentSession.StopOptimization(providerId, hostId, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
            {
                string msg = "Failed to Stop Optimization on object of type " + BaseInvokeActionsProcModel.GetActionTypeFromUint(objType).ToString() + " with Id " + hostId;
                if (!string.IsNullOrEmpty(pBuff)) msg += " - " + pBuff;
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, msg);
            }
            return null;
        }

        /// <summary>
        /// The enum arguments are cast to uint for the session call; on success every argument is
        /// written to the verbose log.
        /// </summary>
        internal void EnablePrintingScanning(PrintingScanningServerObjType objType, uint id, UnivPrintScanType type, bool enable)
        {
            string pBuff = "";
            uint ret = CurrentSession.EnablePrintingScanning((uint)objType, id, (uint)type, enable, ref pBuff);
            if (!CurrentSession.IsSuccess(ret))
                throw new RASSerializationException((ErrorCode)ret, ResourceName.IDS_ERROR_MESSAGE, pBuff);
            CurrentSession.Log(string.Concat("Successfully modified Printing/Scanning settings - ObjType: ", objType.ToString(), ", Id: ", id.ToString(), ", Type: ", type.ToString(), ", Enable: ", enable.ToString()), LogLevel.Verbose);
        }
    }
}
