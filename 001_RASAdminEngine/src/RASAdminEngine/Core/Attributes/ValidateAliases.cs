// The engine's own validation attributes: [ValidateRange], [ValidateLength], [ValidateNotNull], [ValidateNotNullOrEmpty]
// and [ValidateCount] in every engine file mean these (BaseProcess runs their Validate()), not System.Management.Automation's.
global using ValidateRangeAttribute = RASAdminEngine.Core.Attributes.ValidateRangeAttribute;
global using ValidateLengthAttribute = RASAdminEngine.Core.Attributes.ValidateLengthAttribute;
global using ValidateNotNullAttribute = RASAdminEngine.Core.Attributes.ValidateNotNullAttribute;
global using ValidateNotNullOrEmptyAttribute = RASAdminEngine.Core.Attributes.ValidateNotNullOrEmptyAttribute;
global using ValidateCountAttribute = RASAdminEngine.Core.Attributes.ValidateCountAttribute;
