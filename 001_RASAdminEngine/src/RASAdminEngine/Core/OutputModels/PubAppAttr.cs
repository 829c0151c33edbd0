using RASAdminEngine.Core.Attributes;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Represents a Published application Atributes.
    /// Extends <see cref="RASAdminEngine.Core.OutputModels.RASBaseGenericObj" />
    /// </summary>
    /// <remarks>Internal Use only.</remarks>
    public class PubAppAttr : RASBaseGenericObj
    {
        /// <summary>
        /// Gets the parameters of the application.
        /// </summary>
        public string Parameters
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the start in of the application.
        /// </summary>
        public string StartIn
        {
            get;
            internal set;
        }

        /// <summary>
        /// Get the Application Target.
        /// </summary>

        public string Target
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the Server ID.
        /// </summary>
        [FormatTableView(0, 6)]
        public uint ServerId
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the Package of the Appilcation.
        /// </summary>
        [FormatTableView(2, 18)]
        public string Package
        {
            get;
            internal set;
        }

        /// <summary>
        /// Get the Packaged app of teh application. 
        /// </summary>
        [FormatTableView(1, 18)]
        public string PackagedApp
        {
            get;
            internal set;
        }
       
        #region Internal Interface
        /// <summary>
        /// Has no table description of its own.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        /// <summary>
        /// The start directory key is spelled "Sartin", and PubPCApp writes the same spelling. The
        /// last three properties are passed false as the final argument, unlike the first three.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            Parameters = RASSerialize.Property<string>(Parameters, bLoad, ref parentNode, "Parameters", true);
            StartIn = RASSerialize.Property<string>(StartIn, bLoad, ref parentNode, "Sartin", true);
            Target = RASSerialize.Property<string>(Target, bLoad, ref parentNode, "Target", true);

            ServerId = RASSerialize.Property<uint>(ServerId, bLoad, ref parentNode, "ServerID", false);
            Package = RASSerialize.Property<string>(Package, bLoad, ref parentNode, "AppPackage", false);
            PackagedApp = RASSerialize.Property<string>(PackagedApp, bLoad, ref parentNode, "AppPackageApp", false);

        }
        #endregion
    }
}
