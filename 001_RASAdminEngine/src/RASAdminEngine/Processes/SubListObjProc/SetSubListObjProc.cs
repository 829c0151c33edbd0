/*
 * Writes a sub-list change back to its holding list object or default object. Each path fetches
 * the holder, lets the derived process apply the input through an empty virtual hook, and saves
 * the holder with the helper. Any exception unlocks the holder and is rethrown.
 * ExtractDataFromInputObject must run before UpdateRASBaseListObj when the input is a piped
 * object, because it copies the type, site and ID from that object into the model fields the
 * lookup reads. ConvertRASDefaultObject maps three default-settings kinds between their two enum
 * forms in both directions.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Linq;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.SubListObjProc
{
    public abstract class SetSubListObjProcModel<T> : SubListObjProcModel<T>
        where T : RASSerilazableObj
    {
        public SetSubListObjProcModel()
        {
            // Every set-style sub-list model turns this flag on at construction; get-style models
            // leave it at its base value.
            CheckForMissingParameters = true;
        }
    }

    public abstract partial class SetSubListObjProc<TInputModel, T> : SubListObjProc<TInputModel, T>
        where TInputModel : SubListObjProcModel<T>
        where T : RASSerilazableObj
    {
        public SetSubListObjProc(IContext context) : base(context)
        {
        }

        /// <summary>
        /// Applies the input to the list object that holds the sub-list; the processes override it for their sub-lists.
        /// </summary>
        protected virtual void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
        }

        /// <summary>
        /// Applies the input to the default object that holds the sub-list; the processes override it for their sub-lists.
        /// </summary>
        protected virtual void UpdateRASBaseGenericDefaultObj(RASBaseGenericDefaultObj defaultObj)
        {
        }

        /// <summary>
        /// Copies type, site and ID from a piped object into the model, and does nothing when no
        /// object was given. The table ID must be defined in TEnum, or the call stops with a
        /// bad-object-type error. Because IsDefined is given a uint, TEnum needs uint as its
        /// underlying type, or IsDefined throws ArgumentException instead.
        /// </summary>
        protected void ExtractDataFromInputObject<TEnum>() where TEnum : Enum
        {
            if (InputModel.m_InputObject != null)
            {
                InputModel.m_ObjType = (RASObject)InputModel.m_InputObject.GetDBTableID();
                if (!Enum.IsDefined(typeof(TEnum), (uint)InputModel.m_ObjType))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJ_TYPE);

                InputModel.m_SiteId = InputModel.m_InputObject.GetObjectSiteId();
                InputModel.m_Id = InputModel.m_InputObject.Id;
            }
        }

        protected void UpdateRASBaseListObj()
        {
            RASListObj rasBaseObj = null;
            // The same dash-prefix matching as the get path. Here the ID branch also serves
            // InputObject, which relies on m_Id having been filled by ExtractDataFromInputObject.
            var paramSetName = InputModel.ParameterSetName.Split('-').First();
            try
            {
                switch (paramSetName)
                {
                    case Param_Name:
                        {
                            // This path passes a literal true where the get path passes APLock;
                            // the ID lookup adds a second true.
                            rasBaseObj = listsProcessHelper.GetListObjByName(InputModel.m_ObjType, InputModel.m_SiteId, InputModel.m_Name, true);
                            break;
                        }

                    case Param_ID:
                    case Param_InputObject:
                        {
                            rasBaseObj = listsProcessHelper.GetListObjByID(InputModel.m_ObjType, InputModel.m_Id, true, true);
                            break;
                        }

                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
                }

                // The hook runs between fetch and save, so an exception thrown by the override
                // reaches the catch blocks below and unlocks the object.
                UpdateRASBaseObj(rasBaseObj);

                // The lock setting given to the save is the model's APLock, not the true used for
                // the fetch.
                listsProcessHelper.SetListObj(rasBaseObj, 0, InputModel.APLock);
            }
            catch (RASException)
            {
                // If the lookup itself threw, rasBaseObj is still null when UnlockObj is called.
                listsProcessHelper.UnlockObj(rasBaseObj);
                throw;
            }
            catch (Exception)
            {
                listsProcessHelper.UnlockObj(rasBaseObj);
                throw;
            }
        }

        protected void UpdateRASGenericObj()
        {
            RASBaseGenericDefaultObj defaultObj = GetDefaultObj();
            // When the session already holds a locked copy for this APLock, object identifier and
            // site, that copy is edited in place of a fresh default. The later fetch is skipped so
            // pending changes in the copy are kept.
            RASBaseGenericObj lockedBaseGenericObj = ((ILockedSettings)CurrentSession).GetLockedBaseGenericObj(InputModel.GetAPLock(), defaultObj.GetUniqueObjectIdentifier(), InputModel.m_SiteId);
            if (lockedBaseGenericObj != null)
                defaultObj = (RASBaseGenericDefaultObj)lockedBaseGenericObj;

            try
            {
                if (lockedBaseGenericObj == null)
                    listsProcessHelper.GetDefaultListObject(defaultObj, InputModel.m_SiteId, true, true);

                UpdateRASBaseGenericDefaultObj(defaultObj);

                listsProcessHelper.SetDefaultListObject(defaultObj, InputModel.m_SiteId, InputModel.APLock);
            }
            catch (RASException)
            {
                // Unlike the list path, the default object is checked for null before unlocking.
                // It is normally already set from GetDefaultObj before the try starts.
                if (defaultObj != null) listsProcessHelper.UnlockDefaultListObject(defaultObj);
                throw;
            }
            catch (Exception)
            {
                if (defaultObj != null) listsProcessHelper.UnlockDefaultListObject(defaultObj);
                throw;
            }
        }
    }

    /// <summary>
    /// Two-way mapping for three default-settings kinds; any other value in either direction raises
    /// an invalid default object type error, so neither method ever returns a fallback.
    /// </summary>
    internal static class ConvertRASDefaultObject
    {
        internal static RASDefaultObject FromServerDefObjType(ServerDefObjType defObjType)
        {
            switch (defObjType)
            {
                case ServerDefObjType.RDSDef:
                    return RASDefaultObject.RDSDefaultSettings;

                case ServerDefObjType.AVDSingleSessionDefaultSettings:
                    return RASDefaultObject.AVDSingleSessionDefaultSettings;

                case ServerDefObjType.AVDMultiSessionDefaultSettings:
                    return RASDefaultObject.AVDMultiSessionDefaultSettings;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_DEFAULT_OBJECT_TYPE);
            }
        }

        internal static ServerDefObjType ToServerDefObjType(RASDefaultObject defObjType)
        {
            switch (defObjType)
            {
                case RASDefaultObject.RDSDefaultSettings:
                    return ServerDefObjType.RDSDef;

                case RASDefaultObject.AVDSingleSessionDefaultSettings:
                    return ServerDefObjType.AVDSingleSessionDefaultSettings;

                case RASDefaultObject.AVDMultiSessionDefaultSettings:
                    return ServerDefObjType.AVDMultiSessionDefaultSettings;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_DEFAULT_OBJECT_TYPE);
            }
        }
    }
}
