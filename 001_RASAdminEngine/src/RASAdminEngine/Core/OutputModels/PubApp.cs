/*
 * Abstract base for published applications. Target, StartIn, Parameters, Package and PackagedApp
 * all forward to a single PubAppAttr instance, while WinType is stored directly on this object.
 * UpdateAppPackage first refreshes the icon IDs from the named app package in this object's site,
 * then rebuilds Target from Package and PackagedApp.
 */
using System;
using System.Linq;

using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Represents a Published Application.
    /// More details see <see cref="RASAdminEngine.Core.OutputModels.PubConnItem"/>
    /// </summary>
    public abstract class PubApp : PubConnItem
    {
        /// <summary>
        /// Get the Window type of the Application.
        /// </summary>
        [FormatTableView(4, 18)]
        public WindowType WinType
        {
            get;
            internal set;
        }

        /// <summary>
        /// Get the Application Target.
        /// </summary>
        public string Target
        {
            get { return AppAttributes.Target; }
            internal set { AppAttributes.Target = value; }
        }

        /// <summary>
        /// Gets the start in of the application.
        /// </summary>
        public string StartIn
        {
            get { return AppAttributes.StartIn; }
            internal set { AppAttributes.StartIn = value; }
        }

        /// <summary>
        /// Gets the parameters of the application.
        /// </summary>
        public string Parameters
        {
            get { return AppAttributes.Parameters; }
            internal set { AppAttributes.Parameters = value; }
        }

        /// <summary>
        /// Gets the Package of the application.
        /// </summary>
        public string Package
        {
            get { return AppAttributes.Package; }
            internal set { AppAttributes.Package = value; }
        }


        /// <summary>
        /// Gets the Packaged app of the application.
        /// </summary>
        public string PackagedApp
        {
            get { return AppAttributes.PackagedApp; }
            internal set { AppAttributes.PackagedApp = value; }
        }

        #region Internal Methods
        /// <summary>
        /// This is the storage behind the five forwarding properties. Replacing it changes all five
        /// at once.
        /// </summary>
        internal PubAppAttr AppAttributes
        { get; set; }

        public PubApp() : base()
        {
            AppAttributes = new PubAppAttr();
        }

        internal override string GetObjectTableDesc()
        {
            return "Published App";
        }

        /// <summary>
        /// Icons are updated before Target. Since icon lookup failures are swallowed, Target is
        /// rebuilt whether or not the icons were found.
        /// </summary>
        internal void UpdateAppPackage(IRemoteSettings session)
        {
            UpdateAppPackageIcons(session);
            UpdateAppPackageTarget();
        }
        #endregion

        #region Private Methods
        private void UpdateAppPackageIcons(IRemoteSettings session)
        {
            // Any exception in the lookup is caught and ignored, and the icon IDs stay as they
            // were.
            try
            {
                ListsProcessHelper objHelper = new ListsProcessHelper(session);
                // Looks up the package by name within this object's site. If no package is found,
                // the method returns with the icons unchanged.
                AppPackage appPackage = (AppPackage)objHelper.GetListObjByName(RASObject.AppPackage, m_SiteId, Package, false);
                if (appPackage == null)
                {
                    return;
                }
                // Takes the first packaged app whose name equals PackagedApp exactly. If there is
                // none, the icons are left unchanged.
                PackagedApp workingApp = appPackage.PackagedApps.Where(x => x.Name == this.PackagedApp).FirstOrDefault();
                if (workingApp == null)
                {
                    return;
                }

                // A UInt32.MaxValue from the packaged app keeps the current ID. For example,
                // HDIconID = MaxValue and IconID = 12 changes only IconId, to 12.
                HDIconId = workingApp.HDIconID != UInt32.MaxValue ? workingApp.HDIconID : this.HDIconId;
                IconId = workingApp.IconID != UInt32.MaxValue ? workingApp.IconID : this.IconId;
            }
            catch
            {
            }
        }

        private void UpdateAppPackageTarget()
        {
            // Example: Package "Office" with PackagedApp "Word" gives
            // "%apppackage%Office\%app%Word". A null part is concatenated as empty text.
            Target = "%apppackage%" + Package + "\\%app%" + this.PackagedApp;
        }
        #endregion
    }
}
