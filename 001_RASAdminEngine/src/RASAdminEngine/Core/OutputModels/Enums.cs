/*
 * Declares the uint-backed codes used by the output models, plus one string-parsing interface.
 * Most enums are plain codes with one value per state, while the ones marked Flags hold single
 * bits that callers OR together. Several enums are tied by number: the upper bits of a
 * HypervisorType give its MajorHypervisorType, and each notification event code combines a
 * ThresholdType bit with a RASNotificationType category.
 */
namespace RASAdminEngine.Core.OutputModels
{
	public enum DragAndDropModeValues : uint
	{
		Disabled = 0x00U,
		ClientToServer = 0x01U,
		ServerToClient = 0x02U,
		/// <summary>
		/// Bidirectional is 0x03, the same value as ClientToServer | ServerToClient (0x01 | 0x02).
		/// </summary>
		Bidirectional = 0x03U
	}

	public enum GWSecurityMode : uint
	{
		AllowAllExcept = 0x00U,
		AllowOnly = 0x01U
	}

	/// <summary>
	/// Each value is family &lt;&lt; 16 plus a model index, and the family is the matching
	/// MajorHypervisorType. For example, VmwareESXi4_1 is 0x0A0005, and 0x0A0005 &gt;&gt; 16 gives
	/// 0x0A, which is 10 or VMWAREESX. Each family's index 0 is its Unknown member, except HyperV,
	/// QemuKvm, Nutanix and Azure.
	/// </summary>
	public enum HypervisorType : uint
	{
		HyperVUnknown = 0x090000U,
		HyperVWin2008Std = 0x090001U,
		HyperVWin2008Ent = 0x090002U,
		HyperVWin2008Dtc = 0x090003U,
		HyperV = 0x090004U,
		HyperVWin2012Std = 0x090005U,
		HyperVWin2012Dtc = 0x090006U,
		HyperVWin2012Srv = 0x090007U,
		HyperVWin2008R2Std = 0x090008U,
		HyperVWin2008R2Ent = 0x090009U,
		HyperVWin2008R2Dtc = 0x09000AU,
		HyperVWin2012R2Std = 0x09000BU,
		HyperVWin2012R2Dtc = 0x09000CU,
		HyperVWin2012R2Srv = 0x09000DU,
		HyperVWin2016Std = 0x09000EU,
		HyperVWin2016Dtc = 0x09000FU,
		HyperVWin2016Srv = 0x090010U,
		HyperVWin2019Std = 0x090011U,
		HyperVWin2019Dtc = 0x090012U,
		HyperVWin2019Srv = 0x090013U,
		HyperVFailoverClusterUnknown = 0x100000U,
		HyperVFailoverClusterEnt = 0x100001U,
		HyperVFailoverClusterDtc = 0x100002U,
		HyperVFailoverClusterWin2012 = 0x100003U,
		HyperVFailoverClusterWin2012R2 = 0x100004U,
		HyperVFailoverClusterWin2016 = 0x100005U,
		HyperVFailoverClusterWin2019 = 0x100006U,
		VmwareESXUnknown = 0x0A0000U,
		VmwareESXi4_0 = 0x0A0003U,
		VmwareESX4_0 = 0x0A0004U,
		VmwareESXi4_1 = 0x0A0005U,
		VmwareESX4_1 = 0x0A0006U,
		VmwareESXi5_0 = 0x0A0007U,
		VmwareESXi5_1 = 0x0A0008U,
		VmwareESXi5_5 = 0x0A0009U,
		VmwareESXi6_0 = 0x0A000AU,
		VmwareESXi6_5 = 0x0A000BU,
		VmwareESXi6_7 = 0x0A000CU,
		VmwareVCenterUnknown = 0x0F0000U,
		VmwareVCenter4_0 = 0x0F0001U,
		VmwareVCenter4_1 = 0x0F0002U,
		VmwareVCenter5_0 = 0x0F0003U,
		VmwareVCenter5_1 = 0x0F0004U,
		VmwareVCenter5_5 = 0x0F0005U,
		VmwareVCenter6_0 = 0x0F0006U,
		VmwareVCenter6_5 = 0x0F0007U,
		VmwareVCenter6_7 = 0x0F0008U,
		CitrixXenUnknown = 0x0B0000U,
		CitrixXen5_0 = 0x0B0001U,
		CitrixXen5_5 = 0x0B0002U,
		CitrixXen5_6 = 0x0B0003U,
		CitrixXen5_6_1 = 0x0B0004U,
		CitrixXen6_0 = 0x0B0005U,
		CitrixXen6_1 = 0x0B0006U,
		CitrixXen6_2 = 0x0B0007U,
		CitrixXen6_5 = 0x0B0008U,
		CitrixXen7_0 = 0x0B0009U,
		CitrixXen7_1 = 0x0B000AU,
		CitrixXen7_2 = 0x0B000BU,
		QemuKvmUnknown = 0x110000U,
		QemuKvm1_2_14 = 0x110001U,
		NutanixUnknown = 0x120000U,
		Nutanix5_0 = 0x120001U,
		RemotePCUnknown = 0x130000U,
		RemotePCStatic = 0x130001U,
		RemotePCDynamic = 0x130002U,
		ScaleUnknown = 0x140000U,
		Scale7_4 = 0x140001U,
		Azure = 0x150000U
	}

