/*
 * Moves client policies between the server and an XML file. Export splits a comma-separated name
 * list and fetches each client rule at site 0. It copies the children of each rule's RootXML
 * element into entry_1, entry_2, and so on, under a policies element wrapped in a new RootXML,
 * then writes that to FilePath and returns the fetched objects. Import counts the existing client
 * rules and passes that count to the input model's UpdateObject, which yields the policy names. It
 * fails when there are none, and otherwise creates each one through the lists helper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Management.Automation;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using System.IO;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    [SignalRCommand ("Invoke", "ExportClientPolicy", typeof(InvokeExportClientPolicyProc), typeof(InvokeExportClientPolicyProcModel))]
    public class InvokeExportClientPolicyProc : BaseProcess<InvokeExportClientPolicyProcModel>
    {
        Core.Process.ListsProcessHelper ListsProcessHelper;
        
        public InvokeExportClientPolicyProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RASSerilazableObj tempPolicy;
            
            List<object> tempPolicyList = new List<object> ();
            
            CurrentSession.Log("Exporting Client Policies...", LogLevel.Verbose);

            // Split keeps spaces and empty pieces: "A, B" yields "A" and " B", and "A,,B" yields
            // an empty name between them.
            string[] policyNames = InputModel.Name.Split(',');

            XmlDocument doc = new XmlDocument();
            XmlNode policies = doc.CreateNode(XmlNodeType.Element, "policies","");
            policies.InnerXml = doc.InnerXml;
            for (int i=0; i< policyNames.Length; ++i)
            {

                tempPolicy = (RASSerilazableObj)ListsProcessHelper.GetListObjByName(
                    RASObjects.ClientRules,
                    0,
                    policyNames[i],
                    false);
                XmlDocument node_doc = tempPolicy.GetXML();
                // Entry names are one-based, so the second name in the list becomes entry_2.
                XmlNode temp = node_doc.CreateNode(XmlNodeType.Element, "entry_" + (i + 1), "");
                temp.InnerXml = node_doc.ToString();
                // If the policy XML has no RootXML root this is null and the next line throws.
                XmlNode root = node_doc.SelectSingleNode("/RootXML");
                temp.InnerXml = root.InnerXml;
                // ImportNode is needed because temp belongs to node_doc; appending a node owned by
                // another XmlDocument throws.
                policies.AppendChild(doc.ImportNode(temp, true));

                tempPolicyList.Add(tempPolicy);
            }

            // Final shape: <RootXML><policies><entry_1>…</entry_1>…</policies></RootXML>.
            XmlNode output = doc.CreateNode(XmlNodeType.Element, "RootXML", "");
            output.InnerXml = policies.OuterXml;

            // WriteAllText replaces any existing file at FilePath.
            File.WriteAllText(InputModel.FilePath, output.OuterXml);

            return tempPolicyList;
        }
    }

    [SignalRCommand ("Invoke", "ImportClientPolicy", typeof(InvokeImportClientPolicyProc), typeof(InvokeImportClientPolicyProcModel))]
    public class InvokeImportClientPolicyProc : BaseProcess<InvokeImportClientPolicyProcModel>
    {
        Core.Process.ListsProcessHelper ListsProcessHelper;
        
        public InvokeImportClientPolicyProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            CurrentSession.Log("Importing Client Policies...", LogLevel.Verbose);
            // Only the count of client rules already at site 0 is taken here; it is handed to the
            // input model below.
            int policiesCnt = ListsProcessHelper.GetListOfListObj(
                    RASObjects.ClientRules,
                    0).Count;

            List<string> policyNames = InputModel.UpdateObject(policiesCnt);

            // An empty name list is reported as ObjectNotFound and names the file.
            if (policyNames.Count<1)
            {
                throw new RASOperationException(InputModel.FilePath + " does not contain any valid client policies.", RASErrorCategory.ObjectNotFound);
            }
            // Policies are created in list order; this loop does not undo earlier creations if a
            // later one throws.
            foreach (string policyName in policyNames)
            {
                ListsProcessHelper.NewClientPolicy(
                    InputModel,
                    RASObjects.ClientRules,
                    policyName,
                    InputModel.InputMethod
                    );
            }
            // Returns the input model itself, not the created policies.
            return InputModel;
        }
    }
};
