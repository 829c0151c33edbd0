/*
 * Holds the RADIUS settings of a multi-factor authentication provider: servers, retry and timeout
 * values, a secret, attribute lists, automation actions, automation conditions and ignored error
 * codes. Serialize lets the MFA base handle its shared fields and then works inside the "Radius"
 * child. There it handles the scalar fields, three lists and the nested AutoConditions object in
 * turn. RemoveAttrSetting deletes one entry from the attribute list.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASSerializeLib.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFARadius : MFA
    {
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 5, 18)]
        public string Server { get; internal set; }
        public uint Port { get; internal set; }
        public PasswordEncoding PasswordEncoding { get; internal set; }
        public uint Retries { get; internal set; }
        internal string SecretKey { get; set; }
        public uint Timeout { get; internal set; }
        public string DisplayName { get; internal set; }
        public bool UsernameOnly { get; internal set; }
        public bool ForwardFirstPwdToAD { get; internal set; }
        public string BackupServer { get; internal set; }
        public HAMode HAMode { get; internal set; }
        public List<MFARadiusAttr> AttributeInfoList { get; internal set; }
        public List<MFARadiusAutoInfo> AutomationInfoList { get; internal set; }
        public MFARadiusAutoConditions AutoConditions { get; internal set; }
        public List<string> IgnoreErrors { get; internal set; }
        public string UserMessagePrompt { get; internal set; }
        public bool EnforceMessageAuthenticator { get; internal set; }

        /// <summary>
        /// All collections start non-null so that Serialize and RemoveAttrSetting can use them
        /// directly.
        /// </summary>
        public MFARadius() { AttributeInfoList = new List<MFARadiusAttr>(); AutomationInfoList = new List<MFARadiusAutoInfo>(); AutoConditions = new MFARadiusAutoConditions(); IgnoreErrors = new List<string>(); }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            XmlNode groupNode = parentNode.SelectSingleNode("Radius");
            // A missing Radius element leaves every RADIUS field as it was, but the base fields
            // have already been processed.
            if (groupNode == null)
                return;

            Server = RASSerialize.Property(Server, bLoad, ref groupNode, "Server");
            Port = RASSerialize.Property(Port, bLoad, ref groupNode, "Port");
            PasswordEncoding = RASSerialize.Property<PasswordEncoding>(PasswordEncoding, bLoad, ref groupNode, "PwdEnc");
            Retries = RASSerialize.Property(Retries, bLoad, ref groupNode, "Retries");
            // This is the only call here with an extra false argument. SecretKey is internal, so
            // no public getter exposes the secret.
            SecretKey = RASSerialize.Property(SecretKey, bLoad, ref groupNode, "Secret", false);
            Timeout = RASSerialize.Property(Timeout, bLoad, ref groupNode, "Timeout");
            // Element names differ from property names: DisplayName is "TypeName", HAMode is
            // "Serial" and ForwardFirstPwdToAD is "Fwd1stPwd2Ad".
            DisplayName = RASSerialize.Property(DisplayName, bLoad, ref groupNode, "TypeName");
            UsernameOnly = RASSerialize.Property(UsernameOnly, bLoad, ref groupNode, "UsernameOnly");
            ForwardFirstPwdToAD = RASSerialize.Property(ForwardFirstPwdToAD, bLoad, ref groupNode, "Fwd1stPwd2Ad");
            BackupServer = RASSerialize.Property(BackupServer, bLoad, ref groupNode, "BackupServer");
            HAMode = RASSerialize.Property<HAMode>(HAMode, bLoad, ref groupNode, "Serial");
            UserMessagePrompt = RASSerialize.Property(UserMessagePrompt, bLoad, ref groupNode, "UserMessagePrompt");
            EnforceMessageAuthenticator = RASSerialize.Property(EnforceMessageAuthenticator, bLoad, ref groupNode, "EnforceMsgAuthFromServer");

            // The list paths and their trailing numbers differ ("Attr/attr0000" with 1, against
            // "Auto/Action_0" and "IgnoreErrors/item_0" with 0), and they must match the stored
            // layout.
            RASSerialize.List(AttributeInfoList, bLoad, ref groupNode, "Attr/attr0000", 1);
            RASSerialize.List(AutomationInfoList, bLoad, ref groupNode, "Auto/Action_0", 0);
            AutoConditions.Serialize(bLoad, ref groupNode);
            RASSerialize.List(IgnoreErrors, bLoad, ref groupNode, "IgnoreErrors/item_0", 0);

            // Runs after every field and list of the Radius node has been handled.
            RASSerialize.DeleteChildNodeWhenTesting(bLoad, ref groupNode, ref parentNode);
        }

        internal override string GetObjectTableDesc()
        {
            return "Radius settings of Secondary level authentication settings.";
        }

        /// <summary>
        /// Null returns false. An entry not found by the list's equality check throws
        /// RASOperationException. Otherwise List.Remove drops the first equal entry and returns
        /// true.
        /// </summary>
        internal bool RemoveAttrSetting(MFARadiusAttr attrInfo)
        {
            if (attrInfo == null)
                return false;

            if (false == AttributeInfoList.Contains(attrInfo))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_RADIUS_DOES_NOT_EXIST);
            }

            return AttributeInfoList.Remove(attrInfo);
        }
    }
}