	/// <summary>
	/// Implementers map one string to another through a single method.
	/// </summary>
	public interface IParseStrategy
	{
		string Parse(string value);
	}

	/// <summary>
	/// These values equal HypervisorType &gt;&gt; 16. For example, HyperVFailoverCluster codes
	/// start at 0x100000, which gives 16 or MSCLUSTER.
	/// </summary>
	internal enum MajorHypervisorType : uint
	{
		HYPERV = 9U,
		VMWAREESX = 10U,
		CITRIXXEN = 11U,
		VCENTER = 15U,
		MSCLUSTER = 16U,
		QEMU_KVM = 17U,
		NUTANIX = 18U,
		REMOTEPC = 19U,
		SCALE = 20U,
		AZURE = 21U
	}

	[System.Flags]
	internal enum NotifRecipient : uint
	{
		NotifRecipientNone = 0U,
		/// <summary>
		/// This is a single bit (bit 20), so it can be ORed with other recipient bits without
		/// overlap. NotifRecipientNone means no bits are set.
		/// </summary>
		NotifRecipientAdmin = 0x100000U
	}

	public enum PasswordEncoding : uint
	{
		PAP = 0x00U,
		CHAP = 0x01U
	}

	public enum PrinterRetentionMode : uint
	{
		Off = 0x00U,
		On = 0x01U
	}

	/// <summary>
	/// These five values equal the Agent through Authentication members of RASNotificationType.
	/// </summary>
	public enum RASNotificationEventType : uint
	{
		Agent = 0x4000U,
		VDI = 0x5000U,
		PubItem = 0x6000U,
		License = 0x7000U,
		Authentication = 0x8000U
	}

	/// <summary>
	/// These are the same seven event codes listed in RASNotificationType, with identical numbers.
	/// </summary>
	public enum RASNotificationResourceType : uint
	{
		/// <summary>
		/// Each event code is a ThresholdType bit ORed with a category. For example, CPUEvent
		/// 0x1101000 is Number (0x01000000) | 0x101000, and the 0x1000 digit matches CPU.
		/// RDSHConnectSessionEvent 0x2103003 carries Percentage (0x02000000) and the RDSH digit
		/// 0x3000.
		/// </summary>
		CPUEvent = 0x1101000U,
		MemoryEvent = 0x1102000U,
		ConnectedSessionEvent = 0x1103001U,
		DisconnectSessionEvent = 0x1103002U,
		RDSHConnectSessionEvent = 0x2103003U,
		RDSHDisconnectSessionEvent = 0x2103004U,
		TunneledSess = 0x1109001U
	}

	public enum RASNotificationType : uint
	{
		Unkown = 0x000000U,
		CPUEvent = 0x1101000U,
		MemoryEvent = 0x1102000U,
		ConnectedSessionEvent = 0x1103001U,
		DisconnectSessionEvent = 0x1103002U,
		RDSHConnectSessionEvent = 0x2103003U,
		RDSHDisconnectSessionEvent = 0x2103004U,
		TunneledSess = 0x1109001U,
		/// <summary>
		/// The category codes sit in the 0xF000 nibble, so (code &amp; 0xF000) of an event code
		/// selects one of these. For example, TunneledSess 0x1109001 gives 0x9000, which is GW.
		/// </summary>
		CPU = 0x001000U,
		Memory = 0x002000U,
		RDSH = 0x003000U,
		Agent = 0x004000U,
		VDI = 0x005000U,
		PubItem = 0x006000U,
		License = 0x007000U,
		Authentication = 0x008000U,
		GW = 0x009000U,
		Disk = 0x00A000U
	}

