/*
 * Input model contract: validation, parameter-set naming, a link back to the parent process,
 * updating a serializable object, and tracking bound parameters.
 */
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Collections.Generic;

namespace RASAdminEngine.Core.Interfaces
{
  public interface IInputModel
  {
    bool ValidateInputModel();
    bool ValidateMissingParameters();

    void SetParameterSetName(string name);
    String GetParameterSetName();

    void SetParameterSetNameWithFilterLegacy(string name) ;
    void FilterOutLegacyFromParameterSetName() ;

    String DefaultParameterSetName();
    bool ParameterSetRequired();

    void SetParentProcess(IProcess process);
    IProcess GetParentProcess();

    /// <summary>
    /// Takes the base RASSerilazableObj; the generic IInputModel&lt;TReturn&gt; adds an overload
    /// typed to its own return type.
    /// </summary>
    bool UpdateObject(RASSerilazableObj model);

    void AddBoundParameter(string boundParameter);
    void AddBoundParameters(IList<string> boundParameters);
    void SetBoundParameters(BoundParams boundParameters);

    bool RemoveBoundParameter(string boundParameter);
    BoundParams GetBoundParameters();

    /// <summary>
    /// Deprecating this function. Usage of AP Lock will be controlled by Process.
    /// </summary>
    bool GetAPLock();
  }
}
