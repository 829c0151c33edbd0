/*
 * Tracks which user portal languages are enabled and which one is the default. The enabled set
 * lives in one list, m_LanguageTypes. Each per-language bool property is a view of that list: it
 * reads through CheckLanguageBar and writes through UpdateLanguageBar. Serialize exchanges the
 * list and then Default with XML, so after a load the bool properties reflect the loaded list with
 * no separate step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
    #region HTML5 Theme Language Proxies 

    /// <summary>
    /// Gateway HTML5 theme language bar object.
    /// </summary>
    public class LanguageBar : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Gets/Sets the HTML5 theme default language.
        /// </summary>
        public LanguageType Default { get; internal set; }

        /// <summary>
        /// Like the other ten locale properties, this one has no storage. The getter tests list
        /// membership, and the setter adds or removes the matching LanguageType.
        /// </summary>
        public bool de_DE
        {
            get
            {
                return CheckLanguageBar(LanguageType.German);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.German, value);
            }
        }

        public bool en_US
        {
            get
            {
                return CheckLanguageBar(LanguageType.English);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.English, value);
            }
        }

        public bool es_ES
        {
            get
            {
                return CheckLanguageBar(LanguageType.Spanish);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.Spanish, value);
            }
        }

        public bool fr_FR
        {
            get
            {
                return CheckLanguageBar(LanguageType.French);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.French, value);
            }
        }

        public bool it_IT
        {
            get
            {
                return CheckLanguageBar(LanguageType.Italian);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.Italian, value);
            }
        }

        public bool ja_JP
        {
            get
            {
                return CheckLanguageBar(LanguageType.Japanese);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.Japanese, value);
            }
        }

        public bool ko_KR
        {
            get
            {
                return CheckLanguageBar(LanguageType.Korean);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.Korean, value);
            }
        }

        public bool nl_NL
        {
            get
            {
                return CheckLanguageBar(LanguageType.Dutch);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.Dutch, value);
            }
        }

        public bool pt_BR
        {
            get
            {
                return CheckLanguageBar(LanguageType.Portuguese);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.Portuguese, value);
            }
        }

        public bool zh_CN
        {
            get
            {
                return CheckLanguageBar(LanguageType.ChineseSimplified);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.ChineseSimplified, value);
            }
        }

        public bool zh_TW
        {
            get
            {
                return CheckLanguageBar(LanguageType.ChineseTraditional);
            }

            internal set
            {
                UpdateLanguageBar(LanguageType.ChineseTraditional, value);
            }
        }


        /// <summary>
        /// The only record of which languages are enabled. It is created in the constructor, and
        /// CheckLanguageBar and UpdateLanguageBar use it without a null check, so replacing it with
        /// null makes every locale property throw.
        /// </summary>
        internal List<LanguageType> m_LanguageTypes { get; set; } = null;

        /// <summary>
        /// Checks if a given language is enabled in the language bar.
        /// </summary>
        /// <param name="languageType">Language type</param>
        /// <returns>True if language is enabled, otherwise false</returns>
        internal bool CheckLanguageBar(LanguageType languageType)
        {
            // Linear search of the list. A language counts as enabled if it appears at least once.
            return (m_LanguageTypes.Contains(languageType)) ? true : false;
        }

        /// <summary>
        /// Enable/Disables a language in the language bar.
        /// </summary>
        /// <param name="languageType">Language type</param>
        /// <param name="enable">If true language is enabled, otherwise language is disabled</param>
        internal void UpdateLanguageBar(LanguageType languageType, bool enable)
        {
            // Changes the list only when the requested state differs from the current one, so
            // setting the same value twice neither duplicates an entry nor fails.
            bool enabled = CheckLanguageBar(languageType);
            // Example: starting from [English, German], fr_FR = true gives [English, German,
            // French], de_DE = false gives [English, French], and en_US = true again leaves it
            // unchanged. Additions go to the end, so list order follows the order in which
            // languages were enabled.
            if (enabled && !enable)
                m_LanguageTypes.Remove(languageType);
            else if (!enabled && enable)
                m_LanguageTypes.Add(languageType);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public LanguageBar()
        {
            // Starts empty, so every language reads false until the list is loaded or set.
            m_LanguageTypes = new List<LanguageType>();
        }
        
        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            // Header text used for table output.
            return "RAS Theme - User Portal - Languages";
        }

        /// <summary>
        /// Sends/Retrieves language bar settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The list is exchanged first, under Languages/item_0, then Default from
            // DefaultLanguage. Default is stored separately from the list.
            RASSerialize.List(m_LanguageTypes, bLoad, ref parentNode, "Languages/item_0", 0);

            Default = RASSerialize.Property<LanguageType>(Default, bLoad, ref parentNode, "DefaultLanguage", true);
        }
    }

    #endregion 
}
