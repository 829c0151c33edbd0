/*
 * Applies a caller's image optimization change to the object that holds it and saves the result.
 * BeginProcess routes by parameter set. Name, Id and InputObject go through the inherited
 * list-object update. Default goes through the default-settings path. PreProcess runs
 * ExtractDataFromInputObject first, and the ObjType switch in UpdateRASBaseObj relies on what it
 * extracts. The edit itself is InputModel.UpdateObject, so each derived command model decides what
 * changes. This class picks the right Optimization block and persists it. VDI defaults are
 * fetched, edited and saved here, with an unlock on failure. Other defaults go through
 * UpdateRASGenericObj, and UpdateRASBaseGenericDefaultObj is the override that edits them.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.SubListObjProc;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using RASAdminEngine.Core.OutputModels.Template;
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class BaseSetImageOptimizationProc<T>: SetSubListObjProc<T, ImageOptimization>
        where T : BaseSetImageOptimizationProcModel
    {
        /// <summary>
        /// Helper tied to the current session and created once in the constructor. It saves list
        /// objects, reads and saves VDI default settings, and unlocks those settings when an update
        /// fails.
        /// </summary>
        protected VDIProcessHelper VDIProcessHelper { get; private set; }

        public BaseSetImageOptimizationProc(IContext context)
            : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Use to update the ImageOptimization on save
        /// </summary>
        /// <param name="rasBaseObj"></param>
        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            // ObjType decides which concrete type the object is cast to. If ObjType disagrees with
            // the object's real type, the cast throws InvalidCastException. Each case hands that
            // object's Optimization block to UpdateObject to edit in place.
            switch (InputModel.ObjType)
            {
                case OptimizationServerObjType.RDSHost:
                    InputModel.UpdateObject(((RDSHost)rasBaseObj).Optimization);
                    break;

                case OptimizationServerObjType.VDIHostPool:
                    InputModel.UpdateObject(((VDIHostPool)rasBaseObj).Optimization);
                    break;

                case OptimizationServerObjType.AVDHostPool:
                    InputModel.UpdateObject(((Core.OutputModels.AVD.AVDHostPool)rasBaseObj).Optimization);
                    break;

                // All three template kinds are the same Template type, so one cast serves them.
                case OptimizationServerObjType.RDSTemplate:
                case OptimizationServerObjType.VDITemplate:
                case OptimizationServerObjType.AVDTemplate:
                    InputModel.UpdateObject(((Template)rasBaseObj).Optimization);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }

            // Reached only after a successful edit, because the default case throws first. The
            // caller's lock is passed along with the save.
            VDIProcessHelper.SetListObj(rasBaseObj, 0, InputModel.APLock);
        }

        private void UpdateImageOptimizationSettingsOfVDIDef()
        {
            // The fresh instance exists mainly to supply the unique identifier for the lookup. If
            // a locked object is found, it replaces this instance.
            VDIDefaultSettings vdiDef = new VDIDefaultSettings();

            var rasObj = CurrentSession.GetLockedBaseGenericObj(InputModel.GetAPLock(), vdiDef.GetUniqueObjectIdentifier(), InputModel.SiteId);
            if (rasObj != null)
                vdiDef = (VDIDefaultSettings)rasObj;

            try
            {
                // The session returned no locked object, so the settings are fetched through the
                // helper instead.
                if (rasObj == null)
                    vdiDef = (VDIDefaultSettings)VDIProcessHelper.GetGenObjSettings(typeof(VDIDefaultSettings), InputModel.SiteId, true, true);
                InputModel.UpdateObject(vdiDef.Optimization);
                VDIProcessHelper.SetGenObjSettings(vdiDef, InputModel.SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                // Any failure after the lookup unlocks the settings before the method exits. RAS
                // exceptions are rethrown unchanged. Anything else is wrapped as an invalid-result
                // operation error with the original as inner exception.
                if (vdiDef != null)
                    VDIProcessHelper.UnlockTable(vdiDef);
                throw;
            }
            catch (Exception ex)
            {
                if (vdiDef != null)
                    VDIProcessHelper.UnlockTable(vdiDef);
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidResult, ResourceName.IDS_ERROR_OCCURRED, ex);
            }
        }

        private void UpdateImageOptimizationSettingsOfRASGenericObj()
        {
            // Only VDI defaults take the path in this class. Every other type is first converted
            // into m_DefObjType, because UpdateRASBaseGenericDefaultObj switches on that field and
            // not on DefObjType.
            switch (InputModel.DefObjType)
            {
                case ServerDefObjType.VDIDef:
                    UpdateImageOptimizationSettingsOfVDIDef();
                    break;

                default:
                    InputModel.m_DefObjType = ConvertRASDefaultObject.FromServerDefObjType(InputModel.DefObjType);
                    UpdateRASGenericObj();
                    break;
            }
        }

        protected override void UpdateRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
            if (defaultObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            // Single-session and multi-session AVD defaults share the AVDDefaultSettings type. Any
            // other value, VDI defaults included, is rejected here.
            switch (InputModel.m_DefObjType)
            {
                case RASDefaultObject.RDSDefaultSettings:
                    InputModel.UpdateObject(((RDSDefaultSettings)defaultObj).Optimization);
                    break;

                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                    InputModel.UpdateObject(((Core.OutputModels.AVD.AVDDefaultSettings)defaultObj).Optimization);
                    break;

                case RASDefaultObject.AVDMultiSessionDefaultSettings:
                    InputModel.UpdateObject(((Core.OutputModels.AVD.AVDDefaultSettings)defaultObj).Optimization);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);
            }
        }

        protected override void PreProcess()
        {
            this.ExtractDataFromInputObject<OptimizationServerObjType>();
        }

        protected override object BeginProcess()
        {
            // Name, Id and InputObject each pick one list object, and Default picks site default
            // settings. Both paths return null, so the command gives no output.
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Id":
                case "InputObject":
                    UpdateRASBaseListObj();
                    break;

                case "Default":
                    UpdateImageOptimizationSettingsOfRASGenericObj();
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            return null;
        }
    }
}
