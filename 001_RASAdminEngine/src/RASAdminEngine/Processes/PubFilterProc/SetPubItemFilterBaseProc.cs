using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubFilterProc
{
    /// <summary>
    /// Base class for set pub item filter proc
    /// </summary>
    public abstract class SetPubItemFilterProcModel : BasePubItemUpdateProcModel
    {
        /// <summary>
        /// Pub Item object
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public new PubItem InputObject
        {
            get
            {
                return m_InputObject;
            }

            set
            {
                // The 'new' modifier hides the base InputObject so a PubItem binds in the
                // "InputObject" set, from the pipeline or at position 0; the value is kept in the
                // base field m_InputObject.
                m_InputObject = value;
            }
        }

        /// <summary>
        /// initializes a new instance of the SetPubItemFilterProcModel class
        /// </summary>
        public SetPubItemFilterProcModel() : base()
        {
            // Set for every filter model, whether it adds, removes or only reads.
            bLock = true;
        }

        /// <summary>
        /// Set the default param set name
        /// </summary>
        /// <returns>The param set name</returns>
        public override string DefaultParameterSetName()
        {
            // Filter models default to the "Id" parameter set; the get models override this with
            // all sets.
            return "Id";
        }
    }

    /// <summary>
    /// base class for set pub item filter proc
    /// </summary>
    public class BaseSetPubItemFilterProc : BasePubItemGetUpdateProc<SetPubItemFilterProcModel>
    {
        /// <summary>
        /// initializes a new instance of the BaseSetPubItemFilterProc class
        /// </summary>
        /// <param name="context">The process context</param>
        public BaseSetPubItemFilterProc(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// sub class for set pub item filter proc
        /// </summary>
        /// <param name="model">The publish item to update</param>
        protected override void SubProcess(PubItem model)
        {
            // Set parameter values as needed.
            InputModel.UpdateObject(model);

            // Call the helper process to set
            PubProcessHelper.SetPubObj(model);
        }
    }
}
