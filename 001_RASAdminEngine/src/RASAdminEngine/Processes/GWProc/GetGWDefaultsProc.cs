/*
 * Reads the gateway default settings for a site. BeginProcess passes a fresh GWDefaultSiteSettings
 * and SiteId to the lists helper and returns that same object. The input model has only SiteId and
 * accepts any value.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.GWProc
{
    [SignalRCommand ("Get", "GWDefaultSettings", typeof(GetGWDefaultsProc), typeof(GetGWDefaultsProcModel))]
    public class GetGWDefaultsProc : BaseProcess<GetGWDefaultsProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public GetGWDefaultsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            var gwDefaults = new GWDefaultSiteSettings();
            // Any return value of the call is discarded; the instance handed in is what the caller
            // receives.
            ListsProcessHelper.GetDefaultListObject(gwDefaults, InputModel.SiteId, false);
            return gwDefaults;
        }
    }

    public class GetGWDefaultsProcModel : BaseInputModel<GWDefaultSiteSettings>
    {
        /// <summary>
        /// Optional; when omitted the uint stays 0 and is passed to the helper unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint SiteId { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Nothing to copy, since this command only reads.
        /// </summary>
        public override bool UpdateObject(GWDefaultSiteSettings model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }


};
