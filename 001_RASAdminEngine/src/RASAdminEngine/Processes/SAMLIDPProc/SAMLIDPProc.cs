/*
 * Declares parameter models and command processes that get, duplicate, create and remove SAMLIDP
 * list objects, each process tied to the RASObject.IDProvider table and registered by its
 * SignalRCommand attribute. Each model re-declares Name, SiteId, Id or InputObject with `new` to
 * give them its own parameter sets, but stores the values in the inherited m_ fields, so the
 * shared list-process base classes read them unchanged. Creation is the only path with its own
 * logic. ValidateInputModel rejects a request that names both a metadata URL and a metadata file.
 * BeginProcess then loads the metadata if one source is given and adds the list object with or
 * without that document. Removal clears m_Uninstall before handing over to the base remove.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASSerializeLib;
using System.Collections.Generic;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Processes.SAMLIDPProc
{
	#region GetSAMLIDPProcModel

	/// <summary>
	/// Selector model for Get. None of its selectors is mandatory, so a call may give no name, site
	/// or id at all.
	/// </summary>
	public class GetSAMLIDPProcModel : ListObjInputModel<SAMLIDP>
	{
		[Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
		[ValidateLength()]
		[RASOptions(ObjectSelector = true)]
		public new string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = value; }
		}

		[Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
		[ValidateRange()]
		[RASOptions(ObjectSelector = true)]
		public new uint SiteId
		{
			get { return this.m_SiteId; }
			set { this.m_SiteId = value; }
		}

		[Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
		[ValidateRange()]
		[RASOptions(ObjectSelector = true)]
		public new uint Id
		{
			get { return this.m_Id; }
			set { this.m_Id = value; }
		}

		/// <summary>
		/// Picks the "Name" set when the bound parameters do not decide between "Name" and "Id".
		/// </summary>
		public override string DefaultParameterSetName()
		{
			return "Name";
		}
	}
	#endregion

	#region GetSAMLIDPProc
	[SignalRCommand("Get", "SAMLIDP", typeof(GetSAMLIDPProc), typeof(GetSAMLIDPProcModel), APIVersion.v5)]
	public class GetSAMLIDPProc : GetListObjProc<GetSAMLIDPProcModel, SAMLIDP>
    {
		public const string ParameterSet_Name = "Name";
		/// <summary>
		/// Passes RASObject.IDProvider as the table, so every Get works on identity provider
		/// entries only.
		/// </summary>
		public GetSAMLIDPProc(IContext context) : base(context, RASObject.IDProvider) { }
	}
	#endregion

	#region InvokeSAMLIDPProcModel

	/// <summary>
	/// Both parameter sets here require the Duplicate switch, so duplication by Id or by a piped
	/// object is the only operation this model can describe.
	/// </summary>
	public class InvokeSAMLIDPProcModel : InvokeListObjInputModel<SAMLIDP>
    {
		[Parameter(Position = 0, ParameterSetName = "Id-Duplicate", Mandatory = true)]
		[ValidateRange()]
		[RASOptions(ObjectSelector = true)]
		public new uint Id
		{
			get { return this.m_Id; }
			set { this.m_Id = value; }
		}

		[Parameter(ParameterSetName = "InputObject-Duplicate", Mandatory = true, ValueFromPipeline = true, Position = 0)]
		[RASOptions(ObjectSelector = true)]
		public new SAMLIDP InputObject
		{
			// The base field holds the object untyped, so the getter casts it back to SAMLIDP.
			get { return (SAMLIDP)this.m_InputObject; }
			set { this.m_InputObject = value; }
		}

		/// <summary>
		/// Mandatory in both sets and hidden in REST. The converter lets the SwitchParameter pass
		/// through JSON serialization.
		/// </summary>
		[Parameter(ParameterSetName = "Id-Duplicate", Mandatory = true)]
		[Parameter(ParameterSetName = "InputObject-Duplicate", Mandatory = true)]
		[RASOptions(HiddenInREST = true)]
		[JsonConverter(typeof(SwitchParameterConverter))]

		public SwitchParameter Duplicate
		{
			get { return this.m_Duplicate; }
			set { this.m_Duplicate = value; }
		}

		public override string DefaultParameterSetName()
		{
			return "Id-Duplicate";
		}
	}
	#endregion

	#region InvokeSAMLIDPProc
	[SignalRCommand("Invoke", "SAMLIDP", typeof(InvokeSAMLIDPProc), typeof(InvokeSAMLIDPProcModel), APIVersion.v5)]
	public class InvokeSAMLIDPProc : InvokeListObjProc<InvokeSAMLIDPProcModel, SAMLIDP>
    {
		public InvokeSAMLIDPProc(Context context) : base(context, RASObject.IDProvider) { }
	}
	#endregion

	#region NewSAMLIDPProcModel

	public class NewSAMLIDPProcModel : ListObjInputModel<SAMLIDP>
	{
		public NewSAMLIDPProcModel() { }

		[Parameter(Mandatory = true)]
		[ValidateServer]
		public string Host
		{
			get;
			set;
		}

		[Parameter(Mandatory = true, Position = 0)]
		[ValidateLength()]
		public new string Name
		{
			get { return this.m_Name; }
			set { this.m_Name = value; }
		}

		[Parameter(Mandatory = false, Position = 1)]
		[ValidateRange()]
		public new uint SiteId
		{
			get { return this.m_SiteId; }
			set { this.m_SiteId = value; }
		}

		/// <summary>
		/// Nullable, so leaving it out keeps the target object's existing value in UpdateObject.
		/// </summary>
		[Parameter(Mandatory = false)]
		public bool? Enabled
		{
			get;
			set;
		}

		[Parameter(Mandatory = false)]
		[ValidateDescription]
		public string Description
		{
			get;
			set;
		}

		[Parameter(Mandatory = false)]
		[ValidateRange()]
		public uint? ThemeId
		{
			get;
			set;
		}

		/// <summary>
		/// MetadataURL and MetadataFile each sit in their own parameter set, so a caller can only
		/// require one of them at a time.
		/// </summary>
		[Parameter(Mandatory = true, ParameterSetName = "MetadataURL")]
		[ValidateLength()]
		public string MetadataURL
		{
			get;
			set;
		}

		[Parameter(Mandatory = true, ParameterSetName = "MetadataFile")]
		[ValidateLength()]
		[FilePath(".xml")]
		public string MetadataFile
		{
			get;
			set;
		}

		public override string DefaultParameterSetName()
		{
			// Using AllParameterSets as the default lets a New call give neither metadata source;
			// SaveIDP then takes its plain add path.
			return AllParameterSets;
		}

		/// <summary>
		/// Copies input onto the new object. Description changes only when it is supplied, while
		/// Name and Host are always overwritten. Example: Enabled null and model.Enabled true
		/// leaves true; ThemeId 3 replaces any prior theme.
		/// </summary>
		public override bool UpdateObject(SAMLIDP model)
		{
			if (model == null)
				return false;

			if (Description != null)
				model.Description = Description;

			model.Name = Name;
			model.Host = Host;
			model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
			model.ThemeId = ThemeId.GetValueOrDefault(model.ThemeId);
			return true;
		}

		public override bool ValidateInputModel()
		{
			// Rejects a request that has both sources before base validation runs, because
			// ImportIDPMetadata would otherwise quietly prefer the URL.
			if (MetadataURL != null && MetadataFile != null)
			{
				throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_IMPORT_IDP_METADATA);
			}
			return base.ValidateInputModel();
		}
	}
	#endregion

	#region NewSAMLIDPProc
	[SignalRCommand("New", "SAMLIDP", typeof(NewSAMLIDPProc), typeof(NewSAMLIDPProcModel), APIVersion.v5)]
	public class NewSAMLIDPProc : NewListObjProc<NewSAMLIDPProcModel, SAMLIDP>
	{
		public const string ParameterSet__AllParameterSets = "__AllParameterSets";
		/// <summary>
		/// Built from CurrentSession in the constructor and used only to import metadata.
		/// </summary>
		private readonly CommonProcessHelper CommonProcessHelper;
		public NewSAMLIDPProc(Context context) : base(context, RASObject.IDProvider)
		{
			CommonProcessHelper = new CommonProcessHelper(CurrentSession);
		}

		protected override object BeginProcess()
		{
			return SaveIDP();
		}

		/// <summary>
		/// A null document means no metadata source was given, so the overload without metadata is
		/// used. Otherwise the loaded XML is passed by ref along with the model's site and name.
		/// </summary>
		private object SaveIDP()
		{
			XmlDocument metadata = ImportIDPMetadata();
			if (metadata == null)
			{
				return ListsProcessHelper.AddListObj(InputModel, m_TableId, InputModel.m_SiteId, InputModel.m_Name, InstallFlags.None, null, null, null, m_Type);
			}
			return ListsProcessHelper.AddListObj(ref metadata, InputModel, m_TableId, InputModel.m_SiteId, InputModel.m_Name, InstallFlags.None, null, null, null, m_Type);
		}

		private XmlDocument ImportIDPMetadata()
		{
			// The URL is checked first. Validation rejects requests that have both, so at most one
			// branch can apply.
			if (InputModel.MetadataURL != null)
			{
				return CommonProcessHelper.ImportIDPMetadataFromURL(InputModel.MetadataURL);
			}
			else if(InputModel.MetadataFile != null)
            {
				return CommonProcessHelper.ImportIDPMetadataFromFile(InputModel.MetadataFile);
            }
			return null;
		}
	}
	#endregion

	#region RemoveSAMLIDPProcModel

	/// <summary>
	/// Here Name is mandatory in the "Name" set and Id in the "Id" set, unlike Get, so a remove
	/// always names its target.
	/// </summary>
	public class RemoveSAMLIDPProcModel : ListObjInputModel<SAMLIDP>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength()]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

		[Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
		[ValidateRange()]
		[RASOptions(ObjectSelector = true)]
		public new uint SiteId
        {
            get { return this.m_SiteId; }
            set { this.m_SiteId = value; }
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new SAMLIDP InputObject
        {
            get { return (SAMLIDP)this.m_InputObject; }
            set { this.m_InputObject = value; }
        }

        /// <summary>
        /// Selects the "Id" set by default, so a bare positional value binds as an Id.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }
    #endregion

    #region RemoveSAMLIDPProc
    [SignalRCommand("Remove", "SAMLIDP", typeof(RemoveSAMLIDPProc), typeof(RemoveSAMLIDPProcModel), APIVersion.v5)]
    public class RemoveSAMLIDPProc : RemoveListObjProc<RemoveSAMLIDPProcModel, SAMLIDP>
    {
        public const string ParameterSet_Id = "Id";
		public RemoveSAMLIDPProc(Context context) : base(context, RASObject.IDProvider){}
        /// <summary>
        /// Forces m_Uninstall to false on the input model before the base removal runs, whatever
        /// the caller passed in.
        /// </summary>
        protected override object BeginProcess()
        {
            this.InputModel.m_Uninstall = false;
            return base.BeginProcess();
        }
	}
    #endregion
}
