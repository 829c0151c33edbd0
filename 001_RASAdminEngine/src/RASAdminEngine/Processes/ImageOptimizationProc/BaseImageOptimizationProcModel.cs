/*
 * Gives the get and set commands for image optimization settings their parameters and does the
 * reading for the get side. Both models offer a Name set (name, optional site id, ObjType), an Id
 * set (id, ObjType) and a Default set (DefObjType, optional site id); the set model adds an
 * InputObject set filled from the pipeline. BeginProcess chooses the read path by parameter set,
 * and the two overrides cast an already fetched object or default-settings object to its concrete
 * type and return only its Optimization part. BaseRegistryProcModel puts one registry entry's
 * fields on top of the set model's selectors.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.ImagesOptimization.Categories;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    /// <summary>
    /// Selects the image optimization settings of an object (by name or id and its type) or of the site's default settings.
    /// </summary>
    public class BaseGetImageOptimizationProcModel : SubListObjProcModel<ImageOptimization>
    {
        /// <summary>
        /// Name, SiteId and Id only wrap the inherited m_Name, m_SiteId and m_Id fields.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        /// <summary>
        /// SiteId is optional in the Name and Default sets and is not offered in the Id set.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        /// <summary>
        /// The casts keep the underlying number, not the member name, so each
        /// OptimizationServerObjType value is stored and read back as the RASObject member with the
        /// same number.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true)]
        public OptimizationServerObjType ObjType { get => (OptimizationServerObjType)m_ObjType; set => m_ObjType = (RASObject)value; }

        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = true)]
        public ServerDefObjType DefObjType { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Default;
        }
    }

    /// <summary>
    /// Reads the image optimization settings that the input model selects.
    /// </summary>
    public class BaseGetImageOptimizationProc<T> : GetSubListObjProc<T, ImageOptimization> where T : BaseGetImageOptimizationProcModel
    {
        protected VDIProcessHelper VDIProcessHelper { get; private set; }

        public BaseGetImageOptimizationProc(IContext context) : base(context)
        {
            // The helper is built from CurrentSession at construction; BeginProcess uses it for
            // the VDI default-settings read.
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Returns the Optimization part of an already fetched object, with the cast chosen by
        /// InputModel.ObjType; an object of another type than ObjType names fails the cast. For
        /// example, ObjType VDITemplate falls into the shared Template case and returns
        /// ((Template)obj).Optimization.
        /// </summary>
        protected override object GetRASBaseObj(RASListObj rasBaseObj)
        {
            switch (InputModel.ObjType)
            {
                case OptimizationServerObjType.RDSHost:
                    return ((RDSHost)rasBaseObj).Optimization;
                case OptimizationServerObjType.VDIHostPool:
                    return ((VDIHostPool)rasBaseObj).Optimization;
                case OptimizationServerObjType.AVDHostPool:
                    return ((Core.OutputModels.AVD.AVDHostPool)rasBaseObj).Optimization;
                case OptimizationServerObjType.RDSTemplate:
                case OptimizationServerObjType.VDITemplate:
                case OptimizationServerObjType.AVDTemplate:
                    return ((Template)rasBaseObj).Optimization;
                // Any other ObjType value, such as a number cast into the enum, ends in an
                // invalid-argument error.
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
        }

        /// <summary>
        /// The default-settings counterpart switches on the converted m_DefObjType, not on
        /// DefObjType; VDI has no case here because BeginProcess returns before the conversion for
        /// VDIDef.
        /// </summary>
        protected override object GetRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.RDSDefaultSettings:
                    return ((RDSDefaultSettings)defaultObj).Optimization;
                // Single- and multi-session AVD defaults share the AVDDefaultSettings type.
                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                case RASDefaultObject.AVDMultiSessionDefaultSettings:
                    return ((Core.OutputModels.AVD.AVDDefaultSettings)defaultObj).Optimization;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_DEFAULT_OBJECT_TYPE);
            }
        }

        protected override object BeginProcess()
        {
            // Name and Id share one lookup path, Default reads site default settings, and any
            // other set name is rejected.
            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.Name:
                case ParameterSet.Id:
                    return GetRASBaseObjByNameOrID();
                case ParameterSet.Default:
                    // VDI defaults are read directly as VDIDefaultSettings for the given SiteId
                    // under the model's APLock, bypassing the generic path and m_DefObjType.
                    if (InputModel.DefObjType == ServerDefObjType.VDIDef)
                        return ((VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, InputModel.APLock)).Optimization;
                    // GetRASBaseGenericDefaultObj switches on m_DefObjType, and this step sets it
                    // from the user's DefObjType, so it has to run before GetRASGenericObj.
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    return GetRASGenericObj();
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }

    /// <summary>
    /// Selects the image optimization settings to change: of an object (by name, id or the object itself) or of the site's default settings.
    /// </summary>
    public class BaseSetImageOptimizationProcModel : SetSubListObjProcModel<ImageOptimization>
    {
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        /// <summary>
        /// The setter casts to RASListObj, so a pipeline object of any other RASSerilazableObj type
        /// fails when it is bound.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public RASSerilazableObj InputObject { get => m_InputObject; set => m_InputObject = (RASListObj)value; }

        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public OptimizationServerObjType ObjType { get => (OptimizationServerObjType)m_ObjType; set => m_ObjType = (RASObject)value; }

        [Parameter(ParameterSetName = ParameterSet.Default, Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public ServerDefObjType DefObjType { get; set; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Default;
        }
    }

    /// <summary>
    /// The registry entry that Add-RASImageOptimizationRegistry adds.
    /// </summary>
    public class BaseRegistryProcModel : BaseSetImageOptimizationProcModel
    {
        /// <summary>
        /// Parameters without a set name belong to every parameter set, so RegistryName and Path
        /// are mandatory however the object is selected; omitted optional values keep their type's
        /// default, such as 0 for DWORDValue.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Core.OutputModels.ImagesOptimization.Categories.ActionType Action { get; set; }

        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength(1, 255)]
        public string RegistryName { get; set; }

        [Parameter(Mandatory = false)]
        public uint DWORDValue { get; set; }

        /// <summary>
        /// DisplayName and StringValue accept the empty string, unlike RegistryName and Path, which
        /// need 1 to 255 characters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string DisplayName { get; set; }

        [Parameter(Mandatory = false)]
        public HiveType HiveType { get; set; }

        [Parameter(Mandatory = true)]
        [Core.Attributes.ValidateLength(1, 255)]
        public string Path { get; set; }

        [Parameter(Mandatory = false)]
        public Core.OutputModels.ImagesOptimization.Categories.ValueType RegType { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string StringValue { get; set; }
    }
}
