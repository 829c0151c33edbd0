/*
 * Provides the shared input model and base process for commands that create publishing items.
 * BeginProcess turns the parent and previous-item parameters, given either as objects or as ids,
 * into numeric ids. It then passes the input model, the item type and the name to
 * PubProcessHelper.AddPubObj. The model's UpdateObject fills a PubItem with the maintenance flags
 * and messages, enabled mode, description, icon ids and the list of target sites. Derived
 * processes must set PubObjectType beforehand, as NewPubLocalAppProc does in PreProcess.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PublishingProc
{
    /// <summary>
    /// Abstract input model for New Publishing Item operation
    /// </summary>
    public abstract class  BasePubItemNewProcModel : BaseInputModel<PubItem>
    {
        /// <summary>
        /// Holds the icon path after environment variables are expanded. Assigning null leaves the
        /// previous value in place.
        /// </summary>
        private string _icon;

        /// <summary>
        /// Pub Item Name
        /// </summary>
        [Parameter(Position = 0, Mandatory = true)]
        [ValidateLength]
        public string Name { get { return m_Name; } set { m_Name = value; } }
        /// <summary>
        /// Backing store for Name. BeginProcess reads it directly when creating the item.
        /// </summary>
        internal string m_Name { get; set; }

        /// <summary>
        /// Parent Folder
        /// </summary>
        [Parameter(Mandatory = false, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        [RASOptions(HiddenInREST = true)]
        public PubFolder ParentFolder { get; set; } = null;

        /// <summary>
        /// Parent Folder ID
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ParentId { get; set; } = null;

        /// <summary>
        /// PreviousItem 
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public PubItem PreviousItem { get; set; }

        /// <summary>
        /// PreviousId 
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? PreviousId { get; set; }

        /// <summary>
        /// Pub Item Icon
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 260)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(".exe",".dll", ".ico")]
        public string Icon
        {
            get { return _icon; }
            set
            {
                // A null assignment is skipped rather than clearing the path.
                if(value != null) 
                {
                    // Expands %VAR% tokens, so "%SystemRoot%\notepad.exe" becomes the full Windows
                    // folder path. Tokens naming an undefined variable stay as written.
                    _icon = System.Environment.ExpandEnvironmentVariables(value);
                }
            }
        }

        /// <summary>
        /// Pub Item Icon Index
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public uint? IconIndex { get; set; }

        /// <summary>
        /// Replicate Maintenance Flag
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? ReplicateMaintenance { get; set; }

        /// <summary>
        /// Inherit Maintenance Flag
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? InheritMaintenance { get; set; }

        /// <summary>
        /// Pub Item Enabled Mode
        /// </summary>
        [Parameter(Mandatory = false)]
        public PubResourceEnabledMode? EnabledMode { get; set; }
        
        /// <summary>
        /// Maintenance Message - en-us
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_en_US { get; set; }

        /// <summary>
        /// Maintenance Message - ja-jp
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_ja_JP { get; set; }

        /// <summary>
        /// Maintenance Message - fr-fr
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_fr_FR { get; set; }

        /// <summary>
        /// Maintenance Message - es-es
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_es_ES { get; set; }

        /// <summary>
        /// Maintenance Message - it-it
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_it_IT { get; set; }

        /// <summary>
        /// Maintenance Message - pt-br
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_pt_BR { get; set; }

        /// <summary>
        /// Maintenance Message - de-de
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_de_DE { get; set; }

        /// <summary>
        /// Maintenance Message - nl-nl
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_nl_NL { get; set; }

        /// <summary>
        /// Maintenance Message - zh-tw
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_zh_TW { get; set; }

        /// <summary>
        /// Maintenance Message - zh-cn
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_zh_CN { get; set; }

        /// <summary>
        /// Maintenance Message - ko-kr
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_ko_KR { get; set; }
        
        /// <summary>
        /// Pub Item Description
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Site Id
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint SiteId { get; set; } = 0;

        /// <summary>
        /// Pub Item's Publish to Sites
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public Site[] PublishToSite { get; set; }

        /// <summary>
        /// Pub Item's Publish to Site Ids
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint[] PublishToSiteIds { get; set; }

        #region Private Methods

        /// <summary>
        /// Writes each language's message through its own setter on the model's
        /// MaintenanceMessages. A null parameter leaves that language untouched, while an empty
        /// string is written as empty. A null model makes the method do nothing.
        /// </summary>
        private void SetMaintenanceMessages(PubItem model)
        {
            if (model == null)
                return;
            var maintenanceMessage = model.MaintenanceMessages;
            if (MaintenanceMessage_en_US != null)
            {
                maintenanceMessage.SetMaintenanceMessage_EN_US(MaintenanceMessage_en_US);
            }            
            if (MaintenanceMessage_de_DE != null)
            {
                maintenanceMessage.SetMaintenanceMessage_DE_DE(MaintenanceMessage_de_DE);
            }            
            if (MaintenanceMessage_es_ES != null)
            {
                maintenanceMessage.SetMaintenanceMessage_ES_ES(MaintenanceMessage_es_ES);
            }            
            if (MaintenanceMessage_fr_FR != null)
            {
                maintenanceMessage.SetMaintenanceMessage_FR_FR(MaintenanceMessage_fr_FR);
            }            
            if (MaintenanceMessage_it_IT != null)
            {
                maintenanceMessage.SetMaintenanceMessage_IT_IT(MaintenanceMessage_it_IT);
            }            
            if (MaintenanceMessage_ja_JP != null)
            {
                maintenanceMessage.SetMaintenanceMessage_JA_JP(MaintenanceMessage_ja_JP);
            }            
            if (MaintenanceMessage_ko_KR != null)
            {
                maintenanceMessage.SetMaintenanceMessage_KO_KR(MaintenanceMessage_ko_KR);
            }            
            if (MaintenanceMessage_nl_NL != null)
            {
                maintenanceMessage.SetMaintenanceMessage_NL_NL(MaintenanceMessage_nl_NL);
            }            
            if (MaintenanceMessage_pt_BR != null)
            {
                maintenanceMessage.SetMaintenanceMessage_PT_BR(MaintenanceMessage_pt_BR);
            }            
            if (MaintenanceMessage_zh_CN != null)
            {
                maintenanceMessage.SetMaintenanceMessage_ZH_CN(MaintenanceMessage_zh_CN);
            }            
            if (MaintenanceMessage_zh_TW != null)
            {
                maintenanceMessage.SetMaintenanceMessage_ZH_TW(MaintenanceMessage_zh_TW);
            }
        }

        /// <summary>
        /// Returns true only when all eleven language messages are non-null. A single omitted
        /// language, for example ko-KR, makes it false.
        /// </summary>
        protected bool ValidateMaintenanceMessages()
            => (
                   (MaintenanceMessage_en_US != null)
                   && (MaintenanceMessage_de_DE != null)
                   && (MaintenanceMessage_es_ES != null)
                   && (MaintenanceMessage_fr_FR != null)
                   && (MaintenanceMessage_it_IT != null)
                   && (MaintenanceMessage_ja_JP != null)
                   && (MaintenanceMessage_ko_KR != null)
                   && (MaintenanceMessage_nl_NL != null)
                   && (MaintenanceMessage_pt_BR != null)
                   && (MaintenanceMessage_zh_CN != null)
                   && (MaintenanceMessage_zh_TW != null)
               );

        #endregion Private Methods

        #region Overrides of InputModel

        /// <summary>
        /// Returns false only for a null model. Missing sites raise an exception instead, and every
        /// other path ends in true.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;
            
            // Omitted flags keep whatever the model already holds.
            model.InheritMaintenance = InheritMaintenance.GetValueOrDefault(model.InheritMaintenance);
            model.ReplicateMaintenance = ReplicateMaintenance.GetValueOrDefault(model.ReplicateMaintenance);
            SetMaintenanceMessages(model);
            // Both helpers are built from the parent process's session, so ParentProcess must be
            // set before this method is called.
            var listsProcessHelper = new ListsProcessHelper(ParentProcess.GetSession());
            PubProcessHelper pubProcessHelper = new PubProcessHelper(ParentProcess.GetSession());

            model.EnabledMode = EnabledMode.GetValueOrDefault(model.EnabledMode);

            if (Description != null) model.Description = Description;
            // With an icon path, a missing IconIndex becomes 0. CreateIcon then fills the small
            // and HD icon ids through the ref arguments, and both are stored on the item.
            if (!string.IsNullOrEmpty(Icon))
            {
                uint smallIconId = 0, hdIconId = 0;
                if (!IconIndex.HasValue)
                    IconIndex = 0;
                pubProcessHelper.CreateIcon(Icon, IconIndex.Value, ref smallIconId, ref hdIconId, true);
                model.IconId = smallIconId;
                model.HDIconId = hdIconId;
            }
            else
            {
                // Without an icon path, any IconIndex is only logged as a warning, and both icon
                // ids are reset to 0.
                if (IconIndex.HasValue)
                {
                    ParentProcess.GetSession().Log("IconIndex value is ignored, since the Icon parameter was not passed.", Core.LogLevel.Warning);
                }
                model.IconId = 0;
                model.HDIconId = 0;
            }
            // The list is cleared first so that the target sites are rebuilt from scratch on every
            // call.
            model.PublishToSite.Clear();
            // With neither site parameter, every site returned by the lists helper is targeted.
            // When both are given, PublishToSiteIds wins and the Site objects are ignored.
            if ((PublishToSite == null) && (PublishToSiteIds == null))
            {
                var siteList = listsProcessHelper.GetListOfListObj(RASObject.Site, 0);
                foreach (Site tmpSite in siteList)
                    model.PublishToSite.Add(tmpSite.Id);
            }
            else
            {
                if (PublishToSiteIds != null)
                {
                    // The list is replaced by the ids as given, so [1, 3] targets sites 1 and 3,
                    // and a repeated id stays repeated.
                    model.PublishToSite = PublishToSiteIds.ToList();
                }
                else
                {
                    foreach (var tmpSite in PublishToSite)
                        model.PublishToSite.Add(tmpSite.Id);
                }
            }

            // An empty target list is refused, for example an empty PublishToSiteIds array or no
            // sites found.
            if (model.PublishToSite.Count == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_SITE_TO_PUBLISH_TO);

            return true;
        }

        #endregion
    }

    /// <summary>
    /// Abstract Process for New Publishing Item operation
    /// </summary>
    public abstract class BasePubItemNewProc<TInputModel> : BaseProcess<TInputModel> where TInputModel : BasePubItemNewProcModel
    {
        /// <summary>
        /// Create new Publishing Object
        /// </summary>
        protected override object BeginProcess()
        {
            // Zero is the default parent. When both ParentFolder and ParentId are given, ParentId
            // wins because it is applied second.
            uint parentId = 0;
            if (InputModel.ParentFolder != null)
                parentId = InputModel.ParentFolder.Id;
            if (InputModel.ParentId.HasValue)
                parentId = InputModel.ParentId.Value;

            // The previous item defaults to 0 or to PreviousItem's Id. PreviousId replaces it only
            // if the lookup below succeeds.
            uint prevItemId = 0;
            if (InputModel.PreviousItem != null)
                prevItemId = InputModel.PreviousItem.Id;
            if (InputModel.PreviousId.HasValue)
            {
                //check if valid prev item
                try
                {
                    // A failed lookup throws and is swallowed by the catch. prevItemId then keeps
                    // its earlier value, so an unknown PreviousId is silently ignored.
                    PubProcessHelper.GetPubObjByID(InputModel.PreviousId.Value, PubObjectType, InputModel.SiteId, false, false);
                    prevItemId = InputModel.PreviousId.Value;
                }
                catch
                {
                    //previous Id does not exist
                }
            }

            // The whole input model goes to AddPubObj along with the resolved ids and the site.
            var pubItem = PubProcessHelper.AddPubObj(InputModel, PubObjectType, InputModel.m_Name, parentId, prevItemId, InputModel.SiteId);

            // Icon ids are flagged for exposure only for web console logons, and only when an item
            // came back.
            if (pubItem != null && PEContext.LogonType == LogonType.WebConsole) pubItem.bExposeIconIds = true;

            return pubItem;
        }

        #region Protected properties

        /// <summary>
        /// Created once in the constructor on the current session, and read-only to derived
        /// classes.
        /// </summary>
        protected PubProcessHelper PubProcessHelper { get; private set; }
        /// <summary>
        /// Left at the enum default unless a derived process assigns it before BeginProcess runs.
        /// </summary>
        protected RASPubObject PubObjectType { get; set; }
        #endregion

        #region Constructors

        protected BasePubItemNewProc(Context context) : base(context)
        {
            PubProcessHelper = new PubProcessHelper(CurrentSession);
        }

        #endregion
    }

}
