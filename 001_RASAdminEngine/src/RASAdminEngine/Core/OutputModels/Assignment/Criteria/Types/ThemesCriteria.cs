/*
 * Theme-based criteria made of an enabled flag, a matching mode and a list of theme IDs. Serialize
 * reads and writes them as XML with failOnError set to false.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types
{
    public class ThemesCriteria : RASBaseGenericObj
    {
        [FormatTableView(columnNum: 8, width: 6)]
        public bool Enabled
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 10, width: 12)]
        public List<UInt32> Ids
        {
            get;
            internal set;
        }

        [FormatTableView(columnNum: 9, width: 24)]
        public MatchingModeType MatchingMode
        {
            get;
            internal set;
        } = MatchingModeType.IsOneOfTheFollowing;

        #region constructor
        public ThemesCriteria()
        {
            // Ids must be non-null, because Serialize fills this same list in place.
            Ids = new List<UInt32>();
        }
        #endregion

        internal override string GetObjectTableDesc()
        {
            return "Themes Criteria";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parentNode, "Flt_Theme", failOnError: false);
            MatchingMode = RASSerialize.Property(MatchingMode, bLoad, ref parentNode, "Flt_MatchModeTheme", false);

            // Nothing is assigned back here, so loading depends on RASSerialize.List filling the
            // Ids list in place from "Theme/item_0".
            RASSerialize.List(
                Ids,
                bLoad,
                ref parentNode,
                "Theme/item_0",
                0,
                false);
        }

        /// <summary>
        /// Empty override: no session settings are applied to this object.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
    }
}
