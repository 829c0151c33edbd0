/*
 * Holds the details of one remote desktop session: who it belongs to, its state, logon timings,
 * network figures, display and client details. Two parallel Serialize overloads fill it, one over
 * an XmlNode and one over a JSON JToken. Both walk the same fields in the same order and do the
 * same derivations, and only the key names differ. The raw type, state and extended-state values
 * are stored first, because later branches depend on the State property and the idle flag computed
 * from them. Along the way Unix-second stamps become DateTime values, elapsed times are measured
 * against the current clock, a display byte blob is unpacked through unmanaged memory, timing
 * parts are summed into LogonDuration, and native code is asked for a disconnect message.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.OutputModels.Core;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

// ReSharper disable once CheckNamespace
// ReSharper disable InconsistentNaming

namespace RASAdminEngine.Core.OutputModels
{
  /// <summary>
  /// Every public property has an internal setter, so values are assigned only by this assembly: by
  /// the Serialize overloads, the copy constructor and other internal code.
  /// </summary>
  public class RDPSession : RASBaseGenericObj
  {
    #region Constructors

    /// <summary>
    /// Starts with an empty RFIInfoList so the list serialization at the end of both Serialize
    /// overloads has a list to work on.
    /// </summary>
    public RDPSession()
    {
      RFIInfoList = new List<RouteFlowInfoEntry>();
    }

    /// <summary>
    /// Copies every property, including the internal raw type and state values, so that the
    /// computed Type and State on the copy match the source. When rDPSession is null nothing is
    /// assigned and every property keeps its default, including RFIInfoList.
    /// </summary>
    public RDPSession(RDPSession rDPSession)
    {
      if (rDPSession != null)
      {
        // If valid object passed copy data

        SessionID = rDPSession.SessionID;
        IP = rDPSession.IP;
        ServerID = rDPSession.ServerID;
        User = rDPSession.User;
        ThemeID = rDPSession.ThemeID;
        ConnectionMode = rDPSession.ConnectionMode;
        AuthenticationType = rDPSession.AuthenticationType;
        IdleStartTime = rDPSession.IdleStartTime;
        MFAProvider = rDPSession.MFAProvider;
        RFICount = rDPSession.RFICount;
        // Assigns the list reference, so the copy and the source share one List instance, and
        // adding to or clearing one shows in the other.
        RFIInfoList = rDPSession.RFIInfoList;
        LogonDuration = rDPSession.LogonDuration;
        ConnectionDuration = rDPSession.ConnectionDuration;
        AuthenticationDuration = rDPSession.AuthenticationDuration;
        RASPolicyLookup = rDPSession.RASPolicyLookup;
        HostPreparation = rDPSession.HostPreparation;
        GroupPolicyLoadTime = rDPSession.GroupPolicyLoadTime;
        UserProfileLoadTime = rDPSession.UserProfileLoadTime;
        DesktopLoadTime = rDPSession.DesktopLoadTime;
        LogonOthersDuration = rDPSession.LogonOthersDuration;
        UserProfileType = rDPSession.UserProfileType;
        UXEvaluator = rDPSession.UXEvaluator;
        ConnectionQuality = rDPSession.ConnectionQuality;
        Latency = rDPSession.Latency;
        Protocol = rDPSession.Protocol;
        BandwidthAvailability = rDPSession.BandwidthAvailability;
        LastReconnects = rDPSession.LastReconnects;
        Reconnects = rDPSession.Reconnects;
        DisconnectReason = rDPSession.DisconnectReason;
        LogonTime = rDPSession.LogonTime;
        SessionLength = rDPSession.SessionLength;
        IdleTime = rDPSession.IdleTime;
        IncomingData = rDPSession.IncomingData;
        OutgoingData = rDPSession.OutgoingData;
        VerticalResolution = rDPSession.VerticalResolution;
        HorizontalResolution = rDPSession.HorizontalResolution;
        ColourDepth = rDPSession.ColourDepth;
        BandwidthUsage = rDPSession.BandwidthUsage;
        DeviceName = rDPSession.DeviceName;
        ClientIPAddress = rDPSession.ClientIPAddress;
        ClientOS = rDPSession.ClientOS;
        ClientOSVersion = rDPSession.ClientOSVersion;
        ClientVersion = rDPSession.ClientVersion;
        ClientPolicyId = rDPSession.ClientPolicyId;
        ClientPolicyVersion = rDPSession.ClientPolicyVersion;
        // The three raw values are copied rather than Type and State, which have no setters and
        // are recomputed from these on each read.
        m_SessionStatesExt = rDPSession.m_SessionStatesExt;
        m_SessionState = rDPSession.m_SessionState;
        m_Type = rDPSession.m_Type;
      }
    }

    #endregion Constructors

    #region Structs

    /// <summary>
    /// Three unsigned 32-bit fields in sequential layout, matching the Windows WTS_CLIENT_DISPLAY
    /// structure. It is used only to reinterpret the session display byte blob in
    /// ByteArrayToClientDisplay.
    /// </summary>
    private struct WTS_CLIENT_DISPLAY
    {
      /// <summary>
      /// Field order fixes the byte offsets 0, 4 and 8 inside the blob, so reordering these fields
      /// would swap the decoded values.
      /// </summary>
      internal uint HorizontalResolution;
      internal uint VerticalResolution;
      internal uint ColorDepth;
    }

    #endregion Structs

    #region Properties

    //=== Identification ====================================================

    // ----- Generic ---------------------------------------------------

    public uint SessionID { get; internal set; }

    /// <summary>
    /// Filled by Serialize only when the session State is not Disconnected. Otherwise it keeps its
    /// earlier value.
    /// </summary>
    public string IP { get; internal set; }

    public uint ServerID { get; internal set; }

    /// <summary>
    /// Recomputed on every read from the raw m_Type by GetTypeFromSessionType. It has no backing
    /// store.
    /// </summary>
    public SessionPublishingType Type => GetTypeFromSessionType();

    // ----- RDP related -----------------------------------------------

    public string User { get; internal set; }

    public uint ThemeID { get; internal set; }

    /// <summary>
    /// Gets or sets the connection mode with which the client has connected to the host
    /// </summary>
    public ConnMode ConnectionMode { get; internal set; }

    /// <summary>
    /// Gets or sets the main authentication method that was used to authenticate/authorize the user to access the RDS infrastructure
    /// </summary>
    public MainAuthenticationMode AuthenticationType { get; internal set; }
    /// <summary>
    /// Nullable because it is set only when the session carries the idle flag and is not
    /// disconnected. It stays null for sessions that never took that branch.
    /// </summary>
    public DateTime? IdleStartTime { get; internal set; }

    /// <summary>
    /// Gets or sets the provider type (AccessToken/SAML/PINCode/OTP) which 
    /// has been used to authenticate the end user
    /// </summary>
    public ProviderType MFAProvider { get; internal set; }

    /// <summary>
    /// In case of MFA this contains the number of Route Flows (connectivity routes)
    /// defined for the end user
    /// </summary>
    public uint RFICount { get; internal set; }

    /// <summary>
    /// In case of MFA this contains the RouteFlowInfo entries for the end user
    /// </summary>
    public List<RouteFlowInfoEntry> RFIInfoList { get; internal set; }

    //=== Performance =======================================================

    // ----- Time ------------------------------------------------------

    /// <summary>
    /// Time it took to the user to logon
    /// </summary>
    public uint LogonDuration { get; internal set; }

    /// <summary>
    /// The connection duration time portion of the Logon Duration
    /// </summary>
    public uint ConnectionDuration { get; internal set; }

    /// <summary>
    /// The authentication duration time portion of the Logon Duration
    /// </summary>
    public uint AuthenticationDuration { get; internal set; }
    /// <summary>
    /// These load-time parts are read one by one in Serialize and then summed into LogonDuration,
    /// so a new part added here must also be added to that sum to be counted.
    /// </summary>
    public uint RASPolicyLookup { get; internal set; }
    public uint HostPreparation { get; internal set; }
    public uint GroupPolicyLoadTime { get; internal set; }
    public uint UserProfileLoadTime { get; internal set; }
    public uint DesktopLoadTime { get; internal set; }
    /// <summary>
    /// Stored as the sum of the raw LogonOthersDuration and NARdyOthersDuration values read in
    /// Serialize, not as a single raw value.
    /// </summary>
    public uint LogonOthersDuration { get; internal set; }
    public UserProfileType UserProfileType { get; internal set; }
    public uint UXEvaluator { get; internal set; }

    // ----- Networking ------------------------------------------------
    public QualityLevel ConnectionQuality { get; internal set; }
    /// <summary>
    /// Read as a raw unsigned value with no conversion applied.
    /// </summary>
    public uint Latency { get; internal set; }
    /// <summary>
    /// A plain RDP value read from the source never stays as RDP. Serialize replaces it with
    /// RDP_UDP or RDP_TCP depending on the UDP-in-use flag.
    /// </summary>
    public SessionProtocol Protocol { get; internal set; }

    /// <summary>
    /// Gets or sets the bandwidth availability of the session network connection
    /// </summary>
    public uint BandwidthAvailability { get; internal set; }

    // ----- Session RDP Stack -----------------------------------------

    public uint LastReconnects { get; internal set; }
    /// <summary>
    /// Both reconnect counters are read only for sessions that are not disconnected.
    /// </summary>
    public uint Reconnects { get; internal set; }
    /// <summary>
    /// Empty when the last disconnect code is zero or the native lookup returns no message.
    /// Otherwise it holds the text produced by GetRdpErrorMessage.
    /// </summary>
    public string DisconnectReason { get; internal set; }

    //=== State =============================================================

    // ----- Generic ---------------------------------------------------

    public SessionState State => GetSessionState(false);

    // ----- RDP Session Properties ------------------------------------

    public DateTime LogonTime { get; internal set; }
    /// <summary>
    /// Seconds from logon to the moment Serialize ran, minus the session offset. It is not updated
    /// afterwards, so it ages as the object is kept.
    /// </summary>
    public uint SessionLength { get; internal set; }
    /// <summary>
    /// Computed only for idle, non-disconnected sessions, in the same way as SessionLength but from
    /// the idle start stamp.
    /// </summary>
    public uint IdleTime { get; internal set; }
    public uint IncomingData { get; internal set; }
    public uint OutgoingData { get; internal set; }
    /// <summary>
    /// This field and the two below come from the session display blob, unpacked through
    /// WTS_CLIENT_DISPLAY.
    /// </summary>
    public uint VerticalResolution { get; internal set; }
    public uint HorizontalResolution { get; internal set; }
    public SessionColorDepth ColourDepth { get; internal set; }

    /// <summary>
    /// Gets or sets the bandwidth usage of the session network connection. This is the 
    /// outgoing portion of traffic from the host (bandwidth usage = outgoing data)
    /// </summary>
    public uint BandwidthUsage { get; internal set; }
    /// <summary>
    /// Read only while the session is not disconnected.
    /// </summary>
    public string DeviceName { get; internal set; }

    //=== Client ============================================================
    public string ClientIPAddress { get; internal set; }
    public string ClientOS { get; internal set; }
    public string ClientOSVersion { get; internal set; }
    /// <summary>
    /// Built in Serialize from three separate numbers as "major.minor (Build n)". For example 5, 2
    /// and 1234 give "5.2 (Build 1234)".
    /// </summary>
    public string ClientVersion { get; internal set; }

    public uint ClientPolicyId { get; internal set; }
    public uint ClientPolicyVersion { get; internal set; }
    #endregion Properties

    #region Private functions
    /// <summary>
    /// Reinterprets the first Marshal.SizeOf(WTS_CLIENT_DISPLAY) bytes of the blob, which is 12
    /// bytes for three uints. They are copied into freshly allocated unmanaged memory and
    /// marshalled back out as the struct. The array must hold at least that many bytes, because
    /// Marshal.Copy reads exactly iSize bytes from it. Any extra bytes are ignored.
    /// </summary>
    private WTS_CLIENT_DISPLAY ByteArrayToClientDisplay(byte[] bySessionDisplay)
    {
      // The instance is used for its size and runtime type before it is overwritten by the
      // marshalled result.
      WTS_CLIENT_DISPLAY test = new WTS_CLIENT_DISPLAY();
      // Get the size of the structure
      int iSize = Marshal.SizeOf(test);

      // Allocate a buffer (unmanaged memory) of that size.
      IntPtr retVal = Marshal.AllocHGlobal(iSize);

      // Copy the bytes from the buffer to unmanaged memory
      Marshal.Copy(bySessionDisplay, 0, retVal, iSize);

      // Map allocated memory to the structure
      test = (WTS_CLIENT_DISPLAY)Marshal.PtrToStructure(retVal, test.GetType());

      // Free the unmanaged memory
      Marshal.FreeHGlobal(retVal);

      // The unmanaged buffer has already been released. The returned struct is a managed value
      // copy.
      return test;
    }

    /// <summary>
    /// Maps the raw session type onto the publishing type. Desktop and VDI both count as Desktop,
    /// and PublishedApps and VDIApp both count as PublishedApps.
    /// </summary>
    private SessionPublishingType GetTypeFromSessionType()
    {
      switch (m_Type)
      {
        case SessionType.Desktop:
        case SessionType.VDI:
          return SessionPublishingType.Desktop;

        case SessionType.PublishedApps:
        case SessionType.VDIApp:
          return SessionPublishingType.PublishedApps;

        case SessionType.Application:
        case SessionType.Admin:
        case SessionType.RemoteApps:
        case SessionType.DirectRDP:
          // Cast by number, so this branch gives a correct result only while these four members
          // keep the same numeric values in SessionType and SessionPublishingType.
          return (SessionPublishingType)m_Type;

        // Any raw type not listed above, including values that are not defined in the enum, is
        // reported as Unknown.
        default:
          return SessionPublishingType.Unknown;
      }
    }

    /// <summary>
    /// Turns a disconnect code into text through the native settings library. The SAML flag is
    /// passed along so the native side can choose its message. A zero code skips the native call
    /// entirely and gives an empty string.
    /// </summary>
    private string GetRdpErrorMessage(long discReasonCode, bool bSAML)
    {
      var rdpErrorMessage = "";

      if (discReasonCode != 0)
      {
        IntPtr pDiscErrMsg = new IntPtr();
        // The native function hands back a pointer to a UTF-16 string that it allocated. The
        // pointer stays IntPtr.Zero when no message is produced.
        NativeMethods.Sett_GetRdpErrorMessage(discReasonCode, bSAML, ref pDiscErrMsg);
        if (pDiscErrMsg != IntPtr.Zero)
        {
          rdpErrorMessage = Marshal.PtrToStringUni(pDiscErrMsg);
          // The text is copied into a managed string before the native buffer is handed back to
          // Sett_FreeMem, so the order of these two lines must not change.
          NativeMethods.Sett_FreeMem(pDiscErrMsg);
        }
      }

      return rdpErrorMessage;
    }
    #endregion Private functions
    /// <summary>
    /// Bit flags for the session. Only the idle bit is tested in this class, through m_bIdle.
    /// </summary>
    internal SessionStatesExt m_SessionStatesExt { get; set; }

    internal SessionState m_SessionState { get; set; }
    internal SessionType m_Type { get; set; }
    /// <summary>
    /// True when the idle bit is set, whatever other bits are present. For example, flags of idle
    /// plus any other bit still give true.
    /// </summary>
    internal bool m_bIdle => ((m_SessionStatesExt & SessionStatesExt.SessionStateIdle) == SessionStatesExt.SessionStateIdle);
    /// <summary>
    /// Pass true to get the stored state unchanged. The State property passes false, which lets an
    /// idle session whose stored state is the zero value be reported as Idle.
    /// </summary>
    internal SessionState GetSessionState(bool bActualState)
    {
      // All three conditions are needed. A session whose stored state is anything other than zero
      // keeps that state even when the idle bit is set.
      if (m_SessionState == 0 && m_bIdle && !bActualState)
        return SessionState.Idle;
      return m_SessionState;
    }

    #region Serialization / Deserration
    /// <summary>
    /// Walks every field against the XmlNode in a fixed order, assigning each RASSerialize.Property
    /// result back to its property, and derives the computed values in between. Type, state and
    /// extended state must come before the State check below, and AuthenticationType before the
    /// disconnect message, because later steps read them.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      // ----------------------------------
      // Identification
      // 
      // Generic
      // -------
      SessionID = RASSerialize.Property<uint>(SessionID, bLoad, ref parentNode, "SessionID");
      // RDP related
      // -----------
      User = RASSerialize.Property<String>(User, bLoad, ref parentNode, "SessionUser");

      // ----------------------------------
      // State
      //
      // Generic
      // -------
      m_Type = RASSerialize.Property<SessionType>(m_Type, bLoad, ref parentNode, "SessionType");
      // State and extended state are read here so that State and m_bIdle are valid when the
      // disconnected and idle branches below run.
      m_SessionState = RASSerialize.Property<SessionState>(m_SessionState, bLoad, ref parentNode, "SessionState");
      m_SessionStatesExt = RASSerialize.Property<SessionStatesExt>(m_SessionStatesExt, bLoad, ref parentNode, "SessionStatesExt");

      // ----------------------------------
      // Times
      // -----
      ulong logonTimeUnix = 0;
      // A local is used because LogonTime is a DateTime while the stored value is whole seconds
      // since 1970.
      logonTimeUnix = RASSerialize.Property<ulong>(logonTimeUnix, bLoad, ref parentNode, "SessionLogonTime");

      // Seconds are added to midnight 1 January 1970, so a stored 86400 becomes 2 January 1970.
      // The resulting DateTime has an unspecified kind.
      LogonTime = new DateTime(1970, 1, 1).AddSeconds(logonTimeUnix);

      uint sessionOffset = 0;
      // Read into a local and used only to reduce SessionLength and IdleTime. It is not kept on
      // the object.
      sessionOffset = RASSerialize.Property<uint>(sessionOffset, bLoad, ref parentNode, "SessionOffset");

      ulong currentTimeUnix = (ulong)ProcessHelpers.LocalDateTimeToUnixTime(DateTime.Now);
      // Elapsed seconds minus the offset. For example, logon at 1,000,000, now at 1,000,600 and an
      // offset of 100 give a SessionLength of 500.
      SessionLength = (uint)(currentTimeUnix - logonTimeUnix) - sessionOffset;

      //=== Performance =================
      ConnectionQuality = RASSerialize.Property<QualityLevel>(ConnectionQuality, bLoad, ref parentNode, "QtyLvl");

      // State goes through GetSessionState(false), so a zero stored state with the idle bit set
      // counts as Idle here and enters this branch. For disconnected sessions every field inside
      // keeps its previous value.
      if (State != SessionState.Disconnected)
      {
        // The idle start stamp is read only when the idle bit is set. Otherwise IdleStartTime and
        // IdleTime are left as they were.
        if (m_bIdle)
        {
          ulong idleTimeUnix = 0;
          idleTimeUnix = RASSerialize.Property<ulong>(idleTimeUnix, bLoad, ref parentNode, "SessionIdleStart");

          // Converted from seconds since 1970 in the same way as LogonTime.
          IdleStartTime = new DateTime(1970, 1, 1).AddSeconds(idleTimeUnix);

          // Uses the same clock reading and offset as SessionLength. For example, idle start at
          // 1,000,400, now at 1,000,600 and an offset of 100 give 100.
          IdleTime = (uint)(currentTimeUnix - idleTimeUnix) - sessionOffset;
        }

        DeviceName = RASSerialize.Property<String>(DeviceName, bLoad, ref parentNode, "SessionDevice");

        //=== TCP =================
        IP = RASSerialize.Property<String>(IP, bLoad, ref parentNode, "SessionIP");

        //=== RDP =================
        //session display
        var bySessionDisplay = new byte[0];
        // Starts as an empty array. The blob that comes back is passed whole to
        // ByteArrayToClientDisplay, which needs at least 12 bytes.
        bySessionDisplay = RASSerialize.Property<Byte[]>(bySessionDisplay, bLoad, ref parentNode, "SessionDisplay");
        // Unpacks the three display values in one step, so resolution and colour depth always come
        // from the same blob.
        WTS_CLIENT_DISPLAY testStructure = ByteArrayToClientDisplay(bySessionDisplay);

        VerticalResolution = testStructure.VerticalResolution;
        HorizontalResolution = testStructure.HorizontalResolution;
        // The raw colour depth number is cast straight to SessionColorDepth, so the enum values
        // must equal the raw codes.
        ColourDepth = (SessionColorDepth)testStructure.ColorDepth;

        //---- Client ---------
        ClientIPAddress = RASSerialize.Property<String>(ClientIPAddress, bLoad, ref parentNode, "CltActualIP");
        ClientOS = RASSerialize.Property<String>(ClientOS, bLoad, ref parentNode, "CltOS");
        ClientOSVersion = RASSerialize.Property<String>(ClientOSVersion, bLoad, ref parentNode, "CltOSBuild");
        uint CltVrMaj = 0;
        uint CltVrMin = 0;
        uint CltVrBld = 0;
        CltVrMaj = RASSerialize.Property<uint>(CltVrMaj, bLoad, ref parentNode, "CltVrMaj");
        CltVrMin = RASSerialize.Property<uint>(CltVrMin, bLoad, ref parentNode, "CltVrMin");
        CltVrBld = RASSerialize.Property<uint>(CltVrBld, bLoad, ref parentNode, "CltVrBld");
        // The three parts are kept only inside this formatted string and are not stored
        // separately.
        ClientVersion = $"{CltVrMaj}.{CltVrMin} (Build {CltVrBld})";


        // TotReconn feeds Reconnects and Reconn feeds LastReconnects.
        Reconnects = RASSerialize.Property<uint>(Reconnects, bLoad, ref parentNode, "TotReconn");
        LastReconnects = RASSerialize.Property<uint>(LastReconnects, bLoad, ref parentNode, "Reconn");
      }

      //=== Performance =================
      //time
      ConnectionDuration = RASSerialize.Property<uint>(ConnectionDuration, bLoad, ref parentNode, "ConnDuration");
      uint AuthDuration = 0;
      AuthDuration = RASSerialize.Property<uint>(AuthDuration, bLoad, ref parentNode, "AuthDuration");
      uint NARdyDuration = 0;
      NARdyDuration = RASSerialize.Property<uint>(NARdyDuration, bLoad, ref parentNode, "NARdyDuration");
      // The stored authentication duration includes the NARdy part, while the separate raw values
      // remain available to the LogonDuration sum below.
      AuthenticationDuration = AuthDuration + NARdyDuration;

      uint LogonOthersDuration = 0;
      // This local has the same name as the property, so the property is reached through this. The
      // local keeps the raw value without the NARdy part.
      LogonOthersDuration = RASSerialize.Property<uint>(LogonOthersDuration, bLoad, ref parentNode, "LogonOthersDuration");
      uint NARdyOthersDuration = 0;
      NARdyOthersDuration = RASSerialize.Property<uint>(NARdyOthersDuration, bLoad, ref parentNode, "NARdyOthersDuration");
      // The property gets the combined value. The sum below uses the local on purpose, so the
      // NARdy part is not counted twice.
      this.LogonOthersDuration = LogonOthersDuration + NARdyOthersDuration;

      RASPolicyLookup = RASSerialize.Property<uint>(RASPolicyLookup, bLoad, ref parentNode, "PlcyDuration");
      HostPreparation = RASSerialize.Property<uint>(HostPreparation, bLoad, ref parentNode, "IdleSrvrDuration");
      UserProfileLoadTime = RASSerialize.Property<uint>(UserProfileLoadTime, bLoad, ref parentNode, "UserProfDuration");
      DesktopLoadTime = RASSerialize.Property<uint>(DesktopLoadTime, bLoad, ref parentNode, "SessMgmntDuration");
      GroupPolicyLoadTime = RASSerialize.Property<uint>(GroupPolicyLoadTime, bLoad, ref parentNode, "GPDuration");

      // Sums the connection-side parts, with each raw NARdy value counted once here. For example,
      // NARdy 10, connection 100, auth 50, policy 20, NARdy-others 5 and host 30 give 215.
      uint ConnSTUpTime = NARdyDuration + ConnectionDuration + AuthDuration + RASPolicyLookup + NARdyOthersDuration + HostPreparation;
      // LogonSTUpTime = Profile + Desktop + GroupPolicy + LogonOthers
      uint LogonSTUpTime = UserProfileLoadTime + DesktopLoadTime + GroupPolicyLoadTime + LogonOthersDuration;
      // Adds the logon-side parts. With profile 40, desktop 60, group policy 25 and raw
      // logon-others 15, the logon side is 140 and LogonDuration is 215 + 140 = 355.
      LogonDuration = ConnSTUpTime + LogonSTUpTime;

      var data = RASSerialize.Property<UserProfileType>(UserProfileType, bLoad, ref parentNode, "Profile");
      UserProfileType = data;

      // The client policy id and version are read for every session, disconnected or not.
      ClientPolicyId = RASSerialize.Property<uint>(ClientPolicyId, bLoad, ref parentNode, "PolicyID");
      ClientPolicyVersion = RASSerialize.Property<uint>(ClientPolicyVersion, bLoad, ref parentNode, "PolicyVer");

      //=== RDPStack related =================
      // RDP publishing related
      ThemeID = RASSerialize.Property<uint>(ThemeID, bLoad, ref parentNode, "SessionTheme");
      uint bIsUDP = 0;
      // Only a value of exactly 1 selects UDP below. Zero and every other value select TCP.
      bIsUDP = RASSerialize.Property<uint>(bIsUDP, bLoad, ref parentNode, "UDPInUse");
      Protocol = RASSerialize.Property<SessionProtocol>(Protocol, bLoad, ref parentNode, "SessionProtocol");
      // Only the plain RDP value is refined. Any other protocol value is kept exactly as read.
      if (Protocol == SessionProtocol.RDP)
        Protocol = bIsUDP == 1 ? SessionProtocol.RDP_UDP : SessionProtocol.RDP_TCP;
      ConnectionMode = RASSerialize.Property<ConnMode>(ConnectionMode, bLoad, ref parentNode, "ConnMode");

      // Any numeric value that is not declared in ConnMode is replaced by Unknown, so later checks
      // see only named modes.
      if (!Enum.IsDefined(typeof(ConnMode), ConnectionMode))
        ConnectionMode = ConnMode.Unknown;

      // Authentication details are read only when a protocol is set and the mode is not direct
      // RDP. Otherwise MFAProvider and AuthenticationType keep their earlier values.
      if (Protocol != 0 && ConnectionMode != ConnMode.DirectRDPMode)
      {
        MFAProvider = RASSerialize.Property<ProviderType>(MFAProvider, bLoad, ref parentNode, "SecLvlAuth");
        AuthenticationType = RASSerialize.Property<MainAuthenticationMode>(AuthenticationType, bLoad, ref parentNode, "MainAuth");
      }

      uint discReasonCode = 0;
      // Read into a local and passed on. Only the derived text is stored.
      discReasonCode = RASSerialize.Property<uint>(discReasonCode, bLoad, ref parentNode, "LstDscErr");

      // AuthenticationType must already be set at this point, since it decides the SAML flag
      // passed to the native lookup.
      DisconnectReason = GetRdpErrorMessage(discReasonCode, (AuthenticationType == MainAuthenticationMode.SAML));

      UXEvaluator = RASSerialize.Property<uint>(UXEvaluator, bLoad, ref parentNode, "RTT");
      Latency = RASSerialize.Property<uint>(Latency, bLoad, ref parentNode, "Ltncy");
      IncomingData = RASSerialize.Property<uint>(IncomingData, bLoad, ref parentNode, "IncBytes");
      OutgoingData = RASSerialize.Property<uint>(OutgoingData, bLoad, ref parentNode, "OutBytes");

      BandwidthUsage = RASSerialize.Property<uint>(BandwidthUsage, bLoad, ref parentNode, "BndWdthOut");
      BandwidthAvailability = RASSerialize.Property<uint>(BandwidthAvailability, bLoad, ref parentNode, "BwdthAvail");

      // RouteFlowInfo entries
      RFICount = RASSerialize.Property<uint>(RFICount, bLoad, ref parentNode, "RFICount");

      // The entries go into the existing list instance created by the constructor or shared by the
      // copy constructor. RFICount is read separately and is not derived from the list.
      RASSerialize.List(RFIInfoList, bLoad, ref parentNode, "RFIEntries/item_0");
    }

    /// <summary>
    /// Mirrors the XML overload step for step with camel-case JSON keys. The only difference is
    /// that the session offset is read as a 64-bit number. Any change to the field order or the
    /// derivations must be made in both overloads to keep them in agreement.
    /// </summary>
    internal override void Serialize(bool bLoad, ref JToken parentNode)
    {
      // ----------------------------------
      // Identification
      // 
      // Generic
      // -------
      SessionID = RASJsonSerialize.Property<uint>(SessionID, bLoad, ref parentNode, "sessionID");
      // RDP related
      // -----------
      User = RASJsonSerialize.Property<String>(User, bLoad, ref parentNode, "user");

      // ----------------------------------
      // State
      //
      // Generic
      // -------
      m_Type = RASJsonSerialize.Property<SessionType>(m_Type, bLoad, ref parentNode, "sessionType");
      m_SessionState = RASJsonSerialize.Property<SessionState>(m_SessionState, bLoad, ref parentNode, "sessionState");
      m_SessionStatesExt = RASJsonSerialize.Property<SessionStatesExt>(m_SessionStatesExt, bLoad, ref parentNode, "sessionStatesExt");

      // ----------------------------------
      // Times
      // -----
      ulong logonTimeUnix = 0;
      logonTimeUnix = RASJsonSerialize.Property<ulong>(logonTimeUnix, bLoad, ref parentNode, "sessionLogonTime");

      LogonTime = new DateTime(1970, 1, 1).AddSeconds(logonTimeUnix);

      long sessionOffset_long = 0;
      sessionOffset_long = RASJsonSerialize.Property<long>(sessionOffset_long, bLoad, ref parentNode, "sessionOffset");
      // Narrowed to uint so that the same unsigned arithmetic as the XML path applies to
      // SessionLength and IdleTime.
      uint sessionOffset = (uint)sessionOffset_long;

      ulong currentTimeUnix = (ulong)ProcessHelpers.LocalDateTimeToUnixTime(DateTime.Now);
      // Computed the same way as the XML path: elapsed seconds since logon minus the offset.
      SessionLength = (uint)(currentTimeUnix - logonTimeUnix) - sessionOffset;

      //=== Performance =================
      ConnectionQuality = RASJsonSerialize.Property<QualityLevel>(ConnectionQuality, bLoad, ref parentNode, "connectionQuality");

      // Same rule as the XML path. The idle, device, display, client and reconnect fields are read
      // only for sessions that are not disconnected.
      if (State != SessionState.Disconnected)
      {
        if (m_bIdle)
        {
          ulong idleTimeUnix = 0;
          idleTimeUnix = RASJsonSerialize.Property<ulong>(idleTimeUnix, bLoad, ref parentNode, "sessionIdleStart");

          IdleStartTime = new DateTime(1970, 1, 1).AddSeconds(idleTimeUnix);

          IdleTime = (uint)(currentTimeUnix - idleTimeUnix) - sessionOffset;
        }

        DeviceName = RASJsonSerialize.Property<String>(DeviceName, bLoad, ref parentNode, "deviceName");

        //=== TCP =================
        IP = RASJsonSerialize.Property<String>(IP, bLoad, ref parentNode, "ip");

        //=== Display =================
        //session display
        var bySessionDisplay = new byte[0];
        bySessionDisplay = RASJsonSerialize.Property<Byte[]>(bySessionDisplay, bLoad, ref parentNode, "sessionDisplay");
        // The blob goes through the same unmanaged-memory unpacking as the XML path and has the
        // same 12-byte minimum.
        WTS_CLIENT_DISPLAY testStructure = ByteArrayToClientDisplay(bySessionDisplay);

        VerticalResolution = testStructure.VerticalResolution;
        HorizontalResolution = testStructure.HorizontalResolution;
        ColourDepth = (SessionColorDepth)testStructure.ColorDepth;

        //---- Client ---------
        ClientIPAddress = RASJsonSerialize.Property<String>(ClientIPAddress, bLoad, ref parentNode, "clientIPAddress");
        ClientOS = RASJsonSerialize.Property<String>(ClientOS, bLoad, ref parentNode, "clientOS");
        ClientOSVersion = RASJsonSerialize.Property<String>(ClientOSVersion, bLoad, ref parentNode, "clientOSVersion");

        uint clientVersionMaj = 0;
        uint clientVersionMin = 0;
        uint clientVersionBld = 0;
        clientVersionMaj = RASJsonSerialize.Property<uint>(clientVersionMaj, bLoad, ref parentNode, "clientVersionMaj");
        clientVersionMin = RASJsonSerialize.Property<uint>(clientVersionMin, bLoad, ref parentNode, "clientVersionMin");
        clientVersionBld = RASJsonSerialize.Property<uint>(clientVersionBld, bLoad, ref parentNode, "clientVersionBld");
        // Same format as the XML path, for example "5.2 (Build 1234)".
        ClientVersion = $"{clientVersionMaj}.{clientVersionMin} (Build {clientVersionBld})";

        Reconnects = RASJsonSerialize.Property<uint>(Reconnects, bLoad, ref parentNode, "reconnects");
        LastReconnects = RASJsonSerialize.Property<uint>(LastReconnects, bLoad, ref parentNode, "lastReconnects");
      }

      //=== Performance =================
      //time
      ConnectionDuration = RASJsonSerialize.Property<uint>(ConnectionDuration, bLoad, ref parentNode, "connectionDuration");
      uint authDuration = 0;
      authDuration = RASJsonSerialize.Property<uint>(authDuration, bLoad, ref parentNode, "authDuration");
      uint naRdyDuration = 0;
      naRdyDuration = RASJsonSerialize.Property<uint>(naRdyDuration, bLoad, ref parentNode, "naRdyDuration");
      AuthenticationDuration = authDuration + naRdyDuration;

      uint logonOthersDuration = 0;
      logonOthersDuration = RASJsonSerialize.Property<uint>(logonOthersDuration, bLoad, ref parentNode, "logonOthersDuration");
      uint naRdyOthersDuration = 0;
      naRdyOthersDuration = RASJsonSerialize.Property<uint>(naRdyOthersDuration, bLoad, ref parentNode, "naRdyOthersDuration");
      // The property gets the combined value, while the local raw value is what enters
      // logonSTUpTime, so the NARdy-others part is counted once.
      LogonOthersDuration = logonOthersDuration + naRdyOthersDuration;

      RASPolicyLookup = RASJsonSerialize.Property<uint>(RASPolicyLookup, bLoad, ref parentNode, "rasPolicyLookup");
      HostPreparation = RASJsonSerialize.Property<uint>(HostPreparation, bLoad, ref parentNode, "hostPreparation");
      UserProfileLoadTime = RASJsonSerialize.Property<uint>(UserProfileLoadTime, bLoad, ref parentNode, "userProfileLoadTime");
      DesktopLoadTime = RASJsonSerialize.Property<uint>(DesktopLoadTime, bLoad, ref parentNode, "desktopLoadTime");
      GroupPolicyLoadTime = RASJsonSerialize.Property<uint>(GroupPolicyLoadTime, bLoad, ref parentNode, "groupPolicyLoadTime");

      // Same connection-side sum as the XML path, built from the raw auth and NARdy locals.
      uint connSTUpTime = naRdyDuration + ConnectionDuration + authDuration + RASPolicyLookup + naRdyOthersDuration + HostPreparation;

      // logonSTUpTime = Profile + Desktop + GroupPolicy + LogonOthers
      uint logonSTUpTime = UserProfileLoadTime + DesktopLoadTime + GroupPolicyLoadTime + logonOthersDuration;
      // Same total as the XML path, so both sources give one LogonDuration for equal inputs.
      LogonDuration = connSTUpTime + logonSTUpTime;

      var data = RASJsonSerialize.Property<UserProfileType>(UserProfileType, bLoad, ref parentNode, "userProfileType");
      UserProfileType = data;

      ClientPolicyId = RASJsonSerialize.Property<uint>(ClientPolicyId, bLoad, ref parentNode, "policyID");
      ClientPolicyVersion = RASJsonSerialize.Property<uint>(ClientPolicyVersion, bLoad, ref parentNode, "policyVersion");

      //=== RDPStack related =================
      // RDP publishing related
      ThemeID = RASJsonSerialize.Property<uint>(ThemeID, bLoad, ref parentNode, "themeID");
      uint isUDPUsed = 0;
      isUDPUsed = RASJsonSerialize.Property<uint>(isUDPUsed, bLoad, ref parentNode, "udpInUse");
      Protocol = RASJsonSerialize.Property<SessionProtocol>(Protocol, bLoad, ref parentNode, "protocol");

      // Only the value 1 in udpInUse gives RDP_UDP. Non-RDP protocols pass through unchanged.
      if (Protocol == SessionProtocol.RDP)
        Protocol = isUDPUsed == 1 ? SessionProtocol.RDP_UDP : SessionProtocol.RDP_TCP;
      ConnectionMode = RASJsonSerialize.Property<ConnMode>(ConnectionMode, bLoad, ref parentNode, "connectionMode");

      if (!Enum.IsDefined(typeof(ConnMode), ConnectionMode))
        ConnectionMode = ConnMode.Unknown;

      // Same gate as the XML path: authentication details are read only with a protocol set and
      // outside direct RDP mode.
      if (Protocol != 0 && ConnectionMode != ConnMode.DirectRDPMode)
      {
        MFAProvider = RASJsonSerialize.Property<ProviderType>(MFAProvider, bLoad, ref parentNode, "mfaProvider");
        AuthenticationType = RASJsonSerialize.Property<MainAuthenticationMode>(AuthenticationType, bLoad, ref parentNode, "authenticationType");
      }

      uint discReasonCode = 0;
      discReasonCode = RASJsonSerialize.Property<uint>(discReasonCode, bLoad, ref parentNode, "lastDiscError");

      // Comes after AuthenticationType is settled, for the same reason as the XML path.
      DisconnectReason = GetRdpErrorMessage(discReasonCode, (AuthenticationType == MainAuthenticationMode.SAML));

      UXEvaluator = RASJsonSerialize.Property<uint>(UXEvaluator, bLoad, ref parentNode, "uxEvaluator");
      Latency = RASJsonSerialize.Property<uint>(Latency, bLoad, ref parentNode, "latency");
      IncomingData = RASJsonSerialize.Property<uint>(IncomingData, bLoad, ref parentNode, "incomingData");
      OutgoingData = RASJsonSerialize.Property<uint>(OutgoingData, bLoad, ref parentNode, "outgoingData");

      BandwidthUsage = RASJsonSerialize.Property<uint>(BandwidthUsage, bLoad, ref parentNode, "bandwidthUsage");
      BandwidthAvailability = RASJsonSerialize.Property<uint>(BandwidthAvailability, bLoad, ref parentNode, "bandwidthAvailability");

      // RouteFlowInfo entries
      RFICount = RASJsonSerialize.Property<uint>(RFICount, bLoad, ref parentNode, "rfiCount");

      // Fills the existing RFIInfoList. Unlike the XML overload, the key names the array directly.
      RASJsonSerialize.List(RFIInfoList, bLoad, ref parentNode, "rfiEntries");
    }
    #endregion Serialization / Deserration

    #region Interface IRASBaseObj

    #region Interface IRASBaseObj - Object Description

    /// <summary>
    /// Delegates to the base helper NoTableDesc instead of building a description of its own.
    /// </summary>
    internal override string GetObjectTableDesc()
    {
      return NoTableDesc();
    }

    #endregion Interface IRASBaseObj - Object Description

    #endregion Interface IRASBaseObj
  }
}
