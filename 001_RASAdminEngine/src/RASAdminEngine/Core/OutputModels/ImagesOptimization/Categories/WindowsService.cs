using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    /// <summary>
    /// Represents a Windows service required by an Image optimization settings. 
    /// This can either be custom added service or a predefined Windows service 
    /// </summary>
    public class WindowsService : RASBaseGenericObj
    {
        /// <summary>
        /// Implements the type of the Service, see <see cref="DetailsType"/>
        /// </summary>
        public DetailsType Type { get; internal set; } = DetailsType.Custom;

        /// <summary>
        /// Name of the service
        /// </summary>
        public string ServiceName { get; internal set; }

        /// <summary>
        /// Display the service
        /// </summary>
        public string DisplayName { get; internal set; }

        /// <summary>
        /// Aliases names
        /// </summary>
        public string Aliases { get; internal set; }

        /// <summary>
        /// Default ctor. Handles the initialization
        /// </summary>
        public WindowsService() : base()
        {
        }

        /// <summary>
        /// Ctor for predefined Windows service
        /// </summary>
        public WindowsService(DetailsType type, string serviceName)
        {
            this.Type = type;
            this.ServiceName = serviceName;
        }

        /// <summary>
        /// Ctor for Custom Windows service
        /// </summary>
        public WindowsService(string serviceName, string displayName, string aliases)
        {
            // This constructor leaves Type at its Custom default.
            this.ServiceName = serviceName;
            this.DisplayName = displayName;
            this.Aliases = aliases;
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Image Optimization Windows Service";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Type is not serialized, so a loaded service always keeps the Custom default.
            Aliases = RASSerialize.Property<string>(this.Aliases, bLoad, ref parentNode, "Aliases", true);
            DisplayName = RASSerialize.Property<string>(this.DisplayName, bLoad, ref parentNode, "DisplayName", true);
            ServiceName = RASSerialize.Property<string>(this.ServiceName, bLoad, ref parentNode, "Name", true);
        }
    }

    /// <summary>
    /// Windows Service for a defined setting of Image Optimization
    /// </summary>
    public class WindowsServices : RASBaseGenericObj
    {
        /// <summary>
        /// Predefined templates list
        /// </summary>
        internal List<String> PredefinedList { get; set; }

        /// <summary>
        /// Custom templates list
        /// </summary>
        internal List<WindowsService> CustomList { get; set; }
        
        /// <summary>
        /// Computed list of the windows services
        /// </summary>
        List<WindowsService> m_WindowsServicesList { get; set; }

        /// <summary>
        /// The windows services of Windows services category, collection of <see cref="WindowsService"/>
        /// </summary>
        public List<WindowsService> WindowsServicesList
        {
            // Builds the combined list on first read and returns the cached list afterwards.
            get
            {
                return GetWindowsServicesList();
            }

            internal set
            {
                m_WindowsServicesList = value;
            }
        }

        /// <summary>
        /// Gets the computed unified list of windows services
        /// </summary>
        private List<WindowsService> GetWindowsServicesList()
        {
            // The list is only built while it is empty, so later changes to PredefinedList or
            // CustomList do not show up once it has been filled. Predefined entries come first,
            // then custom ones.
            if (m_WindowsServicesList.Count == 0)
            {
                foreach (string serviceName in this.PredefinedList)
                {
                    m_WindowsServicesList.Add(new WindowsService(DetailsType.Predefined, serviceName));
                }

                // Custom entries are added by reference, so changes to them show in both lists.
                m_WindowsServicesList.AddRange(this.CustomList);
            }

            return m_WindowsServicesList;
        }

        /// <summary>
        /// Default ctor. Handles the initialization
        /// </summary>
        public WindowsServices()
            : base()
        {
            // All three lists start empty, so the getter finds no null list after construction.
            this.PredefinedList = new List<string>();
            this.CustomList = new List<WindowsService>(); 
            this.m_WindowsServicesList = new List<WindowsService>();
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - Windows Services Category";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // A missing WinServices node leaves both lists untouched.
            XmlNode o_parentNode = parentNode.SelectSingleNode("WinServices");

            if (o_parentNode != null)
            {
                // Load a list of predefined services to optimize given setting
                PredefinedList = RASSerialize.CSVList(this.PredefinedList, bLoad, ref o_parentNode, "Opts", ',');

                // Load a list of custom defined services to optimize given setting
                 RASSerialize.List(this.CustomList, bLoad, ref o_parentNode, "CustomOpts/Custom_0", 0, false, null, null);
            }
        }
    }
}
