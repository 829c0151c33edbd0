using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Gateway security mode plus two MAC lists. The lists are the public form. The ';'-joined
    /// strings are what is stored, compared and hashed.
    /// </summary>
    public class GWDefaultSecuritySettings : RASBaseGenericObj, IComparable<GWDefaultSecuritySettings>
    {
        public GWSecurityMode SecurityMode { get; internal set; }
        public List<string> MACAllowExcept { get; internal set; }
        public List<string> MACAllowOnly { get; internal set; }

        internal string MACAllowExceptLst { get; set; }
        internal string MACAllowOnlyLst { get; set; }

        public GWDefaultSecuritySettings()
        {
            MACAllowExcept = new List<string>();
            MACAllowOnly = new List<string>();
        }

        internal override UInt32 GetDBTableID()
        {
            return 3;
        }
        internal override string GetObjectTableDesc()
        {
            return "GW Security Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            SecurityMode = RASSerialize.Property(SecurityMode, bLoad, ref parentNode, "SecMode");
            // Loading reads the joined strings and splits them on ';', skipping empty pieces. A
            // trailing ';' or ";;" adds no entry. Parsed addresses are appended to the lists
            // already held.
            if (bLoad == true)
            {
                MACAllowExceptLst = RASSerialize.Property(MACAllowExceptLst, true, ref parentNode, "MACAllowExcept");
                MACAllowOnlyLst = RASSerialize.Property(MACAllowOnlyLst, true, ref parentNode, "MACAllowOnly");
                if (!String.IsNullOrEmpty(MACAllowExceptLst))
                {
                    string[] MACList = MACAllowExceptLst.Split(new char[] { ';' });
                    foreach (String MAC in MACList)
                    {
                        if (String.IsNullOrEmpty(MAC))
                            continue;

                        MACAllowExcept.Add(MAC);
                    }
                }

                if (!String.IsNullOrEmpty(MACAllowOnlyLst))
                {
                    string[] MACList = MACAllowOnlyLst.Split(new char[] { ';' });
                    foreach (String MAC in MACList)
                    {
                        if (String.IsNullOrEmpty(MAC))
                            continue;

                        MACAllowOnly.Add(MAC);
                    }
                }
            }
            else
            {
                // Saving rebuilds each string from its list. Empty entries are skipped, every
                // other entry must pass MACAddress.Validate, and each is followed by ';'. Two
                // valid entries a and b give "a;b;", and an empty list gives "". A null list
                // leaves its previous string as it was.
                if (MACAllowExcept != null)
                {
                    StringBuilder MACAllowExceptSB = new StringBuilder();
                    foreach (string thisMAC in MACAllowExcept)
                    {
                        if (String.IsNullOrEmpty(thisMAC))
                        {
                            continue;
                        }
                        // An invalid address throws before either MAC element is written, so a
                        // failed save writes no MAC data.
                        if (!MACAddress.Validate(thisMAC))
                            throw new RASOperationException ("MAC address '"+thisMAC+"' is not valid."
                                , RASErrorCategory.InvalidArgument);
                        MACAllowExceptSB.Append(thisMAC).Append(';');
                    }
                    MACAllowExceptLst = MACAllowExceptSB.ToString();
                }

                if (MACAllowOnly != null)
                {
                    StringBuilder MACAllowOnlySB = new StringBuilder();
                    foreach (string MAC in MACAllowOnly)
                    {
                        if (String.IsNullOrEmpty(MAC))
                            continue;
                        if (!MACAddress.Validate(MAC))
                            throw new RASOperationException("MAC address '" + MAC + "' is not valid."
                                , RASErrorCategory.InvalidArgument);
                        MACAllowOnlySB.Append(MAC).Append(';');
                    }
                    MACAllowOnlyLst = MACAllowOnlySB.ToString();
                }
                MACAllowExceptLst = RASSerialize.Property(MACAllowExceptLst, false, ref parentNode, "MACAllowExcept");
                MACAllowOnlyLst = RASSerialize.Property(MACAllowOnlyLst, false, ref parentNode, "MACAllowOnly");
            }
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var cmp = base.CompareToValues(other);
            if (cmp != 0)
                return cmp;

            if (!(other is GWDefaultSecuritySettings)) { return CompareTypes(other); }
            var cOther = (GWDefaultSecuritySettings)other;

            // Comparison and hashing use the joined strings, not the lists, so list edits count
            // only after a save rebuilds the strings. Null strings count as empty.
            cmp = SecurityMode.CompareTo(cOther.SecurityMode);
            if (cmp != 0)
                return cmp;
            string thisValueMAand = MACAllowExceptLst ?? string.Empty;
            string otherValueMAand = cOther.MACAllowExceptLst ?? string.Empty;
            cmp = thisValueMAand.CompareTo(otherValueMAand);
            if (cmp != 0)
                return cmp;
            string thisValueMAond = MACAllowOnlyLst ?? string.Empty;
            string otherValueMAond = cOther.MACAllowOnlyLst ?? string.Empty;
            cmp = thisValueMAond.CompareTo(otherValueMAond);
            return cmp;
        }

        /// <summary>
        /// The lists are assigned by reference, so afterwards both objects share the same list
        /// instances.
        /// </summary>
        public void CopyFrom(GWDefaultSecuritySettings other)
        {
            SecurityMode = other.SecurityMode;
            MACAllowExcept = other.MACAllowExcept;
            MACAllowOnly = other.MACAllowOnly;
            MACAllowExceptLst = other.MACAllowExceptLst;
            MACAllowOnlyLst = other.MACAllowOnlyLst;
        }

        public override int GetHashCode()
        {
            string thisValueMACAE = MACAllowExceptLst ?? string.Empty;
            string thisValueMACO = MACAllowOnlyLst ?? string.Empty;
            return SecurityMode.GetHashCode() ^
                thisValueMACAE.GetHashCode() ^
                thisValueMACO.GetHashCode();
        }

        public int CompareTo(GWDefaultSecuritySettings other)
        {
            return base.CompareTo(other);
        }

    }
}
