/*
 * Removes a VDI host pool selected by name and site, by Id, or by a pipeline object. The model
 * maps each selector onto the inherited m_Name, m_SiteId, m_Id and m_InputObject fields.
 * RemoveVDIHostPoolProc turns uninstall off before handing the work to RemoveListObjProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
	public class RemoveVDIHostPoolProcModel : ListObjInputModel<VDIHostPool>
	{
		[Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
		[RASOptions(ObjectSelector = true)]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		[Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint SiteId
		{
			get
			{
				return m_SiteId;
			}
			set
			{
				m_SiteId = value;
			}
		}

		[Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
		[RASOptions(ObjectSelector = true)]
		public uint Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		/// <summary> host pool object from pipeline </summary>
		[Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
		[RASOptions(ObjectSelector = true)]
		public new VDIHostPool InputObject
		{
			get { return (VDIHostPool)m_InputObject; }
			set { m_InputObject = value; }
		}

		/// <summary>
		/// When no parameter set is chosen, removal falls back to selecting by Id, whereas creation
		/// falls back to Name.
		/// </summary>
		public override string DefaultParameterSetName()
		{
			return "Id";
		}
	}

	[SignalRCommand("Remove", "VDIHostPool", typeof(RemoveVDIHostPoolProc), typeof(RemoveVDIHostPoolProcModel), APIVersion.v5)]
	public class RemoveVDIHostPoolProc : RemoveListObjProc<RemoveVDIHostPoolProcModel, VDIHostPool>
	{
		public RemoveVDIHostPoolProc(Context context) : base(context, RASObject.VDIHostPool) { }

		protected override object BeginProcess()
		{
			// This is set before base.BeginProcess, so pool removal always runs with uninstall
			// off; the model offers no option to change it.
			InputModel.m_Uninstall = false;

			return base.BeginProcess();
		}
	}
}
