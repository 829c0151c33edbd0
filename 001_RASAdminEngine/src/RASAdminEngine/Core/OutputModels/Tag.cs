/*
 * A tag entry with a numeric ID and a name. Serialize reads or writes both through the ID and Name
 * elements of the given node, depending on bLoad.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class Tag : RASBaseGenericObj
    {
        public uint Id { get; internal set; }
        public string Name { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Tag";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Id = RASSerialize.Property(Id, bLoad, ref parentNode, "ID");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "Name");
        }
    }
}