	public enum RadiusAttrType : uint
	{
		Number = 0x00U,
		String = 0x01U,
		IP = 0x02U,
		Time = 0x03U
	}

	/// <summary>
	/// Each weekday is one bit, so a set of days is their OR. For example, Monday | Friday is 0x22.
	/// Never (0) means no day is selected.
	/// </summary>
	[System.Flags]
	public enum RepeatSpecificDays : uint
	{
		Never = 0x00U,
		Sunday = 0x01U,
		Monday = 0x02U,
		Tuesday = 0x04U,
		Wednesday = 0x08U,
		Thursday = 0x10U,
		Friday = 0x20U,
		Saturday = 0x40U
	}

	public enum RepeatType : uint
	{
		Never = 0x00U,
		EveryDay = 0x01U,
		EveryWeek = 0x02U,
		Every2Weeks = 0x03U,
		EveryMonth = 0x04U,
		EveryYear = 0x05U,
		/// <summary>
		/// SpecificDays pairs with a RepeatSpecificDays bit mask that holds the chosen weekdays.
		/// </summary>
		SpecificDays = 0x06U
	}

	public enum SchedTargetAction : uint
	{
		DisableServer = 0x00U,
		RebootServer = 0x01U,
		DisableGroup = 0x02U,
		RebootGroup = 0x03U
	}

	public enum SchedTargetType : uint
	{
		Server = 0x00U,
		ServerGroup = 0x01U
	}

	public enum SendMsgWhen : uint
	{
		Before = 0x00U,
		After = 0x01U
	}

	[System.Flags]
	internal enum ThresholdType : uint
	{
		/// <summary>
		/// Number and Percentage occupy bits 24 and 25, above every category and subcode bit of the
		/// notification codes.
		/// </summary>
		Number = 0x01000000U,
		Percentage = 0x02000000U
	}

	public enum TokenType : uint
	{
		FlashID = 0x00U,
		MobileID = 0x01U,
		GridID = 0x02U,
		QuickID = 0x03U
	}

	public enum UserEnrollment : uint
	{
		Allow = 0x00U,
		AllowUntil = 0x01U,
		DoNotAllow = 0x02U
	}

	public enum VDICloneMethod : uint
	{
		FullClone = 0x00U,
		LinkedClone = 0x01U
	}

	public enum VDIGuestConn : uint
	{
		/// <summary>
		/// Unknown is uint.MaxValue, so it cannot collide with the small zero-based states below
		/// it.
		/// </summary>
		Unknown = 0xFFFFFFFFU,
		Disconnected = 0x00U,
		Preparing = 0x01U,
		Waiting = 0x02U,
		Connected = 0x03U,
		RASTemplate = 0x04U
	}

	public enum VDIGuestState : uint
	{
		/// <summary>
		/// As in VDIGuestConn, Unknown is uint.MaxValue, kept apart from the 0–8 states.
		/// </summary>
		Unknown = 0xFFFFFFFFU,
		On = 0x00U,
		OnAgentConnected = 0x01U,
		Off = 0x02U,
		Paused = 0x03U,
		RASTemplate = 0x04U,
		MaintenanceMode = 0x05U,
		Cloning = 0x06U,
		Personalizing = 0x07U,
		FailedToCreate = 0x08U
	}

	public enum VDIImagePrepTool : uint
	{
		RASPrep = 0x00U,
		SysPrep = 0x01U
	}

	public enum VDILicenseType : uint
	{
		KMS = 0x00U,
		MAK = 0x01U
	}

	public enum VDIPoolMemberType : uint
	{
		ALLGUESTINHOST = 0x0000U,
		GUEST = 0x0002U,
		NATIVEPOOL = 0x0003U,
		TEMPLATEGUEST = 0x0005U,
		/// <summary>
		/// Unknown is 0xffff, the 16-bit maximum, not uint.MaxValue as in the guest enums.
		/// </summary>
		UNKNOWN = 0xffffU
	}

	public enum VDIPubGuestType : uint
	{
		VDIGuest = 0x00U,
		VDITemplate = 0x01U
	}

	public enum VDITemplateType : uint
	{
		VDIDesktop = 0x00U,
		RDSH = 0x01U
	}

	public enum VMPowerActions : uint
	{
		None = 0x00U,
		Start = 0x01U,
		Stop = 0x02U,
		Reset = 0x03U,
		Suspend = 0x04U
	}
}
