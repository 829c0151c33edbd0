/*
 * Represents an image optimization profile: an enable switch, an optimization type, a force value,
 * ten category flags and the category settings objects. Serialize handles the top-level values
 * first and packs the category flags into a single "Categories" value. It then hands the same
 * parent node to every category object, each of which finds its own child element, as CustomScript
 * does. Each call passes the current value and assigns back the result, so the same sequence runs
 * whether bLoad is true or false.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using System.Xml;


namespace RASAdminEngine.Core.OutputModels.ImagesOptimization
{
    public class ImageOptimization : RASBaseGenericObj
    {
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder, 12)]
        public bool EnableOptimization { get; internal set; }
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 1, 12)]
        public OptimizationTypeEnum OptimizationType { get; internal set; }
        public WindowsDefenderATP WindowsDefenderATP { get; internal set; }
        public WindowsComponents WindowsComponents { get; internal set; }
        public bool WindowsDefenderATPEnabled { get; internal set; }
        public bool WindowsComponentsEnabled { get; internal set; }
        public bool WindowsServicesEnabled { get; internal set; }
        public bool WindowsScheduledTasksEnabled { get; internal set; }
        public bool WindowsAdvancedOptionsEnabled { get; internal set; }
        public bool NetworkPerformanceEnabled { get; internal set; }
        public bool RegistryEnabled { get; internal set; }
        public bool VisualEffectsEnabled { get; internal set; }
        public bool DiskCleanupEnabled { get; internal set; }
        public bool CustomScriptEnabled { get; internal set; }
        public WindowsServices WindowsServices { get; internal set; }
        public WindowsAdvancedOptions WindowsAdvancedOptions { get; internal set; }
        public NetworkPerformance NetworkPerformance { get; internal set; }
        public CustomScript CustomScript { get; internal set; }
        public DiskCleanup DiskCleanup { get; internal set; }
        public VisualEffects VisualEffects { get; internal set; }
        public WindowsScheduledTasks WindowsScheduledTasks { get; set; }
        public Registries Registry { get; internal set; }
        /// <summary>
        /// Stored under "ForceUpdate". It is internal, so callers outside the assembly cannot see
        /// it.
        /// </summary>
        internal uint Force { get; set; }
        public UWPApps UWPApps { get; internal set; }

        /// <summary>
        /// Creates every category object up front so Serialize can call each one without a null
        /// check. UWPApps is the only one guarded with ?. there.
        /// </summary>
        public ImageOptimization()
        {
            WindowsDefenderATP = new WindowsDefenderATP();
            WindowsComponents = new WindowsComponents();
            WindowsServices = new WindowsServices();
            WindowsAdvancedOptions = new WindowsAdvancedOptions();
            NetworkPerformance = new NetworkPerformance();
            CustomScript = new CustomScript();
            DiskCleanup = new DiskCleanup();
            VisualEffects = new VisualEffects();
            WindowsScheduledTasks = new WindowsScheduledTasks();
            Registry = new Registries();
            UWPApps = new UWPApps();
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Image Optimization";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // OptimizationType uses the enum overload of Property and EnableOptimization is stored
            // as "Enable", so property names and element names do not always match.
            OptimizationType = RASSerialize.Property<OptimizationTypeEnum>(OptimizationType, bLoad, ref parentNode, "OptimizationType");

            EnableOptimization = RASSerialize.Property(EnableOptimization, bLoad, ref parentNode, "Enable");

            Force = RASSerialize.Property(Force, bLoad, ref parentNode, "ForceUpdate");

            // Each flag is a single bit of "Categories": 0x02, 0x04, 0x08, 0x10, 0x20, 0x40 and
            // 0x80 here, then 0x400 for visual effects before 0x100 and 0x200. Bit order therefore
            // does not follow line order, and a new category needs a bit that is not already used.
            WindowsDefenderATPEnabled = RASSerialize.PropertyFlag(WindowsDefenderATPEnabled, bLoad, ref parentNode, "Categories", 0x00000002);
            WindowsComponentsEnabled = RASSerialize.PropertyFlag(WindowsComponentsEnabled, bLoad, ref parentNode, "Categories", 0x00000004);
            WindowsServicesEnabled = RASSerialize.PropertyFlag(WindowsServicesEnabled, bLoad, ref parentNode, "Categories", 0x00000008);
            WindowsScheduledTasksEnabled = RASSerialize.PropertyFlag(WindowsScheduledTasksEnabled, bLoad, ref parentNode, "Categories", 0x00000010);
            WindowsAdvancedOptionsEnabled = RASSerialize.PropertyFlag(WindowsAdvancedOptionsEnabled, bLoad, ref parentNode, "Categories", 0x00000020);
            NetworkPerformanceEnabled = RASSerialize.PropertyFlag(NetworkPerformanceEnabled, bLoad, ref parentNode, "Categories", 0x00000040);
            RegistryEnabled = RASSerialize.PropertyFlag(RegistryEnabled, bLoad, ref parentNode, "Categories", 0x00000080);
            VisualEffectsEnabled = RASSerialize.PropertyFlag(VisualEffectsEnabled, bLoad, ref parentNode, "Categories", 0x00000400);
            DiskCleanupEnabled = RASSerialize.PropertyFlag(DiskCleanupEnabled, bLoad, ref parentNode, "Categories", 0x00000100);
            CustomScriptEnabled = RASSerialize.PropertyFlag(CustomScriptEnabled, bLoad, ref parentNode, "Categories", 0x00000200);

            // All category objects receive the same parent node rather than a child, so each must
            // locate its own element. CustomScript, for one, returns early when its element is
            // absent.
            WindowsDefenderATP.Serialize(bLoad, ref parentNode);
            WindowsComponents.Serialize(bLoad, ref parentNode);
            WindowsServices.Serialize(bLoad, ref parentNode);
            WindowsAdvancedOptions.Serialize(bLoad, ref parentNode);
            NetworkPerformance.Serialize(bLoad, ref parentNode);
            CustomScript.Serialize(bLoad, ref parentNode);
            DiskCleanup.Serialize(bLoad, ref parentNode);
            VisualEffects.Serialize(bLoad, ref parentNode);
            WindowsScheduledTasks.Serialize(bLoad, ref parentNode);
            Registry.Serialize(bLoad, ref parentNode);
            UWPApps?.Serialize(bLoad, ref parentNode);
            // Only on load with RASSerialize.bDelNode set, one more Property call on "Categories"
            // follows, with 0 passed and the result discarded. It must stay after all PropertyFlag
            // reads of that value.
            if (bLoad && RASSerialize.bDelNode)
            {
                uint uNewValue = 0;
                RASSerialize.Property(uNewValue, bLoad, ref parentNode, "Categories");
            }
        }
    }
}
