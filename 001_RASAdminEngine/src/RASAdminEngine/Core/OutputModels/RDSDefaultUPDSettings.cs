/*
 * Models the default User Profile Disk settings: mode, size limit, disk location and a roaming
 * policy. The roaming policy is kept on the settings node as one XML string. On load, Serialize
 * parses that string into RoamingMode and into either the include or the exclude file and folder
 * lists. On save, it builds a fresh policy document from those values and writes its text back.
 * CopyFrom copies every public value into independent lists and is used when a pool inherits
 * defaults.
 */
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSDefaultUPDSettings : RASBaseGenericObj
    {
        public UPDMode UPDMode { get; internal set; }

        public uint MaxUserProfileDiskSizeGB { get; internal set; }

        public string DiskPath { get; internal set; }

        public UPDRoamingMode RoamingMode { get; internal set; }

        /// <summary>
        /// Only the pair that matches RoamingMode is read or written. On load the other pair is
        /// left untouched, and on save it is dropped from the policy.
        /// </summary>
        public List<string> IncludeFolderPath { get; internal set; }
        public List<string> IncludeFilePath { get; internal set; }
        public List<string> ExcludeFolderPath { get; internal set; }
        public List<string> ExcludeFilePath { get; internal set; }

        /// <summary>
        /// Raw policy XML as stored on the node. It is parsed on load and rebuilt from RoamingMode
        /// and the lists on save, so its value is never edited directly.
        /// </summary>
        internal string UPDPolicy { get; set; }

        public RDSDefaultUPDSettings() : base()
        {
            IncludeFolderPath = new List<string>();
            IncludeFilePath = new List<string>();
            ExcludeFilePath = new List<string>();
            ExcludeFolderPath = new List<string>();
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS User Profile Disk Settings";
        }
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            UPDMode = RASSerialize.Property(UPDMode, bLoad, ref parentNode, "UserProfileDisksEnabled", true);
            MaxUserProfileDiskSizeGB = RASSerialize.Property(MaxUserProfileDiskSizeGB, bLoad, ref parentNode, "UserProfileDiskMaxSize", true);
            DiskPath = RASSerialize.Property(DiskPath, bLoad, ref parentNode, "UserProfileDiskLocation", true);
            // Load and save take different paths because the policy is a nested XML document held
            // as a string, not plain child elements.
            if(bLoad)
            {
                // The policy string is read in load mode here, independent of the outer branch,
                // since it must be parsed before anything else.
                UPDPolicy = RASSerialize.Property(UPDPolicy, true, ref parentNode, "UserProfileDiskPolicyXml", true);
                // An empty or absent policy leaves RoamingMode and all four lists at their current
                // values.
                if(!string.IsNullOrEmpty(UPDPolicy))
                {
                    System.Xml.XmlDocument docUPDPolicy = new System.Xml.XmlDocument();
                    // A malformed policy string makes LoadXml throw, and the exception is not
                    // caught here.
                    docUPDPolicy.LoadXml(UPDPolicy);
                    System.Xml.XmlNode uvhdPolicy = docUPDPolicy.DocumentElement;
                    if (uvhdPolicy != null)
                    {
                        RoamingMode = RASSerialize.Property(RoamingMode, true, ref uvhdPolicy, "RoamingMode", true);
                        // Any mode other than Include is treated as exclude, so the Exclude
                        // element is read in that case.
                        if (RoamingMode == UPDRoamingMode.Include)
                        {
                            System.Xml.XmlNode includeItems = uvhdPolicy.SelectSingleNode("Include");
                            if(includeItems != null)
                            {
                                // Items are appended to the existing lists, not swapped in, so a
                                // list that already holds entries keeps them.
                                foreach(System.Xml.XmlNode item in includeItems.ChildNodes)
                                {
                                    // A child named File in any letter case is a file entry, and
                                    // every other child is taken as a folder. For example,
                                    // <Include><File>a.txt</File><Folder>Docs</Folder></Include>
                                    // yields IncludeFilePath {a.txt} and IncludeFolderPath {Docs}.
                                    if(item.Name.Equals("File", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        IncludeFilePath.Add(item.InnerText);
                                    }
                                    else
                                    {
                                        IncludeFolderPath.Add(item.InnerText);
                                    }
                                }
                            }
                        }
                        else
                        {
                            System.Xml.XmlNode excludeItems = uvhdPolicy.SelectSingleNode("Exclude");
                            if (excludeItems != null)
                            {
                                foreach (System.Xml.XmlNode item in excludeItems.ChildNodes)
                                {
                                    if (item.Name.Equals("File", System.StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        ExcludeFilePath.Add(item.InnerText);
                                    }
                                    else
                                    {
                                        ExcludeFolderPath.Add(item.InnerText);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Builds the policy from scratch as
                // <UvhdRoamingPolicy><RoamingMode>…</RoamingMode><Include|Exclude>…</…></UvhdRoamingPolicy>.
                // This is the shape the load branch expects.
                System.Xml.XmlDocument docUPDPolicy = new System.Xml.XmlDocument();
                docUPDPolicy.LoadXml("<UvhdRoamingPolicy></UvhdRoamingPolicy>");
                System.Xml.XmlNode uvhdPolicy = docUPDPolicy.DocumentElement;
                System.Xml.XmlElement roamingMode = docUPDPolicy.CreateElement("RoamingMode");
                // The mode is stored as the enum's numeric value, formatted with the current
                // culture.
                roamingMode.InnerText = ((uint)RoamingMode).ToString(System.Globalization.CultureInfo.CurrentCulture);
                uvhdPolicy.AppendChild(roamingMode);
                if (RoamingMode == UPDRoamingMode.Include)
                {
                    System.Xml.XmlElement includeItems = docUPDPolicy.CreateElement("Include");
                    // File elements are written before Folder elements, and null or empty entries
                    // are skipped. For example, IncludeFilePath {"a.txt", ""} produces a single
                    // <File>a.txt</File>.
                    foreach(string filename in IncludeFilePath)
                    {
                        if (string.IsNullOrEmpty(filename))
                            continue;

                        System.Xml.XmlElement includeItem = docUPDPolicy.CreateElement("File");
                        includeItem.InnerText = filename;
                        includeItems.AppendChild(includeItem);
                    }
                    foreach (string foldername in IncludeFolderPath)
                    {
                        if (string.IsNullOrEmpty(foldername))
                            continue;

                        System.Xml.XmlElement includeItem = docUPDPolicy.CreateElement("Folder");
                        includeItem.InnerText = foldername;
                        includeItems.AppendChild(includeItem);
                    }
                    uvhdPolicy.AppendChild(includeItems);
                }
                else
                {
                    System.Xml.XmlElement excludeItems = docUPDPolicy.CreateElement("Exclude");
                    foreach (string filename in ExcludeFilePath)
                    {
                        if (string.IsNullOrEmpty(filename))
                            continue;

                        System.Xml.XmlElement excludeItem = docUPDPolicy.CreateElement("File");
                        excludeItem.InnerText = filename;
                        excludeItems.AppendChild(excludeItem);
                    }
                    foreach (string foldername in ExcludeFolderPath)
                    {
                        if (string.IsNullOrEmpty(foldername))
                            continue;

                        System.Xml.XmlElement excludeItem = docUPDPolicy.CreateElement("Folder");
                        excludeItem.InnerText = foldername;
                        excludeItems.AppendChild(excludeItem);
                    }

                    uvhdPolicy.AppendChild(excludeItems);
                }
                // The generated markup replaces any previously loaded policy text before it is
                // written to UserProfileDiskPolicyXml.
                UPDPolicy = docUPDPolicy.InnerXml;
                UPDPolicy = RASSerialize.Property(UPDPolicy, false, ref parentNode, "UserProfileDiskPolicyXml", true);
            }
        }

        public void CopyFrom(RDSDefaultUPDSettings other)
        {
            if (other == null) return;

            UPDMode = other.UPDMode;
            MaxUserProfileDiskSizeGB = other.MaxUserProfileDiskSizeGB;
            DiskPath = other.DiskPath;
            RoamingMode = other.RoamingMode;
            // Each list is copied into a new List, so later edits on either object do not affect
            // the other. UPDPolicy is not copied because a save rebuilds it from these values.
            IncludeFilePath = new List<string>(other.IncludeFilePath);
            IncludeFolderPath = new List<string>(other.IncludeFolderPath);
            ExcludeFilePath = new List<string>(other.ExcludeFilePath);
            ExcludeFolderPath = new List<string>(other.ExcludeFolderPath);
        }
    }
}
