/*
 * Fetches the list object or default object that carries a sub-list and passes it through
 * overridable hooks, which by default return it unchanged. GetRASBaseObjByNameOrID picks a name or
 * ID lookup from the parameter set. GetRASGenericObj fills the object from GetDefaultObj for the
 * input site. Both pass the model's APLock on to the helper instead of a fixed value.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Linq;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.SubListObjProc
{
    public abstract partial class GetSubListObjProc<TInputModel, T> : SubListObjProc<TInputModel, T>
        where TInputModel : SubListObjProcModel<T>
        where T : RASSerilazableObj
    {
        public GetSubListObjProc(IContext context) : base(context)
        {
        }

        /// <summary>
        /// Hook that lets derived processes shape the fetched list object into what they return;
        /// the base returns the object as is.
        /// </summary>
        protected virtual object GetRASBaseObj(RASListObj rasBaseObj)
        {
            return rasBaseObj;
        }

        /// <summary>
        /// Same hook for the default-object path used by GetRASGenericObj.
        /// </summary>
        protected virtual object GetRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            return defaultObj;
        }

        protected object GetRASBaseObjByNameOrID()
        {
            RASListObj rasBaseObj;
            // Only the text before the first '-' is matched, so a set named "A-B" takes the branch
            // for "A", and a name without a dash is used whole.
            var paramSetName = InputModel.ParameterSetName.Split('-').First();
            switch (paramSetName)
            {
                case Param_Name:
                    {
                        rasBaseObj = listsProcessHelper.GetListObjByName(InputModel.m_ObjType, InputModel.m_SiteId, InputModel.m_Name, InputModel.APLock);
                        break;
                    }

                case Param_ID:
                    {
                        rasBaseObj = listsProcessHelper.GetListObjByID(InputModel.m_ObjType, InputModel.m_Id, InputModel.APLock);
                        break;
                    }

                // Reading has no InputObject branch, so that set name ends here with a
                // bad-parameter-set error.
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            return GetRASBaseObj(rasBaseObj);
        }

        protected object GetRASGenericObj()
        {
            var defaultObj = GetDefaultObj();

            listsProcessHelper.GetDefaultListObject(defaultObj, InputModel.m_SiteId, InputModel.APLock);

            return GetRASBaseGenericDefaultObj(defaultObj);
        }
    }
}
