/*
 * Assembly-internal check of an input model against its bound parameters, returning nothing.
 */
using RASAdminEngine.Core.Extensions;

namespace RASAdminEngine.Core.Interfaces
{
	internal interface IValidateInput
	{
		void ValidateInput(IInputModel model, BoundParams parameterBinding);
	}
}
