using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Both properties use backing fields inherited from InternalRASSystemSettings, so this class
    /// adds no storage of its own.
    /// </summary>
    public class OverwriteSupportActions : InternalRASSystemSettings
    {
        /// <summary>
        /// Gets the status if Overwrite actions URL is enabled or disabled. 
        /// </summary>
        [FormatTableView(0, 6)]
        public bool Enabled
        {
            get => m_OverwriteSupportActionsURLEnabled;
            internal set => m_OverwriteSupportActionsURLEnabled = value;
        }
        /// <summary>
        /// Gets the Overwrite actions URL.
        /// </summary>
        [FormatTableView(1, 24)]
        public string URL
        {
            get => m_OverwriteSupportActionsURL;
            internal set => m_OverwriteSupportActionsURL = value;
        }

        internal override string GetObjectTableDesc() => "Overwrite Support Actions URL";

    }
}
