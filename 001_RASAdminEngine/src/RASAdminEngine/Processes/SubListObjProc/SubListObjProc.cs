/*
 * Base for commands that work on objects nested under list objects. It gives each command a
 * ListsProcessHelper bound to the current session and a factory for default-settings objects.
 * GetDefaultObj picks the object class from the model's m_DefObjType.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.OutputModels.MFA;

namespace RASAdminEngine.Processes.SubListObjProc
{
    public abstract class SubListObjProc<TInputModel, T> : BaseProcess<TInputModel>
        where T : RASSerilazableObj
        where TInputModel : SubListObjProcModel<T>
    {
        protected ListsProcessHelper listsProcessHelper { get; private set; }
        public SubListObjProc(IContext context) : base(context)
        {
            listsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }


        protected RASBaseGenericDefaultObj GetDefaultObj()
        {
            switch (this.InputModel.m_DefObjType) {
                case RASDefaultObject.RDSDefaultSettings:
                    return new RDSDefaultSettings();
                case RASDefaultObject.MFA:
                    return new MFADefaultSiteSettings();
                case RASDefaultObject.AVDHostPool:
                case RASDefaultObject.AVDUserSession:
                    // Both AVD kinds share one class, which receives the kind cast to the AVD host
                    // pool enum.
                    return new AVDDefaultSettings((Processes.AVDProc.AVDHostPoolProc.AVDDefObjType)this.InputModel.m_DefObjType);
                default:
                    // Any other kind is rejected with an invalid-argument error.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_DEFAULT_OBJECT_TYPE);
            }
        }


    }


}
