namespace RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories
{
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Class PredefinedListObj
    /// </summary>
    public class PredefinedListObj : RASBaseGenericObj
    {
        /// <summary>
        /// Gets the predefined list.
        /// </summary>
        /// <value>The predefined list.</value>
        public List<PredefinedDetails> PredefinedList { get; internal set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PredefinedListObj"/> class.
        /// </summary>
        public PredefinedListObj()
        {
            // Starts empty so that Serialize always has a list to fill.
            PredefinedList = new List<PredefinedDetails>();
        }

        internal override string GetObjectTableDesc()
        {
            return "Image Optimization - PredefinedListObj";
        }

        /// <summary>
        /// bLoad is not passed on, so this method makes the same call whether loading or saving.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            RASSerialize.GetListOfAllNodes(PredefinedList, ref parentNode);
        }
    }
}
