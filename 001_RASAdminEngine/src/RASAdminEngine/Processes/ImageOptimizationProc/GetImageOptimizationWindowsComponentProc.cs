/*
 * Returns the Windows component entries of an object's image optimization settings. Display names
 * for predefined entries are filled in from the wincomp.xml catalog in the RAS bin folder. The
 * catalog is read and parsed before the base lookup runs. A missing or malformed file therefore
 * fails the command even when the object has no predefined entries.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using IO = System.IO;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class GetImageOptimizationWindowsComponentProcModel : BaseGetImageOptimizationProcModel { }

    [SignalRCommand("Get", "ImageOptimizationWindowsComponent", typeof(GetImageOptimizationWindowsComponentProc), typeof(GetImageOptimizationWindowsComponentProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetImageOptimizationWindowsComponentProc : BaseGetImageOptimizationProc<GetImageOptimizationWindowsComponentProcModel>
    {
        public GetImageOptimizationWindowsComponentProc(Core.Interfaces.IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            var path = CurrentSession.GetRASBinPath();
            path += "wincomp.xml";

            var content = IO.File.ReadAllText(path);

            XmlDocument xDoc = new XmlDocument();
            xDoc.LoadXml(content);

            var predefined = new PredefinedListObj();

            XmlNode rootNode = xDoc.SelectSingleNode("/RootXML");
            predefined.Serialize(true, ref rootNode);

            var settings = (ImageOptimization)base.BeginProcess();
            List<WindowsComponent> windowsComponents = settings.WindowsComponents.WindowsComponentsList;
            // Only entries of type Predefined are looked up. Each takes the first catalog item
            // whose Name equals its component name or whose Aliases equals it exactly. Entries
            // with no match keep their current display name.
            foreach (var item in windowsComponents.Where(x => x.Type.Equals(DetailsType.Predefined)))
            {
                var temp = predefined.PredefinedList.Where(x => x.Name.Equals(item.ComponentName) || x.Aliases == item.ComponentName).FirstOrDefault();
                if (temp != null)
                    item.DisplayName = temp.DisplayName;
            }

            // The items were changed in place, so the returned list carries the updated display
            // names.
            return windowsComponents;
        }              
    }
}
