/*
 * Input models for creating each kind of provider, plus the generic creation process. Each model
 * binds NewProviderProcModel to one provider output type and fixes its default parameter set name.
 * NewProviderProc<T> extends the list-object creation process for the Provider object kind. After
 * base preprocessing, it fills in defaults: no install when no VDI agent is given, the server as
 * the name when no name is given, and a major type derived from the switch parameters. The
 * non-generic NewProviderProc is the registered command, built over the base Provider type.
 */
namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Each model below only overrides the default parameter set name. Its generic argument names
    /// the provider output type that the creation input is typed by.
    /// </summary>
    public class NewAVDProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.AVDProvider>
    {
        public override string DefaultParameterSetName() => "AVD";
    }

    public class NewVCenterProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.VCenterProvider>
    {
        public override string DefaultParameterSetName() => "VCenter";
    }

    public class NewHyperVProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.HyperVProvider>
    {
        public override string DefaultParameterSetName() => "HyperV";
    }

    public class NewHyperVFailoverProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.HyperVClusterProvider>
    {
        public override string DefaultParameterSetName() => "HyperVFailover";
    }

    public class NewVMwareESXiProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.VMwareESXiProvider>
    {
        public override string DefaultParameterSetName() => "VMwareESXi";
    }

    public class NewNutanixProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.NutanixProvider>
    {
        public override string DefaultParameterSetName() => "Nutanix";
    }

    public class NewNutanixPCProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.NutanixPCProvider>
    {
        public override string DefaultParameterSetName() => "NutanixPC";
    }

    public class NewScaleComputingProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.ScaleComputingProvider>
    {
        public override string DefaultParameterSetName() => "Scale";
    }

    public class NewAzureProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.AzureProvider>
    {
        public override string DefaultParameterSetName() => "Azure";
    }

    public class NewRemotePCStaticProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.RemotePCStaticProvider>
    {
        public override string DefaultParameterSetName() => "RemotePCStatic";
    }

    public class NewRemotePCDynamicProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.RemotePCDynamicProvider>
    {
        public override string DefaultParameterSetName() => "RemotePCDynamic";
    }

    public class NewAWSEC2ProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.AWSEC2Provider>
    {
        public override string DefaultParameterSetName() => "AWSEC2";
    }

    public class NewCustomProviderProcModel : NewProviderProcModel<RASAdminEngine.Core.OutputModels.Provider.CustomProvider>
    {
        public override string DefaultParameterSetName() => "CustomProvider";
    }

    /// <summary>
    /// Registered under the verb New and the noun RASProvider for API v5, with the non-generic
    /// NewProviderProcModel as its input type.
    /// </summary>
    [RASAdminEngine.Core.Attributes.SignalRCommand("New", "RASProvider", typeof(NewProviderProc), typeof(NewProviderProcModel),RASAdminEngine.Core.Interfaces.APIVersion.v5)]
        public class NewProviderProc : RASAdminEngine.Processes.ProviderProc.NewProviderProc<RASAdminEngine.Core.OutputModels.Provider.Provider>
    {
        public NewProviderProc(RASAdminEngine.Core.Context context) : base(context) { }
    }

    public class NewProviderProc<T> : NewListObjProc<NewProviderProcModel<T>, T> where T: RASAdminEngine.Core.OutputModels.Provider.Provider
    {
        public NewProviderProc( RASAdminEngine.Core.Context context )
        : base( context, RASAdminEngine.Core.RASObject.Provider ) {}

        protected override void PreProcess()
        {
            // Base preprocessing runs first, so the defaults below are applied to whatever the
            // base step leaves in InputModel.
            base.PreProcess();
            // When VDIAgent is null or empty, NoInstall is forced to true even if the caller
            // passed false.
            if (string.IsNullOrEmpty(InputModel.VDIAgent))
                InputModel.NoInstall = true;

            // Falls back to the server as the display name. For example, Server "host1" with no
            // Name gives Name "host1".
            if (string.IsNullOrEmpty(InputModel.Name))
            {
                InputModel.Name = InputModel.Server;
            }

            // The provider's major type comes from whichever switch parameters were set and is
            // stored as a uint in m_Type.
            m_Type = (uint)InputModel.GetMajorTypeFromSwitchParameters();
        }
    }
}
