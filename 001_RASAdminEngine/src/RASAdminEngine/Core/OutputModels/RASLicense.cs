/*
 * Models RAS licensing data as a chain of three types. RASLicense holds edition, user-count and
 * grace-period values, RASLicenseExt adds owner, key and support details, and RASLicensePP adds
 * usage and billing-period values. Each Serialize calls its base first, then passes every
 * property, its XML element name and bLoad to RASSerialize and keeps the returned value, so one
 * method covers both directions. Each CompareToValues also asks its base first and hands
 * mismatched types to CompareTypes. It then compares its own fields in a fixed order, with null
 * read as empty. GetHashCode XORs the base hash with the fields that type compares.
 */
using System;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Summary licensing information
    /// </summary>
    public class RASLicense: RASBaseGenericObj, IComparable<RASLicense>
    {
        #region Public Methods

        /// <summary>
        /// string representation of license type.
        /// versus enum type
        /// </summary>
        public string LicenseType { get; internal set; }

        /// <summary>
        /// Expiration Date for this license 
        /// </summary>
        public string ExpiryDate { get; internal set; }

        /// <summary>
        /// number of current installed users
        /// </summary>
        public string InstalledUsers { get; internal set; }

        /// <summary>
        /// number of users already used at this period of license
        /// </summary>
        public string UsersPeak { get; internal set; }

        /// <summary>
        /// information about number of user permitted by the license
        /// </summary>
        public string UsersLicenseInfo { get; internal set; }

        /// <summary>
        /// "State" of pay-as-you-go grace period
        /// </summary>
        public string GracePeriodState { get; internal set; }

        /// <summary>
        /// number of days left in pay-as-you-go grace period
        /// </summary>
        public string GracePeriodDaysLeft { get; internal set; }

        /// <summary>
        /// license type
        /// </summary>
        public LicenseType Type { get; internal set; }

        #endregion

        #region Private methods

        /// <summary>
        /// Values carried in the XML alongside the public strings. In this file only EvaluationInfo
        /// and ASXGExpiryDate feed a public property, through ExpiryDate on load. None of these
        /// members takes part in ordering or hashing.
        /// </summary>
        internal bool Evaluation { get; set; }
        internal uint LicensedUsersCnt { get; set; }
        internal uint DailyUsersPeakCnt { get; set; }
        internal uint CurrentPeriodPeakCnt { get; set; }
        internal uint GracePeriodDaysLeftCnt { get; set; }
        internal uint LicensedUsersUsedCnt { get; set; }
        internal string EvaluationInfo { get; set; }

        internal string FreeNpOemNfr { get; set; }
        internal string SaaSEdition { get; set; }
        internal string FreeTrialInfo { get; set; }
        internal string ASXGExpiryDate { get; set; }
        internal string ASXGProductCode { get; set; }
        internal string LicensedUsersSaaS { get; set; }

        /// <summary>
        /// Fixed table ID for this object type. RASLicenseExt and RASLicensePP override neither
        /// this nor GetObjectTableDesc, so they report the same ID and description.
        /// </summary>
        internal override uint GetDBTableID()
        {
            return 27;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Licensing Information";
        }

        /// <summary>
        /// Several element names differ from the property names. Type is stored under LicenseType
        /// and LicenseType under Edition. InstalledUsers is stored under LicensedUsers, UsersPeak
        /// under LicensedPeakUsers and UsersLicenseInfo under LicensedUsersUsed. Renaming a
        /// property needs no change here, but changing one of these strings changes which element
        /// is read or written.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, "LicenseType");
            LicenseType = RASSerialize.Property(LicenseType, bLoad, ref parentNode, "Edition");
            InstalledUsers = RASSerialize.Property(InstalledUsers, bLoad, ref parentNode, "LicensedUsers");
            UsersPeak = RASSerialize.Property(UsersPeak, bLoad, ref parentNode, "LicensedPeakUsers");
            UsersLicenseInfo = RASSerialize.Property(UsersLicenseInfo, bLoad, ref parentNode, "LicensedUsersUsed");
            GracePeriodState = RASSerialize.Property(GracePeriodState, bLoad, ref parentNode, "GracePeriodState");
            GracePeriodDaysLeft = RASSerialize.Property(GracePeriodDaysLeft, bLoad, ref parentNode, "GracePeriodDaysLeft");
            EvaluationInfo = RASSerialize.Property(EvaluationInfo, bLoad, ref parentNode, "EvaluationInfo");
            Evaluation = RASSerialize.Property(Evaluation, bLoad, ref parentNode, "Evaluation");
            FreeNpOemNfr = RASSerialize.Property(FreeNpOemNfr, bLoad, ref parentNode, "FreeNpOemNfr");
            SaaSEdition = RASSerialize.Property(SaaSEdition, bLoad, ref parentNode, "SaaSEdition");
            FreeTrialInfo = RASSerialize.Property(FreeTrialInfo, bLoad, ref parentNode, "FreeTrialInfo");
            ASXGExpiryDate = RASSerialize.Property(ASXGExpiryDate, bLoad, ref parentNode, "ASXGExpiryDate");
            ASXGProductCode = RASSerialize.Property(ASXGProductCode, bLoad, ref parentNode, "ASXGProductCode");
            LicensedUsersUsedCnt = RASSerialize.Property(LicensedUsersUsedCnt, bLoad, ref parentNode, "LicensedUsersUsedCnt");
            LicensedUsersCnt = RASSerialize.Property(LicensedUsersCnt, bLoad, ref parentNode, "LicensedUsersCnt");
            DailyUsersPeakCnt = RASSerialize.Property(DailyUsersPeakCnt, bLoad, ref parentNode, "DailyUsersPeakCnt");
            CurrentPeriodPeakCnt = RASSerialize.Property(CurrentPeriodPeakCnt, bLoad, ref parentNode, "CurrentPeriodPeakCnt");
            GracePeriodDaysLeftCnt = RASSerialize.Property(GracePeriodDaysLeftCnt, bLoad, ref parentNode, "GracePeriodDaysLeftCnt");
            LicensedUsersSaaS = RASSerialize.Property(LicensedUsersSaaS, bLoad, ref parentNode, "LicensedUsersSaaS");

            // Post-processing runs only on load. ExpiryDate has no element of its own, so it is
            // never written by this method and only gets a value here.
            if( bLoad == true)
            {
                // Prepends the fixed product name to the edition text read from Edition earlier in
                // this call.
                this.LicenseType = "Parallels Remote Application Server" + this.LicenseType;

                /// for PAYG and STD licenses expiration date is not stored in registry
                /// so we use evaluation info as alternav
                ExpiryDate = !String.IsNullOrEmpty(ASXGExpiryDate) ? ASXGExpiryDate: EvaluationInfo;
            }
        }

        /// <summary>
        /// Orders licenses by the base values first, then checks the type. After that it compares
        /// LicenseType, ExpiryDate, InstalledUsers, UsersPeak, UsersLicenseInfo, GracePeriodState
        /// and GracePeriodDaysLeft, and finally the Type enum; the first nonzero result is
        /// returned. Null strings count as empty, so a null value and an empty value tie.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iResult = base.CompareToValues(other);
            if (iResult != 0) return iResult;
            // When the other object is not a RASLicense its fields cannot be read, so CompareTypes
            // decides the order instead.
            if(!( other is RASLicense )) return CompareTypes(other);

            RASLicense rasOther = (RASLicense)other;

            var a_this = LicenseType ?? (string.Empty);
            var a_other = rasOther.LicenseType ?? (string.Empty);
            // string.CompareTo is a culture-sensitive text comparison, so the numeric-looking
            // fields below also sort as text. For example, InstalledUsers "10" sorts before "9"
            // because '1' comes before '9'.
            iResult = a_this.CompareTo(a_other);

            if (iResult != 0) return iResult;

            a_this = ExpiryDate ?? (string.Empty);
            a_other = rasOther.ExpiryDate ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = InstalledUsers ?? (string.Empty);
            a_other = rasOther.InstalledUsers ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = UsersPeak ?? (string.Empty);
            a_other = rasOther.UsersPeak ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = UsersLicenseInfo ?? (string.Empty);
            a_other = rasOther.UsersLicenseInfo ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = GracePeriodState ?? (string.Empty);
            a_other = rasOther.GracePeriodState ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = GracePeriodDaysLeft ?? (string.Empty);
            a_other = rasOther.GracePeriodDaysLeft ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            // Type is an enum, so CompareTo orders by its underlying numeric value.
            iResult = Type.CompareTo(rasOther.Type);
            return iResult;
        }

        #endregion

        #region IComparable<RASLicense> Members

        /// <summary>
        /// Combines the base hash with Type and the same seven strings that CompareToValues uses.
        /// XOR ignores order, and two equal contributions cancel. If InstalledUsers and UsersPeak
        /// both hold "5", their hashes cancel and the result matches the case where both are empty.
        /// </summary>
        public override int GetHashCode()
        {
            var a_this = LicenseType ?? (string.Empty);
            var ed = ExpiryDate ?? (string.Empty);
            var iu = InstalledUsers ?? (string.Empty);
            var up = UsersPeak ?? (string.Empty);
            var ul = UsersLicenseInfo ?? (string.Empty);
            var gps = GracePeriodState ?? (string.Empty);
            var gpd = GracePeriodDaysLeft ?? (string.Empty);

            return (base.GetHashCode() ^ Type.GetHashCode()) ^ 
                   a_this.GetHashCode() ^ ed.GetHashCode() ^ up.GetHashCode() ^ gps.GetHashCode() ^ 
                   iu.GetHashCode()^ gpd.GetHashCode() ^ ul.GetHashCode()
                   ;
        }

        /// <summary>
        /// Typed entry point that delegates to the RASBaseGenericObj comparison rather than
        /// comparing fields itself.
        /// </summary>
        public int CompareTo(RASLicense other)
        {
            return base.CompareTo(other);
        }

        #endregion
    }

    /// <summary>
    /// extended tailored for CXG bundles
    /// </summary>
    public class RASLicenseExt : RASLicense, IComparable<RASLicenseExt>
    {
        /// <summary>
        /// CXG Application Owner
        /// </summary>
        public string PAUserName { get; internal set; }

        /// <summary>
        /// CXG Application Owner Company
        /// </summary>
        public string PACompanyName { get; internal set; }

        /// <summary>
        /// CXG Application Owner Email
        /// </summary>
        public string PAUserEmail { get; internal set; }

        /// <summary>
        /// CXG Application License key
        /// </summary>
        public string LicenseKey { get; internal set; }

        /// <summary>
        /// CXG Application License support
        /// </summary>
        public string SupportExpireDate { get; internal set; }

        /// <summary>
        /// CXG Application License Insurance
        /// </summary>
        public string UpgradeInsurance { get; internal set; }

        /// <summary>
        /// CXG Application License idt license activated
        /// </summary>
        public string LicenseFirstActive { get; internal set; }

        /// <summary>
        /// CXG Application License status
        /// </summary>
        public string LicenseStatus { get; internal set; }

         #region Private methods
        /// <summary>
        /// Runs the RASLicense serialization first, so the common fields and the load-time edition
        /// prefix and ExpiryDate are handled before the owner fields. Those are then mapped to
        /// Name, CompanyName, Email, Key, ASXGSupport, ASXGInsurance, FirstActivationTime and
        /// LicenseStatus.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            PAUserName = RASSerialize.Property(PAUserName, bLoad, ref parentNode, "Name");
            PACompanyName = RASSerialize.Property(PACompanyName, bLoad, ref parentNode, "CompanyName");
            PAUserEmail = RASSerialize.Property(PAUserEmail, bLoad, ref parentNode, "Email");
            LicenseKey = RASSerialize.Property(LicenseKey, bLoad, ref parentNode, "Key");
            SupportExpireDate = RASSerialize.Property(SupportExpireDate, bLoad, ref parentNode, "ASXGSupport");
            UpgradeInsurance = RASSerialize.Property(UpgradeInsurance, bLoad, ref parentNode, "ASXGInsurance");
            LicenseFirstActive = RASSerialize.Property(LicenseFirstActive, bLoad, ref parentNode, "FirstActivationTime");
            LicenseStatus = RASSerialize.Property(LicenseStatus, bLoad, ref parentNode, "LicenseStatus");

        }

        /// <summary>
        /// Runs the full RASLicense ordering first. Only when all of it ties are the owner name,
        /// company, email, key, support, insurance, first activation and status strings compared,
        /// in that order and with null counting as empty. If the other object is a plain RASLicense
        /// and the shared values tie, CompareTypes decides.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iResult = base.CompareToValues(other);
            if (iResult != 0) return iResult;
            if (!(other is RASLicenseExt)) return CompareTypes(other);

            RASLicenseExt rasOther = (RASLicenseExt)other;

            var a_this = PAUserName ?? (string.Empty);
            var a_other = rasOther.PAUserName ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);

            if (iResult != 0) return iResult;

            a_this = PACompanyName ?? (string.Empty);
            a_other = rasOther.PACompanyName ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = PAUserEmail ?? (string.Empty);
            a_other = rasOther.PAUserEmail ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;


            a_this = LicenseKey ?? (string.Empty);
            a_other = rasOther.LicenseKey ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = SupportExpireDate ?? (string.Empty);
            a_other = rasOther.SupportExpireDate ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = UpgradeInsurance ?? (string.Empty);
            a_other = rasOther.UpgradeInsurance ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = LicenseFirstActive  ?? (string.Empty);
            a_other = rasOther.LicenseFirstActive ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            if (iResult != 0) return iResult;

            a_this = LicenseStatus ?? (string.Empty);
            a_other = rasOther.LicenseStatus ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            return iResult;
        }

        /// <summary>
        /// Builds on the RASLicense hash, which already covers the common fields, and XORs in the
        /// eight extension strings compared above.
        /// </summary>
        public override int GetHashCode()
        {
            var a_this = PAUserName ?? (string.Empty);
            var ed = PACompanyName ?? (string.Empty);
            var iu = PAUserEmail ?? (string.Empty);
            var up = LicenseKey ?? (string.Empty);
            var ul = SupportExpireDate ?? (string.Empty); 
            var gps = UpgradeInsurance ?? (string.Empty); ;
            var gpd = LicenseFirstActive ?? (string.Empty);
            var ex = LicenseStatus ?? (string.Empty);

            return (base.GetHashCode()) ^
                   a_this.GetHashCode() ^ ed.GetHashCode() ^ up.GetHashCode() ^ gps.GetHashCode() ^
                   iu.GetHashCode() ^ gpd.GetHashCode() ^ ul.GetHashCode() ^ ex.GetHashCode()
                   ;
        }

        /// <summary>
        /// Delegates to the RASBaseGenericObj comparison, like the other typed CompareTo methods.
        /// </summary>
        public int CompareTo(RASLicenseExt other)
        {
            return base.CompareTo(other);
        }

        #endregion
    }

    /// <summary>
    /// Extends RASLicenseExt with today's usage, current-period usage and billing-period bounds
    /// read from the same node.
    /// </summary>
    public class RASLicensePP : RASLicenseExt, IComparable<RASLicensePP>
    {
        public string UsageToday { get; internal set; }

        public string CurrPeriodUsage { get; internal set; }

        public string BillingPeriodStart { get; internal set; }
        public string BillingPeriodEnd { get; internal set; }

        /// <summary>
        /// Read and written with the other fields, but like BillingPeriodStart and BillingPeriodEnd
        /// it takes no part in ordering or hashing.
        /// </summary>
        internal bool GracePeriodStarted { get; set; }

        #region Private methods
        /// <summary>
        /// Serializes all inherited fields first. UsageToday is stored under DailyUsersPeak and
        /// CurrPeriodUsage under CurrentPeriodPeak. These elements are separate from
        /// DailyUsersPeakCnt and CurrentPeriodPeakCnt, which RASLicense maps to its counters.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            UsageToday = RASSerialize.Property(UsageToday, bLoad, ref parentNode, "DailyUsersPeak");
            CurrPeriodUsage = RASSerialize.Property(CurrPeriodUsage, bLoad, ref parentNode, "CurrentPeriodPeak");
            GracePeriodStarted = RASSerialize.Property(GracePeriodStarted, bLoad, ref parentNode, "GracePeriodStarted");
            BillingPeriodStart = RASSerialize.Property(BillingPeriodStart, bLoad, ref parentNode, "BillingPeriodStart");
            BillingPeriodEnd = RASSerialize.Property(BillingPeriodEnd, bLoad, ref parentNode, "BillingPeriodEnd");
        }

        /// <summary>
        /// Once the inherited ordering ties, compares UsageToday and then CurrPeriodUsage as text,
        /// so a usage of "100" sorts before "20".
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iResult = base.CompareToValues(other);
            if (iResult != 0) return iResult;
            if (!(other is RASLicensePP)) return CompareTypes(other);

            RASLicensePP rasOther = (RASLicensePP)other;
            var a_this = UsageToday ?? (string.Empty);
            var a_other = rasOther.UsageToday ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);

            if (iResult != 0) return iResult;

            a_this = CurrPeriodUsage ?? (string.Empty);
            a_other = rasOther.CurrPeriodUsage ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);
            return iResult;
        }

        /// <summary>
        /// XORs the two usage strings into the RASLicenseExt hash, matching the fields compared
        /// above.
        /// </summary>
        public override int GetHashCode()
        {
            var ud = UsageToday ?? (string.Empty);
            var cp = CurrPeriodUsage ?? (string.Empty);
                        return (base.GetHashCode()) ^
                   ud.GetHashCode() ^ cp.GetHashCode()
                   ;
        }

        /// <summary>
        /// Delegates to the RASBaseGenericObj comparison.
        /// </summary>
        public int CompareTo(RASLicensePP other)
        {
            return base.CompareTo(other);
        }

        #endregion
    }
}
