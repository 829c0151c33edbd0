/*
 * Holds one named customization variable. Its value is either plain text or, when given as a
 * SecureString, the helper's hashed password. Type records which kind it is, and the public Value
 * shows the stored text only when Type is 0.
 */
using RASSerializeLib;
using System;
using System.Security;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    public class CustomizationVariable : RASBaseGenericObj
    {
        public string Name { get; internal set; }
        /// <summary>
        /// For any other Type, Value returns null, while m_Value still holds the text that
        /// Serialize writes.
        /// </summary>
        public string Value => Type == 0 ? m_Value : null;
        internal string m_Value { get; set; }
        public VariableType Type { get; internal set; }

        internal void UpdateValue(string value, SecureString secureValue, IRemoteSettings remoteSettings)
        {
            // With both inputs null, the variable keeps its current value and Type.
            if (value == null && secureValue == null)
                return;

            // A plain value takes precedence: if both are given, secureValue is ignored.
            if (value != null)
            {
                m_Value = value;
                Type = VariableType.Regular;
            }
            else if (secureValue != null)
            {
                // Only the helper's result for RASObject.Provider is stored; no field keeps the
                // SecureString.
                m_Value = new RASAdminEngine.Core.Process.CommonProcessHelper(remoteSettings).GetHashedPassword(secureValue, RASObject.Provider);
                Type = VariableType.Secure;
            }
        }

        public CustomizationVariable() { }
        public CustomizationVariable(string variable) : this() { Name = variable; }

        internal override string GetObjectTableDesc() => NoTableDesc();

        internal override void Serialize(bool bLoad, ref XmlNode parent)
        {
            Name = RASSerialize.Property(Name, bLoad, ref parent, "Variable");
            m_Value = RASSerialize.Property(m_Value, bLoad, ref parent, "Value");
            // Type is stored under the element name Secure.
            Type = RASSerialize.Property(Type, bLoad, ref parent, "Secure");
        }
    }
}
