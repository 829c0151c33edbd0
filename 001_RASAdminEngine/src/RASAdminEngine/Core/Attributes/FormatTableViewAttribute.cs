using System;

namespace RASAdminEngine.Core.Attributes
{
	/// <summary>
	/// The alias arguments are summed, not chosen between: position: 2 with columnIndex: 3 gives
	/// Position 5. Each use should pass one position name and one width name.
	/// </summary>
	public sealed class FormatTableViewAttribute : Attribute
	{
        /// <summary>
        /// Set only inside the engine, or by name through Order in an attribute argument.
        /// </summary>
        public uint Position { get; internal set; }
		public uint Width { get; set; }

        /// <summary>Column position, as some models name it.</summary>
        public uint Order { get => Position; set => Position = value; }

        /// <summary>Column width, as some models name it.</summary>
        public uint MinWidthToDisplay { get => Width; set => Width = value; }

        /// <summary>Table view format the column belongs to.</summary>
        public TableViewEnum FormatKey { get; set; }

        /// <summary>
        /// Column position and width; the models pass them under one of the names below (only one position and one width each).
        /// </summary>
        public FormatTableViewAttribute(uint position = 0, uint width = 0, uint columnNum = 0, uint columnIndex = 0, uint headerIndex = 0, uint index = 0, uint displayLenght = 0, uint headerLength = 0)
        {
            // Unset arguments default to 0, so the sum equals the one position name actually
            // passed.
            Position = position + columnNum + columnIndex + headerIndex + index;
            // Width follows the same rule: width: 20 alone gives 20, and width: 20 with
            // headerLength: 5 gives 25.
            Width = width + displayLenght + headerLength;
        }
    }

    /// <summary>Table view formats.</summary>
    public enum TableViewEnum
    {
        FormatA,
        FormatB,
        FormatC,
        FormatD
    }

    /// <summary>Column positions.</summary>
    public enum ETableViewOrder : uint
    {
        Order0,
        Order1,
        Order2,
        Order3,
        Order4,
        Order5,
        Order6,
        Order7
    }

    /// <summary>Column groups.</summary>
    public enum ETableViewGroups : uint
    {
        Generic,
        PrimaryData,
        Identity,
        Security,
        Authentication
    }

    /// <summary>Column positions of the first columns.</summary>
    public enum ColAttrOrder : uint
    {
        RwHdrOrder
    }

    /// <summary>Column positions per property.</summary>
    public enum TableViewProperties : uint
    {
        Id,
        Name,
        SiteId,
        Account,
        Sid,
        UserType,
        IPAddress,
        ClientAgentIP,
        GuestAgentName,
        HostAssignmentType,
        DatastoreType,
        DatastoreCapacity,
        RDShostsIds,
        RDShostsPoolIds,
        RDShostsPublishType,
        ThemeName,
        ThemeEnabled,
        ThemeGroupEnabled,
        ThemeDomain,
        FooterText,
        FooterURL,
        URLRedirectEnabled,
        URLRedirectAction,
        URLRedirectURL
    }
}
