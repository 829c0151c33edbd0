/*
 * Holds a list of sessions, each with its applications, on top of the base RDSSysInfo data, and
 * reads or writes them as XML and compares them to detect changes. Serialize runs the base part
 * first, then the session list under "Session0", and only then stamps the owning object's ID onto
 * every session and application.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSSysInfoSessionApp : RDSSysInfo, IComparable<RDSSSysInfoSessionApp>
    {
        public List<RDSSessionApp> Sessions { get; internal set;}

        public RDSSSysInfoSessionApp()
            : base()
        {
            Sessions = new List<RDSSessionApp>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            RASSerialize.List(Sessions, bLoad, ref parentNode, "Session0", 0);

            // Update object ID's after serializing sessions.
            foreach (var session in Sessions)
            {
                // Runs on both load and save, so every session and each of its applications ends
                // up with this object's m_IdInt as ServerID, whatever the XML held.
                session.ServerID = m_IdInt;
                if (session.Applications != null && session.Applications.Count > 0)
                {
                    foreach (var app in session.Applications)
                    {
                        app.ServerID = session.ServerID;
                    }
                }
            }
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iVal = base.CompareToValues(other);
            if (iVal != 0) return iVal;
            if (other as RDSSSysInfoSessionApp == null) return CompareTypes(other);

            var otherAC = (RDSSSysInfoSessionApp)other;

            // Sessions are compared as sets by Except using the session type's default equality,
            // so order and duplicates are ignored. The result is -1 if this side has a session the
            // other lacks, else 1 if only the other side has extras.
            var intersect = Sessions.Except(otherAC.Sessions);
            if (intersect.Count() > 0) return -1;
            if (otherAC.Sessions.Except(Sessions).Any()) return 1;

            return iVal;
        }

        public override int GetHashCode()
        {
            // Sessions adds the list object's own hash, since List<T> does not override
            // GetHashCode, so its contents do not affect the result.
            return base.GetHashCode() ^ Sessions.GetHashCode();
        }

        public new int CompareTo(RDSSSysInfoSessionApp other)
        {
            return base.CompareTo(other);
        }

    }
}
