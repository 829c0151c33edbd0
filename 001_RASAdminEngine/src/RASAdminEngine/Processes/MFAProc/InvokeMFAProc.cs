/*
 * Runs one of four MFA actions, chosen by the first switch found set on the input model in this
 * order: CheckConnection, ValidateADAccess, ImportVendor, Duplicate. CheckConnection passes the
 * server, port, HA, timeout, retry, encoding and attribute settings to the connection check.
 * ValidateADAccess checks a user principal against a site's AD. ImportVendor parses a vendor
 * definition file into vendors with their attributes, and Duplicate defers to the base list-object
 * process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;

namespace RASAdminEngine.Processes.MFAProc
{
    /// <summary>
    /// Representation of the process to duplicate, check connection of, validate AD access of, or import vendors for <see cref="MFA"/> objects.
    /// </summary>
    [SignalRCommand("Invoke", "MFA", typeof(InvokeMFAProc), typeof(InvokeMFAProcModel),
        APIVersion.v5)]
    public class InvokeMFAProc : InvokeListObjProc<InvokeMFAProcModel, MFA>
    {
        /// <param name="context">The <see cref="Context" /> instance of the underlying <see cref="ICommand" />.</param>
        public InvokeMFAProc(Context context) : base(context, RASObject.MFA)
        {
        }

        /// <summary>
        /// Because the four switches are tested in sequence, the first one present wins. If none is
        /// set, a RASOperationException for a bad parameter set is thrown.
        /// </summary>
        protected override object BeginProcess()
        {
            if (InputModel.CheckConnection.IsPresent)
            {
                return ListsProcessHelper.MFACheckConnection(InputModel.Server, InputModel.BackupServer,
                    InputModel.Port, Convert.ToBoolean(InputModel.HAMode), InputModel.Timeout, InputModel.Retries,
                    InputModel.PasswordEncoding, InputModel.EnforceMessageAuthenticator, InputModel.AttributeInfoList);
            }
            else if (InputModel.ValidateADAccess.IsPresent)
            {
                // A SiteId of 0 means none was given. The current session's site is written back
                // into the input model before the AD check runs.
                if (InputModel.m_SiteId == 0)
                    InputModel.m_SiteId = CurrentSession.GetCurrentSiteId();
                var Val = new List<MFAValidateADAccess>();
                Val = ListsProcessHelper.ValidateMFAADAccess(InputModel.m_SiteId, InputModel.ADCustomAttribute,
                    InputModel.UserPrincipalName);
                return Val;
            }
            else if (InputModel.ImportVendor.IsPresent)
                return ReadFile();
            else if (InputModel.Duplicate.IsPresent)
                return base.BeginProcess();
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_BAD_PARAMETER_SET_NAME);
        }

        private List<MFAVendor> ReadFile()
        {
            // Null and empty paths are rejected here, before any file access is attempted.
            if (string.IsNullOrEmpty(InputModel.VendorFile))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_EMPTY_VENDOR_FILE_SUPPLIED);
            using (var sr = new StreamReader(InputModel.VendorFile))
            {
                var AttrList = new List<MFAVendor>();
                string line;
                uint line_no = 0;
                uint vendorId = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    // line_no is the parser's section state: 0 before any section, 1 inside
                    // "[vendors]", 2 inside a bracketed section containing a digit. For example,
                    // "[9]" switches to state 2 with vendorId 9; a header with non-digit
                    // characters, such as "[v9]", makes Convert.ToInt32 throw.
                    if (line.Contains("[vendors]")) line_no = 1U;
                    else if (line.StartsWith("[") && line.EndsWith("]") &&
                             line.Any(c => char.IsDigit(c)))
                    {
                        line_no = 2U;
                        line = line.Replace("[", "").Replace("]", "");
                        vendorId = (uint) Convert.ToInt32(line);
                    }

                    if (line_no == 1U)
                    {
                        var temp = line.Split('=');
                        // In the vendors section, a key containing "id" starts a vendor, and the
                        // very next line supplies its name. For example, "id=9" followed by
                        // "name=X" adds a vendor with Id 9 and Name "X".
                        if (temp[0].Contains("id"))
                        {
                            var newList1 = new MFAVendor();
                            newList1.Id = (uint) int.Parse(temp[1]);
                            line = sr.ReadLine();
                            temp = line.Split('=');
                            newList1.Name = temp[1];
                            AttrList.Add(newList1);
                        }
                    }
                    else if (line_no == 2U)
                    {
                        var temp = line.Split('=');
                        if (temp[0].Contains("id"))
                        {
                            var newList2 = new MFAVendorAttributes();
                            newList2.Id = (uint) int.Parse(temp[1]);
                            line = sr.ReadLine();
                            temp = line.Split('=');
                            newList2.Name = temp[1];
                            line = sr.ReadLine();
                            // The line after the name is always consumed, but Type is set only if
                            // that line contains "type". Otherwise Type keeps its default.
                            if (line.Contains("type"))
                            {
                                temp = line.Split('=');
                                newList2.Type = (RadiusAttrType) (uint) int.Parse(temp[1]);
                            }

                            // Attributes attach to the vendor whose Id matches the current section
                            // number. That vendor must already be listed in an earlier [vendors]
                            // section, or the attribute is dropped.
                            var FoundObj = AttrList.Find(v => v.Id == vendorId);
                            if (FoundObj != null) FoundObj.VendorAttributes.Add(newList2);
                        }
                    }
                }

                // The vendors are returned in file order, each with the attributes gathered from
                // its numbered section.
                return AttrList;
            }
        }
    }
}
