/*
 * Duplicates, imports and exports client policies from one command. The parameter set name picks
 * both the operation and its object selector: names such as "Duplicate-Id" or "Export-Name" give
 * the operation first and the selector second, and the "-Legacy" variants do not take the
 * operation switch. BeginProcess sends Import and Export to their own methods and everything else
 * to the inherited invoke process, which uses UpdateObject on the model. Export writes the chosen
 * policies as numbered entries under a policies element in one XML file, and import reads that
 * shape back, renumbering each policy's Order after the existing ones.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Newtonsoft.Json;
using System.Xml;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    /// <summary>
    /// The selector properties hide the inherited ones with new so that each can carry its own
    /// per-set positions; Id is position 0 in "Duplicate-Id" but position 1 in "Export-Id", after
    /// the Export switch.
    /// </summary>
    public class InvokeClientPolicyProcModel : InvokeListObjInputModel<ClientRules>
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Duplicate-Id-Legacy")]
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Duplicate-Id")]
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Export-Id-Legacy")]
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Export-Id")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// FilePath is mandatory for imports but optional for exports; for an export without a
        /// path, the target is left to RASFiles.CheckOrCreateFilePath together with the default
        /// name ClientRules.xml.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Import-FilePath-Legacy")]
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Import-FilePath")]
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Export-Name-Legacy")]
        [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Export-Name")]
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Export-Id-Legacy")]
        [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Export-Id")]
        [ValidateNotNullOrEmpty]
        [FilePath(new[] { ".xml" })]
        public new string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                // Environment variables are expanded on assignment, so "%TEMP%\p.xml" is stored
                // with the temp folder's full path; assigning null is ignored and keeps the
                // previous value.
                if (value != null)
                    _filePath = Environment.ExpandEnvironmentVariables(value);
            }
        }
        private string _filePath;

        [Parameter(Mandatory = true, ParameterSetName = "Duplicate-Id")]
        [Parameter(Mandatory = true, ParameterSetName = "Duplicate-InputObject")]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Duplicate
        {
            get
            {
                return m_Duplicate;
            }
            set
            {
                m_Duplicate = value;
            }
        }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Duplicate-InputObject-Legacy", ValueFromPipeline = true)]
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Duplicate-InputObject", ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public new ClientRules InputObject { get { return (ClientRules)m_InputObject; } set { m_InputObject = value; } }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Import")]
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Import-FilePath")]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Import
        {
            get
            {
                return m_Import;
            }
            set
            {
                m_Import = value;
            }
        }

        [Parameter(Mandatory = false, Position = 0, ParameterSetName = "Import-Legacy")]
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Import-FilePath-Legacy")]
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Import")]
        [Parameter(Mandatory = false, Position = 2, ParameterSetName = "Import-FilePath")]
        public ClientPolicyInputMethod InputMethod { get; set; }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Export-Name")]
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Export-Id")]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Export
        {
            get
            {
                return m_Export;
            }
            set
            {
                m_Export = value;
            }
        }

        /// <summary>
        /// Name is used only by the export sets, where it may hold several names separated by
        /// commas, and unlike the selectors elsewhere it is a plain auto-property rather than
        /// backed by m_Name.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Export-Name-Legacy")]
        [Parameter(Mandatory = true, Position = 1, ParameterSetName = "Export-Name")]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        /// <summary>
        /// When no set can be matched, the legacy duplicate-by-id set applies.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Duplicate-Id-Legacy";
        }

        public override bool UpdateObject(ClientRules model)
        {
            if (model == null)
                return false;

            // The base update runs first and a false result stops here. For duplication the copy
            // is then placed after all existing policies and restarted at version 1; with 3
            // existing policies the copy gets Order 3.
            if (!base.UpdateObject(model))
                return false;
            
            if (Duplicate.IsPresent) {
                var clientPolicyHelper = new ListsProcessHelper(ParentProcess.GetSession());
                model.Order = (uint)clientPolicyHelper.GetListOfListObj(RASObject.ClientRules).Count;
                model.Version = 1;
            }

            return true;
        }

        public override bool ValidateInputModel()
        {
            // Export refuses to write over a file that already exists at FilePath; when no path is
            // given this check is skipped.
            if(Export.IsPresent && !string.IsNullOrEmpty(FilePath) && File.Exists(FilePath))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_FILE_ALREADY_EXISTS, FilePath);
            }

            return base.ValidateInputModel();
        }

        /// <summary>
        /// Returns null when the file does not exist, so callers must handle null as well as an
        /// empty list. The file must have a RootXML root with a policies child, and each child of
        /// policies becomes one string.
        /// </summary>
        internal List<string> ImportObjects(int count)
        {
            if (!File.Exists(FilePath))
                return null;

            string text = File.ReadAllText(FilePath);
            XmlDocument xmlGlobal = new XmlDocument();
            xmlGlobal.LoadXml(text);
            XmlNode domNode = xmlGlobal.SelectSingleNode("/RootXML");
            XmlNode tenantNode = domNode.SelectSingleNode("policies");
            
            List<string> policyEntries = new List<string>();
            // count advances together with policyIdx, so the first policy gets the count passed
            // in; with 3 existing policies, three imported ones get Orders 3, 4 and 5.
            for (var policyIdx = 0; policyIdx < tenantNode.ChildNodes.Count; policyIdx++, count++)
            {
                XmlNode newNode = tenantNode.ChildNodes[policyIdx];

                // wrap the content of the <entry> node inside <RootXML></RootXML>
                XmlNode orderNode = newNode.SelectSingleNode("Order");
                // Every entry must contain an Order element, whose text is replaced with the count
                // formatted in the current culture.
                orderNode.InnerText = (count).ToString(CultureInfo.CurrentCulture);

                // The entry's children are rewrapped in a new RootXML element, giving each policy
                // string the same root shape that ExportProcess reads from a policy document.
                XmlNode rootNode = newNode.OwnerDocument.CreateNode(XmlNodeType.Element, "RootXML", "");
                rootNode.InnerXml = newNode.InnerXml;
                string packageXmlString = rootNode.OuterXml;
                policyEntries.Add(packageXmlString);
            }

            return policyEntries;
        }
    }

    public class InvokeDuplicateClientPolicyProcModel : InvokeClientPolicyProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Duplicate-Id";
        }
    }

    public class InvokeImportClientPolicyProcModel : InvokeClientPolicyProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Import-FilePath";
        }
    }

    public class InvokeExportClientPolicyProcModel : InvokeClientPolicyProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "Export-Name";
        }
    }

    [SignalRCommand("Invoke", "ClientPolicy", typeof(InvokeClientPolicyProc), typeof(InvokeClientPolicyProcModel), APIVersion.v5)]
    public class InvokeClientPolicyProc : InvokeListObjProc<InvokeClientPolicyProcModel, ClientRules>
    {
        public InvokeClientPolicyProc(Context context) : base(context, RASObject.ClientRules)
        {
        }

        /// <summary>
        /// Takes the second dash-separated part of the set name, so "Export-Name-Legacy" gives
        /// "Name" and "Duplicate-InputObject" gives "InputObject".
        /// </summary>
        protected override string GetObjectSelectorParameterSetName()
        {
            return InputModel.ParameterSetName.Split('-')[1];
        }

        private object ImportProcess()
        {
            CurrentSession.Log("Importing Client Policies...", LogLevel.Verbose);
            // The number of existing policies is read before anything is added and becomes the
            // first Order value handed to ImportObjects.
            int count = ListsProcessHelper.GetListOfListObj(RASObject.ClientRules).Count;
            List<string> packageXmlList = InputModel.ImportObjects(count);

            // A missing file (null) and a policies element with no children both end in this
            // not-found error before any policy is created.
            if(packageXmlList == null || packageXmlList.Count < 1)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_DOES_NOT_CONTAIN_ANY_VALID_POLICIES, InputModel.FilePath);
            }

            // Policies are passed to NewClientPolicy one at a time in file order, each with the
            // chosen InputMethod; if one call throws, the ones before it have already been passed
            // on.
            foreach (string packageXmlString in packageXmlList)
            {
                ListsProcessHelper.NewClientPolicy(RASObject.ClientRules, packageXmlString, InputModel.InputMethod);
            }

            // Import produces no output object.
            return null;
        }

        private object ExportProcess() {
            List<ClientRules> cpList = new List<ClientRules>();
            // A Name selector may list several policies separated by commas, each looked up on its
            // own, so "A,B" exports two entries; an Id selector exports exactly one, and any other
            // selector throws.
            switch (GetObjectSelectorParameterSetName())
            {
                case "Name":
                    var NameParameter = InputModel.Name.Split(',');
                    foreach (var name in NameParameter)
                        cpList.Add((ClientRules)ListsProcessHelper.GetListObjByName(RASObject.ClientRules, 0, name));
                    break;
                case "Id":
                    cpList.Add((ClientRules)ListsProcessHelper.GetListObjByID(RASObject.ClientRules, InputModel.Id));
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            
            CurrentSession.Log("Exporting Client Policies...", LogLevel.Verbose);
            XmlDocument xmlGlobal = new XmlDocument();
            XmlNode tenantNode = xmlGlobal.CreateNode(XmlNodeType.Element, "policies", "");
            tenantNode.InnerXml = xmlGlobal.InnerXml;
            // Entry elements are numbered from 1 in selection order: entry_1, entry_2 and so on.
            int count = 1;
            foreach (ClientRules cp in cpList)
            {
                // find ClientPolicy object xml
                XmlDocument policyDom = cp.GetDocument<XmlDocument>();

                // <entry_x>
                //  ..<ClientPolicy>
                //  ..</ClientPolicy>
                // </entry_x>
                XmlNode entryNode = policyDom.CreateNode(XmlNodeType.Element, "entry_" + (count++), "");
                entryNode.InnerXml = policyDom.ToString();
                // Each entry receives the children of the policy document's RootXML element, and
                // ImportNode copies the entry into the output document because a node from one
                // XmlDocument cannot be appended to another.
                XmlNode child = policyDom.SelectSingleNode("/RootXML");
                entryNode.InnerXml = child.InnerXml;
                tenantNode.AppendChild(xmlGlobal.ImportNode(entryNode, true));
            }

            // The finished shape is RootXML, then policies, then entry_N holding the policy
            // content, which is the shape ImportObjects reads back.
            XmlNode headNode = xmlGlobal.CreateNode(XmlNodeType.Element, "RootXML", "");
            headNode.InnerXml = tenantNode.OuterXml;
            
            // write it to the export file
            string rawName = "ClientRules.xml";
            // CheckOrCreateFilePath receives the optional FilePath and the default name
            // ClientRules.xml and returns the path that is written and reported.
            string exportPath = RASFiles.CheckOrCreateFilePath(InputModel.FilePath, rawName);
            using (StreamWriter outputFile = new StreamWriter(File.Open(exportPath, FileMode.OpenOrCreate)))
            {
                outputFile.Write(headNode.OuterXml);
            }

            // The written file's path is returned wrapped in RASFiles.
            return new RASFiles { exportPath };
        }

        /// <summary>
        /// Only the Import and Export switches are routed here; duplication and every set without
        /// one of these switches falls through to the inherited invoke process.
        /// </summary>
        protected override object BeginProcess()
        {
            if (InputModel.Import.IsPresent)
                return ImportProcess();
            else if (InputModel.Export.IsPresent)
                return ExportProcess();
            else
                return base.BeginProcess();
        }
    }
}
