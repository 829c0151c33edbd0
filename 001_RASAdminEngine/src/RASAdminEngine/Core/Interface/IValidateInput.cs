/*
 * An internal validator that checks an input model against its bound parameters.
 */
using System.Collections.Generic;

namespace RASAdminEngine.Core.Interface
{
    interface IValidateInput
    {
        void ValidateInput(IInputModel model, List<string> parameterBinding);
    }
}
