/*
 * Groups the user portal parts of a theme (URL, branding, colors, language bar, messages, input
 * prompt, gateway and legal policies) and serializes them as one unit. The constructor creates
 * every part. Serialize then hands the same parent node to each part in turn, so each part reads
 * and writes its own names side by side under that node.
 */
using RASAdminEngine.Core.OutputModels.Themes.UserPortal;
using RASSerializeLib.Interfaces;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Themes
{
    public class ThemeUserPortal : RASBaseGenericObj
    {
        public Url Url { get; set; }
        public ThemeUserPortalBranding Branding { get; set; }
        public Colors Color { get; set; }
        public LanguageBar LanguageBar { get; set; }
        public ThemeUserPortalMessages Message { get; set; }
        public InputPrompt InputPrompt { get; set; }
        public ThemeUserPortalGateway Gateway { get; set; }
        public LegalPolicies LegalPolicies { get; set; }

        /// <summary>
        /// Every part must exist before Serialize runs, because Serialize calls each part with no
        /// null check.
        /// </summary>
        public ThemeUserPortal() : base()
        {
            Url = new Url();
            Branding = new ThemeUserPortalBranding();
            Color = new Colors();
            LanguageBar = new LanguageBar();
            Message = new ThemeUserPortalMessages();
            InputPrompt = new InputPrompt();
            Gateway = new ThemeUserPortalGateway();
            LegalPolicies = new LegalPolicies();
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Theme - User Portal";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // All eight parts share parentNode, so an XML name used by one part must not also be
            // used by another.
            Url.Serialize(bLoad, ref parentNode);
            Branding.Serialize(bLoad, ref parentNode);
            Color.Serialize(bLoad, ref parentNode);
            LanguageBar.Serialize(bLoad, ref parentNode);
            Message.Serialize(bLoad, ref parentNode);
            InputPrompt.Serialize(bLoad, ref parentNode);
            Gateway.Serialize(bLoad, ref parentNode);
            LegalPolicies.Serialize(bLoad, ref parentNode);
        }
    }
}
