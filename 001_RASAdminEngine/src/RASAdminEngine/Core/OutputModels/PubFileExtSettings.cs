/*
 * Represents one file extension entry with its launch parameters and an enabled flag, serialized
 * under short keys.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    #region public class PubFileExtSettings
    public class PubFileExtSettings : RASBaseGenericObj
    {
        public string Extension { get; internal set; }
        public string Parameters { get; internal set; }
        public bool Enabled { get; internal set; }

        public PubFileExtSettings() { }

        /// <summary>
        /// Builds an enabled entry for the given extension with the quoted "%1" string as its
        /// parameters. The parameterless constructor leaves every field at its default for loading.
        /// </summary>
        public PubFileExtSettings(string ext)
		{
			this.Extension = ext;
            this.Parameters = "\"%1\"";
			this.Enabled = true;
		}

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			// The extension, parameters and flag map to "Ext", "x_Ext" and "b_Ext".
			this.Extension = RASSerialize.Property<string>(this.Extension, bLoad, ref parentNode, "Ext", true);
            this.Parameters = RASSerialize.Property<string>(this.Parameters, bLoad, ref parentNode, "x_Ext", true);
            this.Enabled = RASSerialize.Property<bool>(this.Enabled, bLoad, ref parentNode, "b_Ext", true);
        }

        /// <summary>
        /// Returns Extension, so an entry displays as its extension text.
        /// </summary>
        public override string ToString()
        {
            return Extension;
        }

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }
    }
    #endregion public class PubFileExtSettings
}
