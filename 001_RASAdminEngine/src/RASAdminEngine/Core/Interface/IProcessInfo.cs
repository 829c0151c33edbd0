/*
 * Describes which process and model types to use and initializes the input model.
 */
using System;
namespace RASAdminEngine.Core.Interface
{
    public interface IProcessInfo
    {
        Type GetModelType();
        bool UsesInputModel();
        Type GetProcessType();
        void InitializeModel(IInputModel context);
    }
}
