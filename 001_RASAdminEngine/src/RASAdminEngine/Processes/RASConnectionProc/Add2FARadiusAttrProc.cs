/*
 * Adds a RADIUS attribute to the RADIUS settings held inside a site's second level authentication
 * settings. BaseRadiusAttrProcModel holds the attribute fields and builds a RadiusAttrInfo from
 * them. Add2FARadiusAttrProcModel parses and normalises Value in Validate, and in UpdateObject
 * appends the built attribute unless an equal one is already listed. BaseRadiusAttrProc resolves
 * the site, fetches the TwoFactorAuthSetting, passes its RadiusSettings to the model and saves the
 * whole setting. If either step throws, it unlocks the setting and wraps the error.
 */
using System;
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class BaseRadiusAttrProcModel : BaseInputModel<RadiusSettings>
    {
        /// <summary>
        /// Zero is the default and means no site was given; BeginProcess replaces it with the
        /// current site.
        /// </summary>
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        [Parameter(Mandatory = true, Position = 0)]
        public RadiusAttrType AttributeType { get; set; } = RadiusAttrType.String;

        [Parameter(Mandatory = true)]
        [ValidateRange(0, uint.MaxValue)]
        [ValidateNotNullOrEmpty]
        public uint VendorID { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateRange(0, uint.MaxValue)]
        [ValidateNotNullOrEmpty]
        public uint AttributeID { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string Value {get; set;}

        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string Name { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        public string Vendor { get; set; }

        /// <summary>
        /// CreateRadiusAttr fills this with a fresh RadiusAttr from the factory for the chosen
        /// AttributeType.
        /// </summary>
        internal RadiusAttr attrType;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// The base model changes nothing; derived models do the list work.
        /// </summary>
        public override bool UpdateObject(RadiusSettings model)
        {
            return true;
        }

        /// <summary>
        /// This is a hook for derived models. The base model returns Value unchanged as the hex
        /// value. If the add model's Validate has already run, that is the normalised form it
        /// stored.
        /// </summary>
        internal virtual string GetHEXValue()
        {
            return Value;
        }

        /// <summary>
        /// The ids and type are always copied. HEXValue, Name and Vendor are set only when their
        /// inputs are non-empty, so empty strings leave the RadiusAttrInfo defaults in place.
        /// </summary>
        internal RadiusAttrInfo CreateRadiusAttr()
        {
            RadiusAttrInfo attr = new RadiusAttrInfo();
            attr.AttributeID = AttributeID;
            attr.VendorID = VendorID;
            attr.AttributeType = AttributeType;
            attrType = RadiusAttrFactory.Create(attr.AttributeType);

            if (!string.IsNullOrEmpty(Value))
                attr.HEXValue = GetHEXValue();

            if (!string.IsNullOrEmpty(Name))
                attr.Name = Name;

            if (!string.IsNullOrEmpty(Vendor))
                attr.Vendor = Vendor;

            return attr;
        }

        public override bool Validate()
        {
            // This fails only when Vendor, Value and Name are all empty; any one of them being set
            // passes.
            if (string.IsNullOrEmpty(Vendor) && string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(Name))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class Add2FARadiusAttrProcModel : BaseRadiusAttrProcModel
    {
        public override bool UpdateObject(RadiusSettings model)
        {
            // A null RadiusSettings on the fetched setting is reported as not found. The process's
            // catch then wraps this error.
            if (model == null)
                throw new RASOperationException("RAS Second Level Authentication Radius settings not found", 
                    RASErrorCategory.ObjectNotFound);

            RadiusAttrInfo attr = CreateRadiusAttr();

            // The duplicate test relies on the element type's equality. A match stops the add with
            // InvalidArgument, and the list is left unchanged.
            if (model.AttributeInfoList.Contains(attr))
                throw new RASOperationException("Radius attribute could not be added. Radius attribute already exists in list.", 
                    RASErrorCategory.InvalidArgument);

            model.AttributeInfoList.Add(attr);

            return true;
        }

        public override bool Validate()
        {
            // A fresh parser for the chosen type checks Value. Any result other than OK becomes an
            // InvalidArgument error carrying the parser's description.
            RadiusAttr attr = RadiusAttrFactory.Create(AttributeType);

            RadiusAttr.ErrorType err;
            if ((err = attr.Parse(Value)) != RadiusAttr.ErrorType.OK)
                throw new RASOperationException(RadiusAttr.GetErrorDescription(err), RASErrorCategory.InvalidArgument);

            // Value is replaced by the parser's form of it before the base check runs, so later
            // steps such as GetHEXValue see the normalised value.
            Value = attr.GetValue();
            return base.Validate();
        }
    }

    public class BaseRadiusAttrProc<TInput> : BaseProcess<TInput> where TInput : BaseRadiusAttrProcModel
    {
        internal GenericProcessHelper GenericProcessHelper;
        public BaseRadiusAttrProc(Context context) : base (context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            TwoFactorAuthSetting setting =
               (TwoFactorAuthSetting)GenericProcessHelper.GetGenObjSettings(typeof(TwoFactorAuthSetting), InputModel.SiteId,
               true);
            if (setting == null)
                throw new RASOperationException("RAS Second Level Authentication settings not found",
                    RASErrorCategory.ObjectNotFound);

            try
            {
                // The model receives only the nested RadiusSettings, but the whole
                // TwoFactorAuthSetting is what gets saved.
                InputModel.UpdateObject(setting.RadiusSettings);
                GenericProcessHelper.SetGenObjSettings(setting, InputModel.SiteId);
                CurrentSession.Log("[Connection Setting] Second Level Authentication Radius settings updated.", LogLevel.Verbose);
            }
            catch (Exception e)
            {
                GenericProcessHelper.UnlockTable(setting);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            // Nothing is returned; success is only logged.
            return null;
        }
    }

    public class Add2FARadiusAttrProc : BaseRadiusAttrProc<Add2FARadiusAttrProcModel>
    {
        public Add2FARadiusAttrProc(Context context) : base(context)
        {
        }
    }
}
