/*
 * Holds a template's machine-preparation settings, read from and written to the SysPrep child of
 * an XML node, with the admin and domain passwords kept as internal byte arrays. SerializePassword
 * skips an empty password on save and turns an unreadable one into an empty array on load.
 * SetDomainOU checks that the OU named in a comma-separated string exists among the organizational
 * units a remote session returns. GetEncPassword turns a SecureString into the encrypted bytes
 * that the session produces.
 */
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Principal;
using System.Xml;
using System.Linq;

namespace RASAdminEngine.Core.OutputModels.Template
{
    public class TemplatePreparation : RASBaseGenericObj
    {
        public ImagePrepTool ImagePrepTool { get; internal set; }

        public string ComputerName { get; internal set; }

        public string OwnerName { get; internal set; }

        public string Organization { get; internal set; }

        public string Administrator { get; internal set; }

        internal byte[] AdminPassword { get; set; }

        public string Domain { get; internal set; }

        internal byte[] DomainPassword { get; set; }

        public string DomainOrgUnit { get; internal set; }

        internal bool PassUnicode { get; set; }

        internal override string GetObjectTableDesc() => "RAS Template - Preparation";

        /// <summary>
        /// On save, an empty array leaves the element unwritten. On load, a SerializationException
        /// yields an empty array instead of failing the whole template.
        /// </summary>
        private byte[] SerializePassword(byte[] passwordValue, bool bLoad, ref XmlNode node, string XMLName)
        {
            if (!bLoad)
            {
                if (passwordValue.Length != 0)
                    passwordValue = RASSerialize.Property(passwordValue, bLoad, ref node, XMLName);
            }
            else
            {
                try
                {
                    passwordValue = RASSerialize.Property(passwordValue, bLoad, ref node, XMLName);
                }
                catch (SerializationException)
                {
                    passwordValue = new byte[0];
                }
            }
            return passwordValue;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            XmlNode node = parentNode.SelectSingleNode("SysPrep");
            // Without a SysPrep child nothing is read or written, and every field keeps its value.
            if (node != null)
            {
                ImagePrepTool = RASSerialize.Property(ImagePrepTool, bLoad, ref node, "RASprep");
                ComputerName = RASSerialize.Property(ComputerName, bLoad, ref node, "ComputerName");
                OwnerName = RASSerialize.Property(OwnerName, bLoad, ref node, "Owner");
                Organization = RASSerialize.Property(Organization, bLoad, ref node, "Org");
                Domain = RASSerialize.Property(Domain, bLoad, ref node, "DomOrWkgrp");
                DomainPassword = SerializePassword(DomainPassword, bLoad, ref node, "Password_Dom");
                Administrator = RASSerialize.Property(Administrator, bLoad, ref node, "DomAdminUser");
                AdminPassword = SerializePassword(AdminPassword, bLoad, ref node, "Password_Admin");
                DomainOrgUnit = RASSerialize.Property(DomainOrgUnit, bLoad, ref node, "DomOU");
                PassUnicode = RASSerialize.Property(PassUnicode, bLoad, ref node, "PassUnicode");
            }
        }

        /// <summary>
        /// Example: "OU=Sales,DC=corp" splits on commas, and the first part containing OU= becomes
        /// Sales once three characters are dropped. The check passes if any returned AD object
        /// contains Sales as a value. Only that first OU part is checked, and error is set on each
        /// failure path.
        /// </summary>
        internal static bool SetDomainOU(IRemoteSettings session, string domainOrgUnit, out string error)
        {
            error = "";
            string OrganizationUnit;

            if (string.IsNullOrEmpty(domainOrgUnit))
            {
                error = "Domain OrgUnit information is missing.";
                return false;
            }

            AdminRuntimeProcessHelpers adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(session);
            ADObjectsResult updatedDomainOrgUnits = adminRuntimeProcessHelpers.GetADObjects(0u, (string)null, ADAttributeFlags.Name, ADFilterFlags.OrganizationalUnit, (string)null, (string)null, false);

            if (updatedDomainOrgUnits != null)
            {
                string[] ArrDomainOrgUnit = domainOrgUnit.Split(',');
                OrganizationUnit = ArrDomainOrgUnit.FirstOrDefault(e => e.Contains("OU="))?.Substring(3);

                if (OrganizationUnit != null && (updatedDomainOrgUnits?.ADObjects?.Any(e => e.ContainsValue(OrganizationUnit)) ?? false))
                    return true;
            }

            error = "Failed to find specified Domain OrgUnit from Active Directory.";
            return false;
        }

        /// <summary>
        /// The plain text is taken out of the SecureString here, and its length goes in as result.
        /// The session writes the encrypted text as Base64 into encPwd, which is decoded into the
        /// returned bytes.
        /// </summary>
        internal byte[] GetEncPassword(IRemoteSettings session, SecureString NewPassword)
        {
            string pwd = ProcessHelpers.SecureStringToString(NewPassword);
            string encPwd = "";
            uint result = (uint)pwd.Length;
            session.EncryptTemplatePassStr(pwd, ref encPwd, ref result);
            byte[] decryptedPassword = Convert.FromBase64String(encPwd);
            return decryptedPassword;
        }
    }
}
