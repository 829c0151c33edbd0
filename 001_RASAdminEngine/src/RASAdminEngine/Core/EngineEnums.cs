using System;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// State of a session as the farm reports it (Windows terminal services connect states); All selects every state.
    /// </summary>
    public enum SessionState : uint
    {
        Active = 0,
        Connected = 1,
        Disconnected = 4,
        Idle = 5,
        Reset = 7,
        All = 0xFFFFFFFF
    }

    /// <summary>
    /// Kind of support request: an email to support, or a report gathered from the farm.
    /// </summary>
    public enum SupportType : uint
    {
        Email = 0,
        SupportRequestEmail = Email,
        DiagnosticReport = 1,
        FullSystemReport = 2
    }

    /// <summary>
    /// Resource a virtual list is read for.
    /// </summary>
    public enum ResourceType : uint
    {
        NotFound = 0,
        AVDProvider = 1,
        AVDWorkspace = 2
    }

    /// <summary>
    /// Local group of the VDI host the users are added to.
    /// </summary>
    public enum UserGroupType : uint
    {
        RemoteDesktopUsers = 0,
        Administrators = 1
    }

    /// <summary>
    /// Kind of a session as the farm reports it; All selects every kind.
    /// </summary>
    public enum SessionType : uint
    {
        Desktop = 0,
        PublishedApps = 1,
        Application = 2,
        Admin = 3,
        RemoteApps = 4,
        DirectRDP = 5,
        VDI = 6,
        VDIApp = 7,
        PC = 8,
        All = 0xFFFFFFFF
    }

    /// <summary>
    /// What a session publishes; the values of the session kinds it is taken from.
    /// </summary>
    public enum SessionPublishingType : uint
    {
        Desktop = (uint)SessionType.Desktop,
        PublishedApps = (uint)SessionType.PublishedApps,
        Application = (uint)SessionType.Application,
        Admin = (uint)SessionType.Admin,
        RemoteApps = (uint)SessionType.RemoteApps,
        DirectRDP = (uint)SessionType.DirectRDP,
        Unknown = 0xFFFFFFFF
    }

    /// <summary>
    /// Extra session state flags.
    /// </summary>
    [Flags]
    public enum SessionStatesExt : uint
    {
        SessionStateNone = 0,
        SessionStateIdle = 1
    }

    /// <summary>
    /// Power state of a VDI host's guest operating system.
    /// </summary>
    public enum VDIHostOSState : uint
    {
        /// <summary>
        /// Unknown is 0, so a field that was never set reads as Unknown.
        /// </summary>
        Unknown = 0,
        PoweredOff = 1,
        PoweredOn = 2,
        PoweringOff = 3,
        PoweringOn = 4,
        Suspended = 5,
        Suspending = 6,
        Saving = 7,
        ShuttingDown = 8,
        Stopping = 9,
        Migrating = 10
    }

    /// <summary>
    /// Kind of defaults imported into the farm from a file.
    /// </summary>
    public enum AddRemoveDefaultsType : uint
    {
        Client_Policy_File = 1
    }

    /// <summary>
    /// Template kind of a VM as the farm reports it (TemplType); None for a VM that is no template.
    /// </summary>
    public enum TemplateType : uint
    {
        /// <summary>
        /// TemplateType_None is 0, so a field that was never set reads as no template.
        /// </summary>
        TemplateType_None = 0
    }

    /// <summary>
    /// How much status to read: the server itself (Level1), with its sessions (Level2), or with their processes (Level3).
    /// The other names are the ones the front ends use for the same levels.
    /// </summary>
    public enum StatusLevel : uint
    {
        Level1 = 0,
        Level2 = 1,
        Level3 = 2,
        Basic = Level1,
        BASIC = Level1,
        Normal = Level1,
        Minimal = Level1,
        Recovery = Level1,
        VALIDATION = Level1,
        BasicEx = Level2,
        Extended = Level2,
        Session = Level2,
        SessionStatus = Level2,
        BasicExApps = Level3,
        ApplicationLevelStatus = Level3,
        PROCESS = Level3,
        Min = Level3
    }
}
