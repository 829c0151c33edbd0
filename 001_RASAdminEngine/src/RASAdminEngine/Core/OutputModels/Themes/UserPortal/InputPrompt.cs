/*
 * Models login and password prompt texts for eleven portal languages. LanguageInputPrompt holds
 * one language's two hints. InputPrompt owns one instance per language and creates them all in its
 * constructor. Its Serialize walks an inputPrompts child node and hands each language's child node
 * to the matching instance. Missing nodes are skipped, so languages absent from the XML keep
 * whatever values they already had.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

using Microsoft.Win32;
using System.Xml;

using RASSerializeLib;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.Themes.UserPortal
{
    /// <summary>
    /// Gateway HTML5 theme language input prompt object.
    /// </summary>
    public class LanguageInputPrompt : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Exchanged with the userPrompt tag.
        /// </summary>
        public string LoginHint { get; internal set; }

        /// <summary>
        /// Exchanged with the passwordPrompt tag.
        /// </summary>
        public string PasswordHint { get; internal set; }

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - User Portal - Language Input Prompt";
        }

        /// <summary>
        /// Sends/Retrieves language input prompt settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Both hints are read or written on the node passed in, which InputPrompt supplies as
            // one language's child element.
            LoginHint = RASSerialize.Property<string>(LoginHint, bLoad, ref parentNode, "userPrompt", true);
            PasswordHint = RASSerialize.Property<string>(PasswordHint, bLoad, ref parentNode, "passwordPrompt", true);
        }
    }
        
    /// <summary>
    /// Gateway HTML5 theme input prompt object.
    /// </summary>
    public class InputPrompt : RASAdminEngine.Core.OutputModels.RASBaseGenericObj
    {
        /// <summary>
        /// Each property name matches the child element name searched in Serialize. Adding a
        /// language needs a property, a constructor line and a lookup, all with the same name.
        /// </summary>
        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt de_DE { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt en_US { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt es_ES { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt fr_FR { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt it_IT { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt ja_JP { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt ko_KR { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt nl_NL { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt pt_BR { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt zh_CN { get; internal set; } = null;

        public RASAdminEngine.Core.OutputModels.Themes.UserPortal.LanguageInputPrompt zh_TW { get; internal set; } = null;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public InputPrompt()
        {
            // All eleven instances are created here, so Serialize can call each one without a null
            // check. A fresh object has null hint strings but no null instances.
            de_DE = new LanguageInputPrompt();
            en_US = new LanguageInputPrompt();
            es_ES = new LanguageInputPrompt();
            fr_FR = new LanguageInputPrompt();
            it_IT = new LanguageInputPrompt();
            ja_JP = new LanguageInputPrompt();
            ko_KR = new LanguageInputPrompt();
            nl_NL = new LanguageInputPrompt();
            pt_BR = new LanguageInputPrompt();
            zh_CN = new LanguageInputPrompt();
            zh_TW = new LanguageInputPrompt();
        }

        /// <summary>
        /// Used as the console "--output table" format header.
        /// </summary>
        /// <returns>Object name</returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - User Portal - Input Prompt";
        }

        /// <summary>
        /// Sends/Retrieves language input prompt settings to/from the appropriate XML tag(s).
        /// </summary>
        /// <param name="bLoad">If true, load the settings, otherwise save the settings</param>
        /// <param name="parentNode">XML node containing the settings</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // xpath holds the inputPrompts element, not an XPath string.
            XmlNode xpath;

            // SelectSingleNode does not create elements. On save, the caller's node must already
            // contain inputPrompts and the language children for anything to be written.
            xpath = parentNode.SelectSingleNode("inputPrompts");
            // Without inputPrompts nothing is read or written, and on load every language keeps
            // its current hints.
            if (xpath != null)
            {
                // Reused for each language lookup below.
                XmlNode subnode;

                // Example: if inputPrompts holds only en_US and fr_FR children, only those two
                // instances are loaded and the other nine are left unchanged.
                subnode = xpath.SelectSingleNode("de_DE");
                if (subnode != null)
                    de_DE.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("en_US");
                if (subnode != null)
                    en_US.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("es_ES");
                if (subnode != null)
                    es_ES.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("fr_FR");
                if (subnode != null)
                    fr_FR.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("it_IT");
                if (subnode != null)
                    it_IT.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("ja_JP");
                if (subnode != null)
                    ja_JP.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("ko_KR");
                if (subnode != null)
                    ko_KR.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("nl_NL");
                if (subnode != null)
                    nl_NL.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("pt_BR");
                if (subnode != null)
                    pt_BR.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("zh_CN");
                if (subnode != null)
                    zh_CN.Serialize(bLoad, ref subnode);

                subnode = xpath.SelectSingleNode("zh_TW");
                if (subnode != null)
                    zh_TW.Serialize(bLoad, ref subnode);
            }
        }
    }
}
