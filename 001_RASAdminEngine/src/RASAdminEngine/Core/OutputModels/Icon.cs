using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;
using System;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /*
     * Due to the nature of the RAS_PUBLISHED_RESOURCE result
     * we need to create an extra object to hold the IconData
     */
    public class Icon : RASBaseGenericObj
    {
        internal string Data { get; set; }
        internal UInt32 Dimensions { get; set; }
        internal UInt32 Size { get; set; }

        internal override string GetObjectTableDesc()
        {
            return "Icon";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The data, dimensions and size are read from three separate nodes: "IconData",
            // "IconDim" and "IconSize".
            Data = RASSerialize.Property(Data, bLoad, ref parentNode, "IconData");
            Dimensions = RASSerialize.Property(Dimensions, bLoad, ref parentNode, "IconDim");
            Size = RASSerialize.Property(Size, bLoad, ref parentNode, "IconSize");
        }
    }
}
