using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSSysInfoSession : RDSSysInfo, IComparable<RDSSysInfoSession>
    {
        #region Peroperties
        public List<RDPSession> Sessions { get; internal set; }
        #endregion

        public RDSSysInfoSession() 
            : base()
        {
            Sessions = new List<RDPSession>();
        }

        #region Abstract implementation
        /// <summary>
        /// Abstract implementation of serialization
        /// </summary>
        /// <param name="bLoad"> Indicates to save or load data from xml document in memory </param>
        /// <param name="parentNode"> Pointer to reference to node which contains the first level data </param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // We will ignore the return value for each item as partial npn success is allowed here
            RASSerialize.List(Sessions, bLoad, ref parentNode, "Session0", 0, false);
            foreach (var Tmp in Sessions)
            {
                Tmp.ServerID = m_IdInt;
            }
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var result = base.CompareToValues(other);
            if (result != 0) return result;

            if (!(other is RDSSysInfoSession)) return CompareTypes(other);

            var _other = (RDSSysInfoSession)other;

            System.Collections.Generic.IEnumerable<RDPSession> diff = Sessions.Except(_other.Sessions);
            if (diff.Count<RDPSession>() > 0) return -1;
            if (_other.Sessions.Except(Sessions).Count<RDPSession>() > 0) return 1;
           
            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^
                Sessions.GetHashCode();
        }

        public int CompareTo(RDSSysInfoSession other)
        {
            return base.CompareTo(other);
        }
        #endregion
       
    }
}
