/*
 * Holds the user portal theme colors and work-area image choices and exchanges them with an XML
 * node. One Serialize method serves both load and save, assigning each RASSerialize.Property
 * result back to its property. Colors are plain uint values passed through unchanged, and the enum
 * choices move as their enum types.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
    /// <summary>
    /// Gateway HTML5 theme colors settings object.
    /// </summary>
    public class Colors : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.HeaderOptions HeaderOptions { get; internal set; }

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.WorkAreaImage WorkAreaImage { get; internal set; }

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.CustomWorkAreaImageType CustomWorkAreaImageType { get; internal set; }

        public string CustomWorkAreaImageURL { get; internal set; }

        public uint CustomWorkAreaImageId { get; internal set; } = 0;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.CustomWorkAreaImageFit CustomWorkAreaImageFit { get; internal set; }

        public uint HeaderBackgroundColor { get; internal set; }

        public uint WorkAreaBackgroundColor { get; internal set; }

        public uint WorkAreaTextColor { get; internal set; }

        public uint ButtonsBackgroundColor { get; internal set; }

        public uint ButtonsTextColor { get; internal set; }

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            // Header text used for table output.
            return "RAS Theme - User Portal - Colors";
        }

        /// <summary>
        /// Sends/Retrieves Colors settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The header option enum is carried in the HeaderSolidColor tag, not in a tag named
            // after the property.
            HeaderOptions = RASSerialize.Property<HeaderOptions>(HeaderOptions, bLoad, ref parentNode, "HeaderSolidColor", true);
            // The work-area tags spell Workarea with a lower-case a, unlike the property names.
            // These strings must stay as they are to match existing XML.
            WorkAreaImage = RASSerialize.Property<WorkAreaImage>(WorkAreaImage, bLoad, ref parentNode, "WorkareaImage", true);
            CustomWorkAreaImageType = RASSerialize.Property<CustomWorkAreaImageType>(CustomWorkAreaImageType, bLoad, ref parentNode, "CustomWorkareaImageType", true);
            CustomWorkAreaImageURL = RASSerialize.Property<string>(CustomWorkAreaImageURL, bLoad, ref parentNode, "CustomWorkareaImageUrl", true);
            CustomWorkAreaImageFit = RASSerialize.Property<CustomWorkAreaImageFit>(CustomWorkAreaImageFit, bLoad, ref parentNode, "CustomWorkareaImageFit", true);
            // The five color values follow: background and text pairs for the work area and the
            // buttons. Their tags use Bkg for the background colors and Frg for the text colors.
            HeaderBackgroundColor = RASSerialize.Property<uint>(HeaderBackgroundColor, bLoad, ref parentNode, "HeaderBkgColor", true);
            WorkAreaBackgroundColor = RASSerialize.Property<uint>(WorkAreaBackgroundColor, bLoad, ref parentNode, "WorkAreaBkgColor", true);
            WorkAreaTextColor = RASSerialize.Property<uint>(WorkAreaTextColor, bLoad, ref parentNode, "WorkAreaFrgColor", true);
            ButtonsBackgroundColor = RASSerialize.Property<uint>(ButtonsBackgroundColor, bLoad, ref parentNode, "ButtonsBkgColor", true);
            ButtonsTextColor = RASSerialize.Property<uint>(ButtonsTextColor, bLoad, ref parentNode, "ButtonsFrgColor", true);
        }
    }
}
