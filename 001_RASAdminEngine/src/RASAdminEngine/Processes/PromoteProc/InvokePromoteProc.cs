/*
 * Generic base for promote commands over list objects. The model carries internal email, key, MAC
 * address and server credentials. PromoteProcedure normalises the MAC, subscribes to
 * session-logged-off events, then calls the virtual Promote that derived classes fill in. Events
 * received are queued in a BlockingCollection. PostExecuteProcess either unsubscribes, or, when
 * bLicensingSite is true, waits up to 180 seconds for a queued event and throws if none arrives.
 * Helpers supply the site's broker list (throwing when empty), license activation parameters and
 * server status. Dispose releases the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Events;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PromoteProc
{
    public class InvokePromoteProcModel<TObj> : ListObjInputModel<TObj> where TObj : RASListObj
    {
        internal String m_Email { get; set; }
        internal String m_Key { get; set; }
        internal String m_MacAddress { get; set; }
        internal String m_ServerUsername { get; set; }
        internal System.Security.SecureString m_ServerPassword { get; set; }

        /// <summary>
        /// With no set named, the "Id" parameter set is used.
        /// </summary>
        public override String DefaultParameterSetName()
        {
          return "Id";
        }

        /// <summary>
        /// True only when the email is non-empty and the password has at least one character.
        /// Example: a set email with an empty SecureString gives false.
        /// </summary>
        internal bool IsEmailAndPasswordSupplied()
        {
            return !String.IsNullOrEmpty(m_Email) && IsPasswordSupplied();
        }

        bool IsPasswordSupplied()
        {
            return (null != m_Password && m_Password.Length > 0);
        }
    }

    public class InvokePromoteProc<TProcModel, TObj>: GetListObjProc<TProcModel, TObj>, IDisposable
        where TProcModel : InvokePromoteProcModel<TObj> where TObj : RASListObj
    {
        protected StatusProcessHelper StatusProcessHelper { get; set; }

        /// <summary>
        /// Filled by OnLoggedOffNotif from the event bus and read once by LogoffNotifsListener. It
        /// is disposed in Dispose.
        /// </summary>
        private readonly BlockingCollection<SessionLoggedOffNotif> notifications =
            new BlockingCollection<SessionLoggedOffNotif>();

        /// <summary>
        /// Defaults to false. PostExecuteProcess reads it to choose between simply unsubscribing
        /// and blocking for a logoff event.
        /// </summary>
        protected bool bLicensingSite = false;

        public InvokePromoteProc(Context context, RASObject tableId, RASServerType serverType)
            : base(context, tableId)
        {
            if (context == null)
                throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            StatusProcessHelper = new StatusProcessHelper(CurrentSession, serverType);
        }

        void OnLoggedOffNotif(SessionLoggedOffNotif notification)
        {
            notifications.TryAdd(notification);
        }

        /// <summary>
        /// Blocks up to 180000 ms, which is three minutes, for one queued event. It unsubscribes
        /// afterwards whether or not one arrived, and returns false on timeout.
        /// </summary>
        private bool LogoffNotifsListener()
        {
            Console.WriteLine("Waiting for Logoff notification...\n");
            var take_timeout = TimeSpan.FromMilliseconds(180000);
            SessionLoggedOffNotif json = null;
            var context = (Context)PEContext;
            var result = notifications.TryTake(out json, take_timeout);
            context.EventBus.UnSubscribe<SessionLoggedOffNotif>(OnLoggedOffNotif);
            return result;
        }

        /// <summary>
        /// Both branches leave the handler unsubscribed: directly, or inside LogoffNotifsListener.
        /// On a licensing site, a timeout surfaces as an authentication exception.
        /// </summary>
        public override void PostExecuteProcess()
        {
            if (!bLicensingSite)
            {
                ((Context)PEContext).EventBus.UnSubscribe<SessionLoggedOffNotif>(OnLoggedOffNotif);
            }
            else
            {
                if (!LogoffNotifsListener())
                    throw new RASAuthenitcationException(ResourceName.IDS_LOGOFF_NOTIFICATION_NOT_RECEIVED);
            }
        }

        /// <summary>
        /// Subscribe for Logoff notification, promote
        /// </summary>
        protected void PromoteProcedure()
        {
            // The MAC is normalised before Promote runs, so Promote sees the rewritten value.
            // Subscribing before Promote lets a logoff event raised during promotion reach the
            // queue.
            RewriteMAC();
            SubscribeForSessionLogoffNotif();
            Promote();
        }

        protected virtual void Promote()
        {
        }

        void RewriteMAC()
        {
            if (string.IsNullOrEmpty(InputModel.m_MacAddress))
                return;
            // Example: "aa:bb:cc:dd:ee:ff" becomes "AA-BB-CC-DD-EE-FF". Null or empty input is
            // left as is.
            InputModel.m_MacAddress = InputModel.m_MacAddress.Replace(':', '-').ToUpperInvariant();
        }

        /// <summary>
        /// Loads the connection brokers of the given site, which defaults to 0, as ConnectionBroker
        /// objects. It throws an error carrying the siteId when the list is empty.
        /// </summary>
        protected System.Collections.Generic.IEnumerable<ConnectionBroker> GetBrokerList(uint siteId = 0)
        {
            var brokerList =
                ListsProcessHelper.GetListOfListObj(RASObject.ConnectionBroker, siteId)
                    .Cast<ConnectionBroker>()
                    .ToList();

            if (null == brokerList || brokerList.Count() == 0)
                throw new RASOperationExceptionWithParams(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_NOBROKERS_WERE_FOUND, siteId);

            return brokerList;
        }

        protected struct LicenseActivationParameters
        {
            public string Password;
            public bool Activate;
        }

        /// <summary>
        /// Only when IsLicensing is true and email plus password were supplied does it fill the
        /// plain password and set Activate. Otherwise it returns the default struct, with a null
        /// password and Activate false.
        /// </summary>
        protected LicenseActivationParameters GetLicenseActivationParameters(bool IsLicensing)
        {
            LicenseActivationParameters parameters;
            parameters = new LicenseActivationParameters();
            if (IsLicensing && InputModel.IsEmailAndPasswordSupplied())
            {
                parameters.Password = GetRAWAccountPassword();
                parameters.Activate = true;
            }

            return parameters;
        }

        private string GetRAWAccountPassword()
        {
            return ProcessHelpers.SecureStringToString(InputModel.m_Password);
        }

        /// <summary>
        /// Asks StatusProcessHelper for the status of the object with this id and type, and casts
        /// the result to ServerStatusInfo. Derived classes may override this.
        /// </summary>
        protected virtual ServerStatusInfo GetStatus(uint paId, Type type)
        {
            return (ServerStatusInfo)StatusProcessHelper.GetObjStatusByID(type, paId);
        }

        void SubscribeForSessionLogoffNotif()
        {
            // subscribe
            ((Context)PEContext).EventBus.Subscribe<SessionLoggedOffNotif>(OnLoggedOffNotif);
        }

        /// <summary>
        /// Disposes the managed queue and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (notifications != null)
                    notifications.Dispose();
            }
        }
    }
}
