/*
 * Shared input for the RADIUS attribute commands: vendor and attribute IDs, value, attribute name,
 * vendor name and attribute type. CreateRadiusAttr turns this input into an MFARadiusAttr. It
 * always copies the IDs and the type, but copies the value, attribute name and vendor only when
 * they are non-empty, leaving the object's defaults otherwise. GetHEXValue is the virtual hook
 * that supplies the stored value.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.MFA;
using System;
using System.Management.Automation;
using System.Security.Authentication;

namespace RASAdminEngine.Processes.MFAProc
{
    public class BaseMFARadiusAttrProcModel : BaseSetMFARadiusProcModel
    {
        [ValidateRange(0, 0xFFFFFFFF)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true)]
        public uint VendorID { get; set; }

        [ValidateRange(0, 0xFFFFFFFF)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true)]
        public uint AttributeID { get; set; }

        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true)]
        public string Value { get; set; }

        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true)]
        public string RadiusAttrName { get; set; }

        [ValidateLength(0, 255)]
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true)]
        public string Vendor { get; set; }

        [Parameter(Mandatory = true, Position = 0)]
        public RadiusAttrType AttributeType { get; set; } = RadiusAttrType.String;


        /// <summary>
        /// Set by each CreateRadiusAttr call to a parser for the current AttributeType, replacing
        /// any earlier one.
        /// </summary>
        internal RadiusAttr attrType;

        /// <summary>
        /// Returns Value unchanged here; a derived model can override it to convert the value
        /// before it is stored as HEXValue.
        /// </summary>
        internal virtual string GetHEXValue()
        {
            return Value;
        }

        internal MFARadiusAttr CreateRadiusAttr()
        {
            var MFARadiusAttr = new MFARadiusAttr();

            MFARadiusAttr.AttributeID = AttributeID;
            MFARadiusAttr.VendorID = VendorID;
            MFARadiusAttr.AttributeType = AttributeType;

            attrType = RadiusAttrFactory.Create(MFARadiusAttr.AttributeType);

            // GetHEXValue is only called when Value is non-empty, so an override is never asked to
            // convert an empty value on this path.
            if (!string.IsNullOrEmpty(Value))
                MFARadiusAttr.HEXValue = GetHEXValue();

            if (!string.IsNullOrEmpty(RadiusAttrName))
                MFARadiusAttr.RadiusAttrName = RadiusAttrName;

            if(!string.IsNullOrEmpty(Vendor))
                MFARadiusAttr.Vendor = Vendor;

            return MFARadiusAttr;
        }


        public override bool ValidateInputModel()
        {
            // Throws only when Vendor, Value and the selector Name are all empty; any one of them
            // lets the check pass on to the base validation.
            if (string.IsNullOrEmpty(Vendor) && string.IsNullOrEmpty(Value) && string.IsNullOrEmpty(Name))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_PARAMETERS);
            }

            return base.ValidateInputModel();
        }
    }
}
