/*
 * Holds the shared base for commands that change one provider of a given subtype. The model offers
 * three ways to select the provider: by server name with an optional site, by Id, or by a piped
 * provider object. Its GetProviderObject casts a loaded Provider to the expected subtype or throws
 * an error naming the expected major type. The process reads the active parameter set in
 * BeginProcess and asks ListsProcessHelper to load and update the provider by name or by Id. The
 * derived models' UpdateObject then changes the loaded provider.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Derived models supply the Name property for the "Server" set; this class itself only
    /// declares SiteId for that set.
    /// </summary>
    public class BaseSetProviderProcModel<TProvider> : ListObjInputModel<Provider>
    where TProvider : ProviderVDIPushCredentials
    {
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Server")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }

        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public new TProvider InputObject
        {
            // The cast throws if the stored input object is not a TProvider.
            get => (TProvider)m_InputObject;
            set => m_InputObject = value;
        }

        public BaseSetProviderProcModel(ProviderMajorType majorType)
        {
            m_MajorType = majorType;
        }

        /// <summary>
        /// Kept only so the type-mismatch error can name the provider type this model expects.
        /// </summary>
        private ProviderMajorType m_MajorType
        {
            get;
            set;
        }

        protected TProvider GetProviderObject(Provider model)
        {
            // An `as` test followed by a cast, so a provider of the wrong subtype yields the
            // engine's own InvalidData error rather than a cast exception.
            if ((model as TProvider) == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_PROVIDER_NOT_OF_TYPE, m_MajorType);

            return (TProvider)model;
        }

        /// <summary>
        /// Selecting by Id is the fallback when no parameter set is indicated.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    public class BaseSetProviderProc<T, TProvider> : SetListObjProc<T, Provider> where T : BaseSetProviderProcModel<TProvider> where TProvider : ProviderVDIPushCredentials
    {
        public BaseSetProviderProc(Context context) : base(context, RASObject.Provider) { }

        protected override object BeginProcess()
        {
            string baseParameterSetName;
            // Only the text before the first '-' counts, so a set name such as "Server-Extra" is
            // treated as "Server"; an empty name falls back to the model's own resolution.
            if (string.IsNullOrEmpty(InputModel.ParameterSetName))
                baseParameterSetName = InputModel.GetParameterSetName();
            else
                baseParameterSetName = InputModel.ParameterSetName.Split('-')[0];

            switch (baseParameterSetName)
            {
                case "Name":
                case "Server":
                    // Name and Server are interchangeable here because both store into m_Name.
                    ListsProcessHelper.UpdateRASObjByName(InputModel, m_TableId, InputModel.m_SiteId, InputModel.m_Name, m_Flags);
                    break;

                case "Id":
                case "InputObject":
                    // A piped provider object wins over Id; its Id is read off the object, so the
                    // Id parameter is ignored in that case.
                    uint providerId = InputModel.m_InputObject != null ? InputModel.m_InputObject.Id : InputModel.m_Id;

                    ListsProcessHelper.UpdateRASObjByID(InputModel, m_TableId, providerId, m_Flags);
                    break;

                default:
                    // Any other set name, including one that only shares a prefix, is refused.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Produces no output object; the work is done through the helper calls above.
            return null;
        }
    }
}
