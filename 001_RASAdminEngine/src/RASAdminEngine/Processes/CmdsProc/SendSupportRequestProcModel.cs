/*
 * Adds a mandatory Type parameter to the support request model; the property reads and writes
 * m_Type.
 */
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.CmdsProc
{
    public class SendSupportRequestProcModel : SendSupportRequestBaseProcModel
    {
        [Parameter(Mandatory = true)]
        public RASAdminEngine.Core.SupportType Type 
        { 
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }
    }
}
