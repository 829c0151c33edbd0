/*
 * Reads a predefined catalog XML file from the RAS bin folder and returns the entries available
 * for the requested server type. The parameter set picks both the file and the object that parses
 * it. Components and services share one flat list type, while scheduled tasks use a nested folder
 * type. Flat lists are filtered by IsAvailable and turned into typed items. Scheduled tasks are
 * walked recursively into one flat list where every folder and task carries its full
 * backslash-separated location. BeginProcess switches on the parameter set name twice, and the two
 * switches must agree for the casts to hold.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Management.Automation;
using System.Xml;
using IO = System.IO;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    /// <summary>
    /// Get Image optimization predefined
    /// </summary>
    public class GetImageOptimizationPredefinedProcModel : BaseInputModel
    {
        /// <summary>
        /// Predefined ServerObjectType
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        public PredefinedServerObjType Type { get; set; }

        /// <summary>
        /// List windows component list
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "WindowsComponent")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter WindowsComponent { get; set; }

        /// <summary>
        /// List windows scheduled task list
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "WindowsScheduledTask")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter WindowsScheduledTask { get; set; }

        /// <summary>
        /// List windows service list
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "WindowsService")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter WindowsService { get; set; }

        /// <summary>
        /// Chooses the parser object from the switches. Component and service both get
        /// PredefinedListObj, and scheduled task gets PredefinedScheduledTaskListObj. With no
        /// switch present it returns null.
        /// </summary>
        internal RASBaseGenericObj GetPredefinedObject()
        {
            if (WindowsComponent.IsPresent || WindowsService.IsPresent)
                return new PredefinedListObj();
            else if (WindowsScheduledTask.IsPresent) 
                return new PredefinedScheduledTaskListObj();
            else
                return null;
        }
    }

    [SignalRCommand("Get", "ImageOptimizationPredefined", typeof(GetImageOptimizationPredefinedProc), typeof(GetImageOptimizationPredefinedProcModel), APIVersion.v5)]
    public class GetImageOptimizationPredefinedProc : BaseProcess<GetImageOptimizationPredefinedProcModel>
    {
        public GetImageOptimizationPredefinedProc(IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {      
            // The file name is appended with no separator added, so the bin path must already end
            // with one.
            var path = CurrentSession.GetRASBinPath();           

            switch (InputModel.ParameterSetName)
            {
                case "WindowsComponent":
                    path += "wincomp.xml";
                    break;

                case "WindowsService":
                    path += "services.xml";
                    break;

                case "WindowsScheduledTask":
                    path += "winsched.xml";
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // The whole file is read at once, so a missing file throws here before any parsing.
            var content = IO.File.ReadAllText(path);

            RASBaseGenericObj predefined = InputModel.GetPredefinedObject();

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(content);
            // Parsing starts at the top-level RootXML element, which is passed by reference to
            // Serialize. The parsed entries are then read back through the object's
            // PredefinedList.
            XmlNode rootNode = xDoc.SelectSingleNode("/RootXML");
            predefined.Serialize(true, ref rootNode);

            // This second switch on the same set name picks the output type. It has to match the
            // first switch so the cast of predefined succeeds.
            switch (InputModel.ParameterSetName)
            {
                case "WindowsComponent":
                    return GetPredefinedList<PredefinedComponent>(((PredefinedListObj)predefined).PredefinedList);

                case "WindowsService":
                    return GetPredefinedList<PredefinedService>(((PredefinedListObj)predefined).PredefinedList);

                case "WindowsScheduledTask":
                    return GetPredefinedScheduledTaskList((PredefinedScheduledTaskListObj)predefined);

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }      
     
        private bool IsAvailable(PredefinedServerObjType serverType, PredefinedDetails predefined)
        {
            // Any value other than NotAvailable counts as available. Only VDI and RDSHost are
            // accepted; any other server type throws, which stops the whole listing.
            switch (serverType)
            {
                case PredefinedServerObjType.VDI:
                    return predefined.VDI == RDSVDIAvailability.NotAvailable ? false : true;

                case PredefinedServerObjType.RDSHost:
                    return predefined.RDS == RDSVDIAvailability.NotAvailable ? false : true;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PREDEFINED_OBJ_TYPE);
            }
        }

        /// <summary>
        /// Create the predefined items available for the requested server type
        /// </summary>
        private List<T> GetPredefinedList<T>(List<PredefinedDetails> PredefinedList) where T : Predefined
        {
            var predefinedList = new List<T>();
            foreach (var predefined in PredefinedList)
            {
                if (!IsAvailable(InputModel.Type, predefined))
                {
                    continue;
                }
                // The item type is taken from the list's generic argument, so T needs a public
                // constructor that takes one PredefinedDetails. For example, with T as
                // PredefinedService, each available entry becomes new PredefinedService(entry).
                var type = predefinedList.GetType().GetGenericArguments()[0];
                var PredefinedObj = (Predefined)Activator.CreateInstance(type, predefined);
                predefinedList.Add((T)PredefinedObj);
            }
            return predefinedList;
        }

        /// <summary>
        /// Get a list of predefined Scheduled Task from directory
        /// </summary>
        /// <param name="predefinedScheduledTaskListObj"></param>
        /// <returns></returns>
        private List<PredefinedScheduledTask> GetPredefinedScheduledTaskList(PredefinedScheduledTaskListObj predefinedScheduledTaskListObj)
        {
            var predefinedList = new List<PredefinedScheduledTask>();
            //start with the root
            var root = new PredefinedScheduledTask(predefinedScheduledTaskListObj, "\\");
            predefinedList.Add(root);

            //now go down the path recursivly
            GetWindowsScheduledTaskPaths(predefinedScheduledTaskListObj.PredefinedList, "\\" + root.Name + "\\", predefinedList);

            return predefinedList;
        }

        /// <summary>
        /// Recursively add the scheduled task folders and the available scheduled tasks with their location
        /// </summary>
        /// <param name="PredefinedList"></param>
        /// <param name="location"></param>
        /// <param name="predefinedList"></param>
        private void GetWindowsScheduledTaskPaths(List<Predefined> PredefinedList, string location, List<PredefinedScheduledTask> predefinedList)
        {
            foreach (var predefined in PredefinedList)
            {
                // This is an exact type check. A folder recurses with its location extended by its
                // own name plus a backslash. For example, a task in folder B under root A gets the
                // location \A\B\. Folders are always added, even when empty or holding no
                // available tasks; only leaf tasks are filtered by IsAvailable.
                if (predefined.GetType() == typeof(PredefinedScheduledTaskListObj))
                {
                    var PredefinedObj = new PredefinedScheduledTask(predefined, location);
                    predefinedList.Add(PredefinedObj);

                    GetWindowsScheduledTaskPaths(((PredefinedScheduledTaskListObj)predefined).PredefinedList, PredefinedObj.Location + PredefinedObj.Name + "\\", predefinedList);
                }
                else
                {
                    if (IsAvailable(InputModel.Type, (PredefinedDetails)predefined))
                    {
                        var PredefinedObj = new PredefinedScheduledTask(predefined, location);
                        predefinedList.Add(PredefinedObj);
                    }
                }                              
            }
        }
    }
}
