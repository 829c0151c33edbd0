/*
 * Loads or saves an optimization block made of a nested image optimization object and a nullable
 * UseDefOptSett flag. Serialize finds an "Optimization" child under the given node and hands that
 * child to both members, so neither reads from or writes to the parent node itself.
 */
using System;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class Optimization : RASBaseGenericObj
    {
        /// <summary>
        /// Optimization Settings - consist of the Optimization Settings and the Optimization Yes/No
        /// </summary>
        public ImageOptimization ImageOptimization
        { get; internal set; }

        public bool? UseDefOptSett
        { get; internal set; }


        public Optimization() : base()
        {
            // Created here so Serialize can call into ImageOptimization without a null check.
            ImageOptimization = new ImageOptimization();
        }

        #region Internal Interface
        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode optimNode = parentNode.SelectSingleNode("Optimization");
            // When the child node is absent, nothing is read or written, and both properties keep
            // their current values.
            if (optimNode != null)
            {
                ImageOptimization.Serialize(bLoad, ref optimNode);
                UseDefOptSett = RASSerialize.Property(UseDefOptSett, bLoad, ref optimNode, "UseDefOptSett", true);
            }
        }
        #endregion
    }
}
