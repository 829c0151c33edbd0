/*
 * Returns only the criteria of one MFA object. It reuses the general MFA lookup but makes the name
 * mandatory.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using System.Management.Automation;
using System.Security.Authentication;

namespace RASAdminEngine.Processes.MFAProc
{
    public class GetMFACriteriaProcModel : GetMFAProcModel
    {
        /// <summary>
        /// Redeclared so that Name is mandatory here, while the inherited Get-MFA model leaves it
        /// optional.
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("Get", "MFACriteria", typeof(GetMFACriteriaProc), typeof(GetMFACriteriaProcModel), APIVersion.v5)]
    public class GetMFACriteriaProc : GetMFAProc
    {

        public GetMFACriteriaProc(IContext context) : base(context)
        {

        }



        protected override object BeginProcess()
        {
            // The lookup result is cast to a single MFA object, so a result of another type makes
            // the cast throw. Its Criteria property is returned in place of the whole object.
            var mfaObject = (Core.OutputModels.MFA.MFA)base.BeginProcess();
            return mfaObject.Criteria;
        }

       
    }
}
