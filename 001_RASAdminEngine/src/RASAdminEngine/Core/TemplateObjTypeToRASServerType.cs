/*
 * Maps a template object type to its RASServerType: RDS and AVD templates map directly, and every
 * other value, including unlisted ones, becomes VDITemplate.
 */
using RASAdminEngine.Core.OutputModels.Template;

namespace RASAdminEngine.Core
{
    internal static class TemplateObjTypeToRASServertype
    {
        public static RASServerType Convert(TemplateObjType templateObjType)
        {
            switch (templateObjType)
            {
                case TemplateObjType.RDSTemplate:
                    return RASServerType.RDSTemplate;
                case TemplateObjType.AVDTemplate:
                    return RASServerType.AVDTemplate;
                default:
                    return RASServerType.VDITemplate;
            }
        }

    }
}
