/*
 * Pairs a folder path with an ExcludeFolderCopy value and maps them to the ExcludeFolderPath and
 * ExcludeFolderCopy elements of a node. Unlike the other settings classes, its setters are public.
 */
using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.UserProfile.FSLogix
{
    public class FolderExclusion : RASBaseGenericObj
    {
        [FormatTableView(0, 18)]
        public string Folder { get; set; }

        [FormatTableView(1, 18)]
        public ExcludeFolderCopy ExcludeFolderCopy { get; set; }

        /// <summary>
        /// Leaves Folder null and ExcludeFolderCopy at its type's default until Serialize or a
        /// setter fills them.
        /// </summary>
        public FolderExclusion()
        {
        }

        public FolderExclusion(string folder, ExcludeFolderCopy excludeFolderCopy)
        {
            Folder = folder;
            ExcludeFolderCopy = excludeFolderCopy;
        }

        internal override string GetObjectTableDesc()
        {
            return "FSLogix Folder Exclusion Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Folder = RASSerialize.Property<string>(Folder, bLoad, ref parentNode, "ExcludeFolderPath");
            ExcludeFolderCopy = RASSerialize.Property<ExcludeFolderCopy>(ExcludeFolderCopy, bLoad, ref parentNode, "ExcludeFolderCopy");
        }
    }
}
