using RASSerializeLib;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Simple Application Information
    /// </summary>
    public class ServerAppInfo : BaseServerAppInfo
    {
        /// <summary>
        /// Gets the server ID that is running the application. 
        /// </summary>
        public uint ServerID
        {
            get;
            // ServerID is not touched by the inherited Serialize methods below.
            internal set;
        }

    }

    /// <summary>
    /// Process details for one running application. It is read and written both as XML and as JSON,
    /// and the two forms must cover the same fields.
    /// </summary>
    public class BaseServerAppInfo : RASBaseGenericObj
    {
        //
        //  Summary:
        //     Gets the name of the application. 
        public string Name
        {
            get;
            internal set;
        }

        //
        //  Summary:
        //     Gets the executable name. 
        public string AppName
        {
            get;
            internal set;
        }

        //
        //  Summary:
        //     Gets the process name. 
        public string Process
        {
            get;
            internal set;
        }

        //
        //  Summary:
        //     Gets the ID of the process. 
        public uint PID
        {
            get;
            internal set;
        }

        //
        //  Summary:
        //     Gets name of the user running the application. 
        public string User
        {
            get;
            internal set;
        }

        //
        //  Summary:
        //     Gets the session ID. 
        public uint Session
        {
            get;
            internal set;
        }

        /// <summary>
        /// Internal ids that are serialized with the record but not exposed as public properties.
        /// </summary>
        internal uint AppID { get; set; }
        internal uint ParentProcID { get; set; }

        /// <summary>
        /// Serializing to XML of the object to load to Database or Serializing from XML from Database
        /// </summary>
        /// <param name="bLoad"> Load from Database (TRUE) or Serialized info to Database</param>
        /// <param name="parentNode">XML of Object</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            AppID = RASSerialize.Property(AppID, bLoad, ref parentNode, XML_F.AppID, false);
            ParentProcID = RASSerialize.Property(ParentProcID, bLoad, ref parentNode, XML_F.ParentProcID, false);

            Name = RASSerialize.Property(Name, bLoad, ref parentNode, XML_F.AppName, false);
            AppName = RASSerialize.Property(AppName, bLoad, ref parentNode, XML_F.AppName, false);
            PID = RASSerialize.Property(PID, bLoad, ref parentNode, XML_F.ProcID, false);

            User = RASSerialize.Property(User, bLoad, ref parentNode, XML_F.AppUser, false);
            Process = RASSerialize.Property(Process, bLoad, ref parentNode, XML_F.ProcName, false);
            Session = RASSerialize.Property(Session, bLoad, ref parentNode, XML_F.SessionID, false);
        }

        /// <summary>
        /// Serializing to XML of the object to load to Database or Serializing from XML from Database
        /// </summary>
        /// <param name="bLoad"> Load from Database (TRUE) or Serialized info to Database</param>
        /// <param name="parentNode">XML of Object</param>
        internal override void Serialize(bool bLoad, ref JToken parentNode)
        {
            AppID = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(AppID, bLoad, ref parentNode, "appId", false);
            ParentProcID = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(ParentProcID, bLoad, ref parentNode, "parentProcID", false);

            Name = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(Name, bLoad, ref parentNode, "appName", false);
            AppName = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(AppName, bLoad, ref parentNode, "appName", false);
            PID = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(PID, bLoad, ref parentNode, "pid", false);

            User = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(User, bLoad, ref parentNode, "user", false);
            Process = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(Process, bLoad, ref parentNode, "process", false);
            Session = RASAdminEngine.Core.OutputModels.Core.RASJsonSerialize.Property(Session, bLoad, ref parentNode, "session", false);
        }

        /// <summary>
        /// This object has no table description of its own.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }
    }

}
