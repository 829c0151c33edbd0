/*
 * Holds how a theme finds a client's public IP address: a detection mode and a custom URL. One
 * Serialize method moves both to and from XML.
 */
using RASSerializeLib;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes
{
    public class ThemeClientPublicIPDetection : RASBaseGenericObj
    {
        public ClientPublicIPDetectMode DetectMode { get; internal set; }
        public string CustomURL { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - Client IP Detection";
        }

        /// <summary>
        /// The same two calls either load or save, depending on bLoad. The stored keys are the
        /// literal XML names, not the property names.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            DetectMode = RASSerialize.Property(DetectMode,bLoad, ref parentNode, "ClientPublicIPDetectMode");
            CustomURL = RASSerialize.Property(CustomURL, bLoad, ref parentNode, "ClientPublicIPDetectCustomURL");
        }
    }
}
