/*
 * Input models validate themselves, choose a parameter set, track their bound parameters and
 * parent process, and apply their values to an output object.
 */
using System.Collections.Generic;
using RASAdminEngine.Core.OutputModels;
namespace RASAdminEngine.Core.Interface
{
    public interface IInputModel
    {
        bool Validate();
        void SetParameterSetName(string name);
        string GetParameterSetName();
        string DefaultParameterSetName();
        bool ParameterSetRequired();
        void SetParentProcess(IProcess process);
        IProcess GetParentProcess();
        List<string> GetBoundParameters();
        void SetBoundParameters(IList<string> boundParameters);
        void AddBoundParameters(IList<string> boundParameters);

        bool UpdateObject(RASSerilazableObj model);

    }

    /// <summary>
    /// Gives a typed UpdateObject overload that takes a specific RASSerilazableObj subtype instead
    /// of the base type.
    /// </summary>
    public interface IInputModel<TReturn> : IInputModel where TReturn : RASSerilazableObj
    {
        bool UpdateObject(TReturn model);
    }
}
