using System;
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
     * \par GetGWProc: 
     *  The Get-GW cmdlet is used to retrieve a list of one or all of the GW objects currently configured on the selected site.
     * 
     * \example:
     *  Get-GW -Server <server> -SiteId 3
     *  Get-GW -Id 1
     *  Get-GW 
     *  
     *  
     * @param [in] -Id: process the object gateway identification
     * @param [in] -Server: process the object the server name 
     * @param [in] -SiteID: (Default = 1) process the object of site's Id
     * 
     * \sa
     *  RASAdminEngine.Core.Process.ListsProcessHelper.GetListObjByID
     *  RASAdminEngine.Core.Process.ListsProcessHelper.GetListObjByName
     *  RASAdminEngine.Core.Process.ListsProcessHelper.GetListOfListObj
     */
    public class GetGWProcModel : BaseInputModel
    {
        /*
         * \brief Parameters
         * valid flags are
         *  -Server
         *  -SiteID (Optional)
         *  -Id
         */
        [Parameter(
            ParameterSetName = "Server",
            Mandatory = false,
            Position = 0)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }

        /// <summary>
        /// ValidateRange rejects an explicit 0. When -SiteId is omitted, the property keeps its
        /// UInt32 default of 0 and is passed on as is.
        /// </summary>
        [Parameter(
            ParameterSetName = "Server",
            Mandatory = false,
            Position = 1)]
        [ValidateRange(UInt32.MinValue + 1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        /// <summary>
        /// Id sits in its own parameter set, so it cannot be combined with -Server or -SiteId.
        /// </summary>
        [Parameter(
            ParameterSetName = "Id",
            Mandatory = false,
            Position = 0)]
        [ValidateRange(UInt32.MinValue + 1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        /*
         * \brief default ParameterSetName
         */
        public override string DefaultParameterSetName()
        {
            // With "Server" as the default set, a bare Get-GW lists all gateways of the site.
            return "Server";
        }

        /*
         * \brief validate the input model
         * 
         * \return (bool) whether input model is valid
         */
        public override bool Validate()
        {
            return true;
        }
    }

    /*! 
 * \class GetGWProc
 * 
 * \ingroup Cmdlets_Processes
 * 
 * \brief Processes Get-GW cmdlet CSP requests
 */

    [SignalRCommand("Get", "GW", typeof(GetGWProc), typeof(GetGWProcModel))]
    public class GetGWProc : BaseProcess<GetGWProcModel>
    {
        /*
         * \brief process instance of ListsProcessHelper to call GW functionality
         */
        ListsProcessHelper ListsProcessHelper;

        /*
         * \brief constructor to build instance of ListsProcessHelper with the current session
         */
        public GetGWProc(Context context) : base(context)
        {
            // The helper is bound to the session that exists when the process is built.
            ListsProcessHelper = new ListsProcessHelper(this.CurrentSession);
        }

        /*
         * \brief Begins the process. 
         * 
         * if no server specified, get gateway object of the list 
         * else get gateway object of a certain handler and session (by the process input model)
         * 
         * \return (GW) gateway object
         *  
         * \sa
         *  RASAdminEngine.Core.Process.ListsProcessHelper.GetListOfListObj
         *  RASAdminEngine.Core.Process.ListsProcessHelper.GetListObjByID
         *  RASAdminEngine.Core.Process.ListsProcessHelper.GetListObjByName
         */
        protected override object BeginProcess()
        {
            // The case labels must match the ParameterSetName strings in GetGWProcModel exactly. A
            // renamed set falls through to the default branch and throws.
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // ValidateLength(1, 255) rejects an empty -Server, so null is the only way to
                    // mean "no server given". That case lists every gateway on the site.
                    if (InputModel.Server == null)
                        return ListsProcessHelper.GetListOfListObj(RASObjects.GW, InputModel.SiteId);
                    else
                        return ListsProcessHelper.GetListObjByName(RASObjects.GW, InputModel.SiteId, InputModel.Server, false);
                case "Id":
                    // An Id lookup takes no site, so SiteId plays no part here.
                    return ListsProcessHelper.GetListObjByID(RASObjects.GW, InputModel.Id, false);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
    }
}
