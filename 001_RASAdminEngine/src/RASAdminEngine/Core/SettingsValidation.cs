/*
 * Runs a self-test over the settings objects. RunTest connects through FakeConnect, which stores
 * the context and a CRemoteSettings in static fields that the tests share. It then runs the list,
 * default-list and member tests. Each test asks the session for default settings XML, reads it
 * into the matching object while RASSerialize.bDelNode is set, and uses CheckNodes to count the
 * leaf elements with attributes still left under RootXML. It writes the details to the console,
 * and a test passes only when that count is zero.
 */
using System;
using RASAdminEngine.Core.OutputModels.RASBase;
using RASAdminEngine.Core.OutputModels;
using System.Xml;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Core
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public static class SettingsValidation
    {
        /// <summary>
        /// Both fields are set by FakeConnect; the Run methods, TestCertificateObj and
        /// TestCurrentAdminPermissionsObj read them, so FakeConnect must run first.
        /// </summary>
        private static Context m_peContext;
        private static CRemoteSettings m_remSettings;

        /// <summary>
        /// dwType selects a subtype (publishing, notification, MFA or member type) and defaults to
        /// uint.MaxValue. objectMemeber switches to the member factory instead of the object
        /// factory.
        /// </summary>
        internal static bool TestObj(CRemoteSettings session, RASObject objTableID, uint dwType = uint.MaxValue, bool objectMemeber = false)
        {
            string prefix = "test";
            // rootId and doc are passed by ref to GetDefSettings, which fills doc with the default
            // XML; a false result prints the label and error text and fails the test.
            uint rootId = 1;
            uint objId = 0;
            XmlDocument doc = new XmlDocument();
            bool bLock = true;
            string reqType = GetTestObj(objTableID, dwType);

            uint objTableValue = objTableID.GetRASObjectAsUInt32();

            string exepMessage = "";
            if (!session.GetDefSettings(objTableValue, prefix, ref rootId, ref doc, dwType, ref exepMessage))
            {
                Console.Out.WriteLine(reqType + ":" + exepMessage);
                return false;
            }

            // The factory reads identifiers from the RootXML element, and CheckNodes later
            // inspects that same element after reading.
            XmlNode rootNode = doc.SelectSingleNode("RootXML");

            RASSerilazableObj obj;
            if (!objectMemeber)
            {
                obj = RASObjFactory.GetNewObject(objTableID, new XMLIdentifierExtractor(rootNode));
            }
            else
            {
                obj = RASObjFactory.GetNewObjectMemeber(objTableID, new XMLIdentifierExtractor(rootNode));
            }
            // Reads the XML into obj; the first trailing flag is true only for the PubGlobal
            // table.
            if (!obj.SerializeObject(session, true, ref doc, ref objId, ref rootId, ref bLock, ref exepMessage, null, objTableID == RASObject.PubGlobal, true))
            {
                Console.Out.WriteLine(reqType + ":" + exepMessage);
                return false;
            }

            int count = 0;
            string msg = "";

            // Example: if one leaf element Foo with an attribute remains, count becomes 1 and msg
            // becomes "\r\n\tFoo". The console shows the label, " Count:1" and that line, and the
            // test returns false.
            CheckNodes(rootNode, ref count, ref msg);
            if (count > 0)
            {
                msg = reqType + " Count:" + count.ToString() + msg + "\r\n";
                Console.Out.Write(msg);
            }

            return (count == 0);
        }
        /// <summary>
        /// Runs the same check for objects keyed by RASDefaultObject. It uses GetDefaultSettings,
        /// which only reports success or failure, and the generic object's shorter SerializeObject
        /// overload.
        /// </summary>
        internal static bool TestDefaultListObj(CRemoteSettings session, RASDefaultObject defObjID)
        {
            uint rootId = 1;
            XmlDocument doc = new XmlDocument();
            bool bLock = false;
            string exepMessage = "";

            if (!session.GetDefaultSettings((uint)defObjID, ref doc))
            {
                Console.Out.WriteLine(exepMessage);
                return false;
            }

            XmlNode rootNode = doc.SelectSingleNode("RootXML");

            RASBaseGenericObj obj = RASObjFactory.GetNewDefaultObject(defObjID);
            if (!obj.SerializeObject(session, true, ref doc, ref rootId, ref bLock, ref exepMessage))
            {
                Console.Out.WriteLine(exepMessage);
                return false;
            }

            int count = 0;
            string msg = "";

            CheckNodes(rootNode, ref count, ref msg);
            if (count > 0)
            {
                msg = defObjID.ToString() + " Count:" + count.ToString() + msg + "\r\n";
                Console.Out.Write(msg);
            }

            return (count == 0);
        }
        /// <summary>
        /// Certificate variant that uses the shared m_remSettings with subtype 0. A failed read is
        /// printed but does not stop the node check that follows.
        /// </summary>
        internal static bool TestCertificateObj()
        {
            string prefix = "test";
            uint rootId = 1;
            uint objId = 0;
            XmlDocument doc = new XmlDocument();
            bool bLock = true;
            string exepMessage = "";

            RASObject objTableID = RASObject.Certificate;

            if (!m_remSettings.GetDefSettings((uint)objTableID, prefix, ref rootId, ref doc, 0, ref exepMessage))
            {
                Console.Out.WriteLine("Certificate:" + exepMessage);
                return false;
            }

            Certificate obj = new Certificate();

            XmlNode rootNode = doc.SelectSingleNode("RootXML");

            if (!obj.SerializeObject(m_remSettings, true, ref doc, ref objId, ref rootId, ref bLock, ref exepMessage, null, false, false))
                Console.Out.WriteLine(exepMessage);
            m_remSettings.Log("Successfully retrieved Certificate with ID: " + objId.ToString(), LogLevel.Verbose);

            int count = 0;
            string msg = "";

            CheckNodes(rootNode, ref count, ref msg);
            if (count > 0)
            {
                msg = "Certificate Count:" + count.ToString() + msg + "\r\n";
                Console.Out.Write(msg);
            }

            return (count == 0);
        }
        /// <summary>
        /// Loads the current admin's settings string as XML instead of default settings; LoadXml
        /// throws an XmlException if the string is not well-formed.
        /// </summary>
        internal static bool TestCurrentAdminPermissionsObj()
        {
            string exepMessage = "";
            string currAdminSettings = "";
            uint rootId = 1;
            bool bLock = false;
            XmlDocument doc = new XmlDocument();

            CurrentAdminPermissions obj = new CurrentAdminPermissions();

            uint retVal = m_remSettings.GetCurrentAdminSettings(ref currAdminSettings);
            if (!m_remSettings.IsSuccess(retVal))
            {
                Console.Out.WriteLine("Current Admin Permissions Test:" + retVal.ToString());
                return false;
            }
            doc.LoadXml(currAdminSettings);

            XmlNode rootNode = doc.SelectSingleNode("RootXML");

            if (!obj.SerializeObject(m_remSettings, true, ref doc, ref rootId, ref bLock, ref exepMessage))
            {
                Console.Out.WriteLine("CurrentAdminPermissions :" + exepMessage);
                return false;
            }

            int count = 0;
            string msg = "";

            CheckNodes(rootNode, ref count, ref msg);
            if (count > 0)
            {
                msg = "CurrentAdminPermissions Count:" + count.ToString() + msg + "\r\n";
                Console.Out.Write(msg);
            }

            return (count == 0);
        }

        /// <summary>
        /// The three groups all run even after one fails, because results are combined with &amp;=
        /// rather than short-circuiting. Any exception marks the run as failed, and finally resets
        /// bDelNode to false either way.
        /// </summary>
        public static bool RunTest()
        {
            RASSerialize.bDelNode = true;
            bool brslt = true;
            try
            {

                FakeConnect();

                brslt &= RunListObjTest();

                brslt &= RunDefaultListObjTest();

                brslt &= RunObjMemberTest();

            }
            catch (System.Exception ex)
            {
                Console.Out.WriteLine("Exception: " + ex.Message);
                if (ex.InnerException != null)
                    Console.Out.WriteLine("Internal Exception: " + ex.InnerException.Message);
                brslt = false;
            }
            finally
            {
                RASSerialize.bDelNode = false;
            }
            return brslt;
        }
        /// <summary>
        /// Walks every RASObject value. Listed tables are skipped, and tables with subtypes are
        /// tested once per enum value. Certificate has its own test, and every other table is
        /// tested with no subtype.
        /// </summary>
        internal static bool RunListObjTest()
        {
            bool brslt = true;

            foreach (RASObject objTableID in Enum.GetValues(typeof(RASObject)))
            {
                switch (objTableID)
                {
                    case RASObject.NoTable:
                    case RASObject.Provider:
                    case RASObject.VDIHostPool:
                    case RASObject.RDSHostPool:
                    case RASObject.LoadBalancer:
                    case RASObject.Connection:
                    case RASObject.System:
                    case RASObject.VDI:
                    case RASObject.Reporting:
                    case RASObject.Admin:
                    case RASObject.PubSettings:
                    case RASObject.AVDHostPool:
                    case RASObject.AVDTemplate:
                    case RASObject.RDSTemplate:
                    case RASObject.VDITemplate:
                        break;

                    case RASObject.PubGlobal:
                        foreach (RASPubObject type in Enum.GetValues(typeof(RASPubObject)))
                        {
                            // The no-type value is skipped for publishing objects, whereas every
                            // Notification and MFA value is tested.
                            if (type != RASPubObject.RASPubObjectNoType)
                                brslt &= TestObj((CRemoteSettings)m_peContext.Session, objTableID, (uint)type);
                        }
                        break;

                    case RASObject.Notification:
                        foreach (NotificationType type in Enum.GetValues(typeof(NotificationType)))
                        {
                            brslt &= TestObj((CRemoteSettings)m_peContext.Session, objTableID, (uint)type);
                        }
                        break;

                    case RASObject.MFA:
                        foreach (MFAType mfaType in Enum.GetValues(typeof(MFAType)))
                        {
                            brslt &= TestObj((CRemoteSettings)m_peContext.Session, objTableID, (uint)mfaType);
                        }
                        break;
                    case RASObject.Certificate:
                        brslt &= TestCertificateObj();
                        break;

                    default:
                        brslt &= TestObj((CRemoteSettings)m_peContext.Session, objTableID, uint.MaxValue);
                        break;
                }

            }

            return brslt;
        }
        /// <summary>
        /// Tests every RASDefaultObject value against the shared session and combines the results.
        /// </summary>
        internal static bool RunDefaultListObjTest()
        {
            bool brslt = true;

            foreach (RASDefaultObject defObjID in Enum.GetValues(typeof(RASDefaultObject)))
            {
                brslt &= TestDefaultListObj((CRemoteSettings)m_peContext.Session, defObjID);
            }

            return brslt;
        }
        /// <summary>
        /// TESTobjTableID is fixed to VDIHostPool, so the switch always enters that case. Only the
        /// iteration where objTableID is also VDIHostPool tests anything: the removed-servers
        /// member type, through the member factory.
        /// </summary>
        internal static bool RunObjMemberTest()
        {
            bool brslt = true;

            foreach (RASObject objTableID in Enum.GetValues(typeof(RASObject)))
            {
                RASObject TESTobjTableID = RASObject.VDIHostPool; //override the loop
                switch (TESTobjTableID)
                {
                    case RASObject.VDIHostPool:
                        if (RASObject.VDIHostPool == objTableID)
                        {
                            foreach (VDIHostPoolMemberType type in Enum.GetValues(typeof(VDIHostPoolMemberType)))
                            {
                                if (type == VDIHostPoolMemberType.VDIHostPoolMemberTypeRemovedServers)
                                {
                                    brslt &= TestObj((CRemoteSettings)m_peContext.Session, objTableID, (uint)type, true);
                                }
                            }
                        }
                        break;
                }
            }

            return brslt;
        }

        /// <summary>
        /// Builds the console label from the table name plus the subtype name in parentheses.
        /// Example: MFA with a dwType cast to MFAType value V gives "MFA (V)". For VDIHostPool the
        /// subtype is added only when dwType is not uint.MaxValue.
        /// </summary>
        internal static string GetTestObj(RASObject objTableID, uint dwType)
        {
            string reqType = objTableID.ToString();
            switch (objTableID)
            {
                case RASObject.PubGlobal:
                    RASPubObject pub = (RASPubObject)(dwType);
                    reqType += " (" + pub.ToString() + ")";
                    break;
                case RASObject.Notification:
                    NotificationType ntftype = (NotificationType)(dwType);
                    reqType += " (" + ntftype.ToString() + ")";
                    break;
                case RASObject.Provider:
                    Provider.ProviderMajorType prtype = (Provider.ProviderMajorType)(dwType);
                    reqType += " (" + prtype.ToString() + ")";
                    break;
                case RASObject.MFA:
                    MFAType mfatype = (MFAType)(dwType);
                    reqType += " (" + mfatype.ToString() + ")";
                    break;
                case RASObject.VDIHostPool:
                    if (uint.MaxValue != dwType)
                    {
                        VDIHostPoolMemberType membType = (VDIHostPoolMemberType)(dwType);
                        reqType += " (" + membType.ToString() + ")";
                    }
                    break;
                default:
                    break;
            }
            return reqType;
        }

        /// <summary>
        /// Opens a native settings connection using the context's auth token and empty strings for
        /// the other text arguments. It stores the handle and licensing site ID in a new
        /// CRemoteSettings, frees the three buffers the connect call returned, and makes that
        /// object the context's session.
        /// </summary>
        internal static void FakeConnect()
        {
            m_peContext = (Context)ContextManager.Context("", null);
            UInt32 SiteIdForLicensing = UInt32.MaxValue;
            IntPtr ppTenantSettings = IntPtr.Zero;
            IntPtr pppszTenantNames = IntPtr.Zero;
            IntPtr ppQuotas = IntPtr.Zero;
            UInt32 pcNumberOfTenants = 0;
            UInt64 hAPIHandle = NativeMethods.Sett_Connect(LogonType.PowerShell, "", "", "", m_peContext.authToken, 1, ref SiteIdForLicensing, ref ppTenantSettings, ref pppszTenantNames, ref ppQuotas, ref pcNumberOfTenants, 0, false);

            m_remSettings = new CRemoteSettings();
            m_remSettings.SetHandle(hAPIHandle);
            m_remSettings.SetSiteId(SiteIdForLicensing);

            NativeMethods.Sett_FreeMem(ppTenantSettings);

            NativeMethods.Sett_FreeMem(pppszTenantNames);

            NativeMethods.Sett_FreeMem(ppQuotas);

            m_peContext.Session = m_remSettings;
        }
        /// <summary>
        /// Recursively visits the children of rootNode. Nodes with null attributes, and nodes with
        /// neither attributes nor element descendants, are ignored. Nodes with element descendants
        /// are named with "(parentNode)" and descended into without being counted. Only leaf
        /// elements that have attributes are counted. count and msg accumulate across the
        /// recursion, so parent names can appear in msg even when nothing below them is counted.
        /// </summary>
        internal static void CheckNodes(XmlNode rootNode, ref int count, ref string msg)
        {
            foreach (XmlNode node1 in rootNode.ChildNodes)
            {
                if (node1.Attributes == null || (node1.Attributes.Count == 0 && node1.SelectNodes("descendant::*").Count == 0))
                {
                }
                else if (node1.SelectNodes("descendant::*").Count != 0)
                {
                    msg += "\r\n\t" + node1.Name + " (parentNode)";
                    CheckNodes(node1, ref count, ref msg);
                }
                else
                {
                    msg += "\r\n\t" + node1.Name;
                    count++;
                }
            }
        }
    }
}
