using System;

namespace RASAdminEngine.Core.Attributes
{
	public sealed class FormatTableViewAttribute : Attribute
	{
        public uint Position { get; internal set; }
		public uint Width { get; internal set; }

        public FormatTableViewAttribute(uint position, uint width = 0)
        {
            Position = position;
            Width = width;
        }
    }
}
