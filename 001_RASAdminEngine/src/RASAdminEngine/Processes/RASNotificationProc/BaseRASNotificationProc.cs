/*
 * Shared base for the notification processes. Every helper here forwards to one ListsProcessHelper
 * with RASObjects.Notification as the list kind, so derived processes only supply ids, names and
 * sites. Typed lookups keep an object only when its runtime type is exactly T. This is how one
 * list that holds both events and resources is split by the Get, Remove and Set processes.
 */
using System;
using System.Collections.Generic;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interface;
using Newtonsoft.Json.Serialization;

namespace RASAdminEngine.Processes.RASNotificationProc
{
    public abstract class BaseRASNotificationProc<T, TInputModel> : BaseProcess<TInputModel> where T : RASNotificationEvent where TInputModel : IInputModel
    {
        /// <summary>
        /// Built once from the session in the constructor and also used directly by derived
        /// processes.
        /// </summary>
        protected ListsProcessHelper ListsProcessHelper;

        protected BaseRASNotificationProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected T AddRASNotification(RASNotificationType type, UInt32 siteId)
        {            
            // The notification type travels as a plain UInt32 argument. The result is cast to T,
            // which throws if the helper returns another type.
            return (T)ListsProcessHelper.AddListObj(InputModel, RASObjects.Notification, siteId, "Notif", 
                RASAgentOSType.Win32, false, "", "", true, (UInt32)type);
        }

        protected void UpdateRASNotificationObjectByID(UInt32 id)
        {
            ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.Notification, id, true);
        }

        protected void UpdateNotificationObjectByName(string name, UInt32 siteId)
        {
            ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.Notification, siteId, name, true);
        }

        protected T GetNotificationByID(UInt32 id)
        {
            RASBaseObjWithId obj = ListsProcessHelper.GetListObjByID(RASObjects.Notification, id, false);
            // This is an exact type test, not an 'is' test: with T as RASNotificationEvent, an id
            // that holds a RASNotificationResource returns null.
            return obj.GetType() == typeof(T) ? (T)obj : null;
        }

        protected T GetNotificationByName(string name, UInt32 siteId)
        {
            RASBaseObjWithId obj = ListsProcessHelper.GetListObjByName(RASObjects.Notification, siteId, name, false);
            return obj.GetType() == typeof(T) ? (T)obj : null;
        }

        protected void DeleteNotification(RASNotificationEvent notif)
        {
            ListsProcessHelper.DelListObj(RASObjects.Notification, "Notif", notif.Id, RASAgentOSType.Win32, false, "", "");
        }

        protected List<TRet> GetAllNotifications<TRet>(UInt32 siteId) where TRet : RASNotificationEvent
        {
            // Keeps only items whose runtime type equals TRet, so
            // GetAllNotifications<RASNotificationEvent> leaves resource notifications out.
            return ListsProcessHelper.GetListOfListObj(RASObjects.Notification, siteId)
                .FindAll(item => item.GetType() == typeof(TRet))
                .ConvertAll(item => (TRet)item);               
        }

        protected List<RASNotificationEvent> GetAllNotifications(UInt32 siteId)
        {
            // Unlike the generic overload, this keeps every item, events and resources alike.
            var notifications = ListsProcessHelper.GetListOfListObj(RASObjects.Notification, siteId)
                .ConvertAll(x => (RASNotificationEvent)x);
            return notifications;
        }

        protected bool HasThresholdFlags(RASNotificationType type)
        {
            // True when type shares at least one bit with AnyThreshold.
            return (type & RASNotificationType.AnyThreshold) != 0;
        }
    }
}
