using System;
using System.Collections.Generic;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.GWProc
{
    /*! 
     * ////////////////////////////////////////////////////////////////////////////////
     * \par GetGWStatus: 
     *  The Get-GWStatus cmdlet is used to retrieve a list of one or all of the GW objects currently configured on the selected site, 
     *  including their live status.
     * 
     * \example:
     *  Get-GWStatus -Server <server> -SiteId 3
     *  Get-GWStatus -Id 1
     *  Get-GWStatus 
     *  
     *  
     * @param [in] -Id: process the object gateway identification
     * @param [in] -Server: process the object the server name 
     * @param [in] -SiteID: (Default = 1) process the object of site's Id
     * @param [in] -InputObject: process the gateway object
     * 
     * \sa
     *  RASAdminEngine.Core.Process.StatusProcessHelper.GetObjStatusByID
     *  RASAdminEngine.Core.Process.StatusProcessHelper.GetObjStatusByServerAndName
     *  RASAdminEngine.Core.Process.StatusProcessHelper.GetListOfObjStatus
     */
    public class GetGWStatusProcModel : BaseInputModel
    {
        /*
         * \brief Parameters
         * valid flags are
         *  -Server
         *  -SiteID (Optional)
         *  -Id
         *  -InputObject
         */
        [Parameter(
            ParameterSetName = "Server",
            Mandatory = false,
            Position = 0)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }

        /// <summary>
        /// Omitting -SiteId leaves it at 0, because ValidateRange only checks values that are
        /// actually bound.
        /// </summary>
        [Parameter(
            ParameterSetName = "Server",
            Mandatory = false,
            Position = 1)]
        [ValidateRange(UInt32.MinValue + 1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        [Parameter(
            ParameterSetName = "Id",
            Mandatory = false,
            Position = 0)]
        [ValidateRange(UInt32.MinValue + 1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        /// <summary>
        /// Only this parameter set takes pipeline input, so piping GW objects from Get-GW selects
        /// "InputObject".
        /// </summary>
        [Parameter(
            ParameterSetName = "InputObject",
            Mandatory = false,
            ValueFromPipeline = true,
            Position = 0)]
        public GW InputObject { get; set; }

        /*
         * \brief default ParameterSetName
         */
        public override string DefaultParameterSetName()
        {
            // With "Server" as the default set, a bare Get-GWStatus returns the status of every
            // gateway on the site.
            return "Server";
        }

        /*
         * \brief Validate the input model (Returns true)
         * 
         * \return (bool) whether input model is valid
         */
        public override bool Validate()
        {
            return true;
        }
    }

    /*! 
 * \class GetGWStatusProc
 * 
 * \ingroup Cmdlets_Processes
 * 
 * \brief Processes Get-GWStatus cmdlet CSP requests
 */

    [SignalRCommand("Get", "GWStatus", typeof(GetGWStatusProc), typeof(GetGWStatusProcModel))]
    public class GetGWStatusProc : BaseProcess<GetGWStatusProcModel>
    {
        /*
         * \brief process instance of StatusProcessHelper to call GW functionality
         */
        StatusProcessHelper StatusProcessHelper;

        /*
         * \brief constructor to build instance of StatusProcessHelper with the current session
         */
        public GetGWStatusProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(this.CurrentSession);
        }

        /*
         * \brief Begins the process. 
         * 
         * if no server specified, get gateway object status of the list 
         * else get gateway object of a certain handler and session (by the process input model)
         * 
         * \return (GWSysInfo) gateway object status
         *  
         * \sa
         *  RASAdminEngine.Core.Process.StatusProcessHelper.GetListOfObjStatus
         *  RASAdminEngine.Core.Process.StatusProcessHelper.GetObjStatusByID
         *  RASAdminEngine.Core.Process.StatusProcessHelper.GetObjStatusByServerAndName
         */
        protected override object BeginProcess()
        {
            // The case labels must match the ParameterSetName strings in GetGWStatusProcModel. Any
            // other name reaches the default branch and throws.
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // The list is created before the branch because the by-name call needs its
                    // element type. On the list path the helper fills it in place.
                    List<GWSysInfo> allGateways = new List<GWSysInfo>();
                    if (InputModel.Server == null)
                        StatusProcessHelper.GetListOfObjStatus(allGateways, InputModel.SiteId);
                    else
                        return StatusProcessHelper.GetObjStatusByServerAndName(allGateways.GetType().GenericTypeArguments[0],
                            InputModel.SiteId, InputModel.Server, "");

                    // This returns the list the helper filled, not a value returned by the helper.
                    return allGateways;
                case "Id":
                    // The type argument selects which status model the helper builds and returns.
                    return StatusProcessHelper.GetObjStatusByID(typeof(GWSysInfo), InputModel.Id);
                case "InputObject":
                    // A piped GW is reduced to its Id, so status is fetched fresh rather than read
                    // from the object's fields.
                    return StatusProcessHelper.GetObjStatusByID(typeof(GWSysInfo), InputModel.InputObject.Id);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
    }
}
