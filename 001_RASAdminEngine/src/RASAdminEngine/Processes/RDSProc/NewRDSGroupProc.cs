/*
 * Creates an RDS group. BeginProcess gathers member ids from the RDSObject array and the RDSIds
 * list into the model's m_ValidRDSIds, then looks up each id in the RDS list through
 * ListsProcessHelper. Only when every id passes is the model handed to AddListObj, which adds the
 * group under the given site and name; its result is returned.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Linq;

namespace RASAdminEngine.Processes.RDSProc
{
    [ProcComponent(ProcActions.New, RASObjects.RDSGroup)]
    public class NewRDSGroupProc : BaseProcess<NewRDSGroupProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public NewRDSGroupProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {

            // add RDS servers, if specified
            if (InputModel.RDSObject != null && InputModel.RDSObject.Length > 0)
            {
                // Each RDS object contributes only its Id. The later lookup checks that id against
                // the current RDS list.
                foreach (var rdsObj in InputModel.RDSObject)
                    InputModel.m_ValidRDSIds.Add(rdsObj.Id);
            }

            if (InputModel.RDSIds != null && InputModel.RDSIds.Count > 0)
                InputModel.m_ValidRDSIds = InputModel.RDSIds;
            
            // Every id must resolve to an existing RDS that was not created from a RAS template,
            // meaning its RASTemplateId is 0. The first id that fails throws, so no group is
            // added.
            foreach (var rdsId in InputModel.m_ValidRDSIds)
            {
                var rdsObjFromCache = (RDS)ListsProcessHelper.GetListObjByID(RASObjects.RDS, rdsId, false);

                if (rdsObjFromCache == null)
                    throw new RASOperationException($"An invalid RDS found.", RASErrorCategory.InvalidOperation);

                if (rdsObjFromCache.RASTemplateId != 0)
                    throw new RASOperationException($"An invalid RDS found - RDS servers created from RAS Templates cannot be added to a group manually.", RASErrorCategory.InvalidOperation);
            }

            // The group is added with false as the last argument, unlike NewRDS, which passes its
            // install and restart flags there.
            var item = ListsProcessHelper.AddListObj(InputModel, RASObjects.RDSGroup, InputModel.SiteId, InputModel.Name, RASAgentOSType.Win32, false);

            return item;
        }
    }
}
