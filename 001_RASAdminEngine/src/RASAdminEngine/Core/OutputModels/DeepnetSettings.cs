using System;
using RASAdminEngine.Core.OutputModels.MFA;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Deepnet options for secondary authentication, stored as XML child values of one node and
    /// ordered field by field for sorting and comparison.
    /// </summary>
    public class DeepnetSettings : RASBaseGenericObj, IComparable<DeepnetSettings>
    {
        public bool            ActivateEmail                       { get; internal set; }
        public bool            ActivateSMS                         { get; internal set; }
        public string          App                                 { get; internal set; }
       
        public string          AppID                               { get; internal set; }
        
        public DeepnetAuthMode AuthMode                            { get; internal set; }
        public string          DeepnetAgent                        { get; internal set; }
        
        public DeepnetType     DeepnetType                         { get; internal set; }
        
        public string          DefaultDomain                       { get; internal set; }
        public bool            SSL                                 { get; internal set; }
        public string          Server                              { get; internal set; }
        public uint            Port                                { get; internal set; }
        
        public TokenType       TokenType                           { get; internal set; }

        public DeepnetSettings() { }


        /// <summary>
        /// One method handles both directions: with bLoad true each property is read from
        /// parentNode, otherwise it is written to it. The quoted strings are the stored element
        /// names, so renaming a property must leave its string unchanged; AuthMode, for example, is
        /// stored under "CTFU".
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            ActivateEmail = RASSerialize.Property(ActivateEmail, bLoad, ref parentNode, "ActEmail");
            ActivateSMS = RASSerialize.Property(ActivateSMS, bLoad, ref parentNode, "ActSMS");
            App = RASSerialize.Property(App, bLoad, ref parentNode, "App");
            AppID = RASSerialize.Property(AppID, bLoad, ref parentNode, "AppID");
            AuthMode = RASSerialize.Property(AuthMode, bLoad, ref parentNode, "CTFU");
            DeepnetAgent = RASSerialize.Property(DeepnetAgent, bLoad, ref parentNode, "DNAgent");
            DeepnetType = RASSerialize.Property(DeepnetType, bLoad, ref parentNode, "DNType");
            DefaultDomain = RASSerialize.Property(DefaultDomain, bLoad, ref parentNode, "DefDomain");
            SSL = RASSerialize.Property(SSL, bLoad, ref parentNode, "SSL");
            Server = RASSerialize.Property(Server, bLoad, ref parentNode, "Server");
            Port = RASSerialize.Property(Port, bLoad, ref parentNode, "Port");
            TokenType = RASSerialize.Property(TokenType, bLoad, ref parentNode, "TokenType");
        }

        internal override UInt32 GetDBTableID()
        {
            return 23;
        }

        internal override string GetObjectTableDesc()
        {
            return "Deepnet settings of Secondary level authentication settings.";
        }

        
        /// <summary>
        /// Null strings are set to empty before hashing, so this call changes the object, and a
        /// null value and an empty value hash alike. Each field's hash is combined onto the base
        /// hash with XOR.
        /// </summary>
        public override int GetHashCode()
        {
            App = (App ?? string.Empty);
            AppID = (AppID ?? string.Empty);
            DeepnetAgent = (DeepnetAgent ?? string.Empty);
            DefaultDomain = (DefaultDomain ?? string.Empty);
            Server = (Server ?? string.Empty);
            return base.GetHashCode() ^
                ActivateEmail.GetHashCode() ^
                ActivateSMS.GetHashCode() ^
                App.GetHashCode() ^
                AppID.GetHashCode() ^
                AuthMode.GetHashCode() ^
                DeepnetAgent.GetHashCode() ^
                DefaultDomain.GetHashCode() ^
                SSL.GetHashCode() ^
                Server.GetHashCode() ^
                Port.GetHashCode() ^
                TokenType.GetHashCode();
        }

        /// <summary>
        /// Base values decide first. After that the fields are compared in the order listed and the
        /// first difference wins. string.Compare orders null before any string, including empty,
        /// and compares by culture.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int cmp = 0;
            cmp = base.CompareToValues(other);
            if (cmp != 0)
                return cmp;

            // Another type is ordered by CompareTypes, which also keeps the cast below from
            // failing.
            if (!(other is DeepnetSettings)) { return CompareTypes(other); }
            var cOther = (DeepnetSettings)other;

            cmp = ActivateEmail.CompareTo(cOther.ActivateEmail);
            if (cmp != 0)
                return cmp;

            cmp = ActivateSMS.CompareTo(cOther.ActivateSMS);
            if (cmp != 0)
                return cmp;

            cmp = string.Compare(App, cOther.App);
            if (cmp != 0)
                return cmp;

            cmp = string.Compare(AppID, cOther.AppID);
            if (cmp != 0)
                return cmp;

            cmp = AuthMode.CompareTo(cOther.AuthMode);
            if (cmp != 0)
                return cmp;

            cmp = string.Compare(DeepnetAgent, cOther.DeepnetAgent);
            if (cmp != 0)
                return cmp;

            cmp = DeepnetType.CompareTo(cOther.DeepnetType);
            if (cmp != 0)
                return cmp;

            cmp = string.Compare(DefaultDomain, cOther.DefaultDomain);
            if (cmp != 0)
                return cmp;

            cmp = SSL.CompareTo(cOther.SSL);
            if (cmp != 0)
                return cmp;

            cmp = string.Compare(Server, cOther.Server);
            if (cmp != 0)
                return cmp;

            cmp = Port.CompareTo(cOther.Port);
            if (cmp != 0)
                return cmp;

            cmp = TokenType.CompareTo(cOther.TokenType);
            return cmp;
        }

        /// <summary>
        /// Delegates to the base comparison so the typed and untyped forms give the same order.
        /// </summary>
        public int CompareTo(DeepnetSettings other)
        {
            return base.CompareTo(other);
        }
    }
}
