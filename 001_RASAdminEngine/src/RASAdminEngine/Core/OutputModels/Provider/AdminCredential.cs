/*
 * Holds one credential entry (enabled flag, priority, username, password) and maps each field to
 * an XML element of the same name, except Username, which is stored as "user".
 */
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class AdminCredential : RASBaseGenericObj
    {
        [FormatTableView(0, 8)]
        public bool Enabled { get; internal set; }
        public uint Priority { get; internal set; }
        [FormatTableView(1, 18)]
        public string Username { get; internal set; }

        /// <summary>
        /// Password has no public getter, yet Serialize reads and writes it like the other fields.
        /// </summary>
        internal string Password { get; set; }

        internal override string GetObjectTableDesc() => NoTableDesc();

        internal override void Serialize(bool bLoad, ref XmlNode parent)
        {
            Enabled = RASSerialize.Property(Enabled, bLoad, ref parent, "Enabled");
            Priority = RASSerialize.Property(Priority, bLoad, ref parent, "Priority");
            Username = RASSerialize.Property(Username, bLoad, ref parent, "user");
            Password = RASSerialize.Property(Password, bLoad, ref parent, "Password");
        }
    }
}
