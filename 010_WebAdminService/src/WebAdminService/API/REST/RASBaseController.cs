/*
 * Base class for the REST controllers. It turns a request into a call on the RAS admin engine.
 * ProcessRequest builds an engine context from the auth token and the API version supplied by the
 * injected header service. It marks the context as a web console logon and runs the given process
 * type with the input model and its bound parameters. It passes itself as the process handler. The
 * engine can then call back OnAuthenticatedCallback to record the API key, and it can ask for a
 * type augmenter or an API version. The async overloads move the synchronous call onto the thread
 * pool.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;

namespace WebAdminService.API.REST;

#region Controller

/// <summary>
/// Derived controllers inherit both attributes, so every action below them requires RASAuthorize
/// and uses the "default" cache profile.
/// </summary>
[RASAuthorize]
[ResponseCache(CacheProfileName = "default")]
public class RASBaseController : ControllerBase, IProcessHandler, ITypeAugmenterManager
{
    private IHeaderService HeaderService;
    /// <summary>
    /// Assigned only by the two-argument constructor, so it stays null in controllers built with
    /// the header service alone.
    /// </summary>
    internal readonly IFileManager FileManager;

    /// <summary>
    /// Input for ProcessRequest(Type), which reads it at call time, so it must be set before that
    /// overload runs.
    /// </summary>
    internal IInputModel CurrentModel { get; set; }
    /// <summary>
    /// Holds the engine's result only while ProcessRequest runs, because the finally block resets
    /// it to null on success and on failure.
    /// </summary>
    private object CurrentReturnModel { get; set; }

    #region Authorization

    /// <summary>
    /// Filled by OnAuthenticatedCallback with the token of the authenticated engine context.
    /// </summary>
    protected string APIKey { get; set; }

    public RASBaseController(IHeaderService headerService)
    {
        this.HeaderService = headerService;
    }

    public RASBaseController(IHeaderService headerService, IFileManager fileManager)
    {
        this.HeaderService = headerService;
        FileManager = fileManager;
    }

    #endregion
    #region Controller Implementation

    private object ProcessRequest(Type processType, IInputModel request)
    {
        try
        {
            // The second argument is passed as null. LogonType and APIVersion are set on the
            // context before ExecuteProcess so that the process sees them.
            var c = ContextManager.Context(HeaderService.GetAuthToken(), null);
            c.LogonType = LogonType.WebConsole;
            c.APIVersion = HeaderService.GetAPIVersion();
            // This controller is passed as the IProcessHandler, and a null request yields null
            // bound parameters through the ?. operator.
            CurrentReturnModel = c.ExecuteProcess(this, processType, request, request?.GetBoundParameters());
            return CurrentReturnModel;
        }
        catch (Exception)
        {
            throw;
        }
        finally
        {
            CurrentReturnModel = null;
        }
    }

    internal async Task<object> ProcessRequest(Type processType)
    {
        // Task.Run moves the blocking engine call off the request thread, and ConfigureAwait(true)
        // resumes on the captured context.
        return await Task.Run(() => ProcessRequest(processType, CurrentModel)).ConfigureAwait(true);
    }

    /// <summary>
    /// Generic form for callers that know the process at compile time. It runs with the given
    /// request instead of CurrentModel.
    /// </summary>
    internal async Task<object> ProcessRequest<TProcess>(IInputModel request) where TProcess : IProcess
    {
        return await Task.Run(() =>
        {
            return ProcessRequest(typeof(TProcess), request);
        }).ConfigureAwait(true);
    }

    #endregion
    #region Helpers

    [NonAction]
    public void OnAuthenticatedCallback(IContext peContext)
    {
        // A null context fails with InvalidContext before the token is read, so APIKey is never
        // overwritten with a missing context.
        if (peContext == null) throw new RASOperationException(ErrorCode.InvalidContext, ResourceName.InvalidContext);
        APIKey = peContext.GetAuthToken();
    }

    [NonAction]
    public bool IsLocalhostConnection()
    {
        // NonAction keeps this and the other public helpers from being exposed as HTTP endpoints.
        return IPAddress.IsLocalhostConnection(HttpContext.Connection);
    }

    [NonAction]
    public APIVersion GetApiVersion()
    {
        // Always Latest and independent of the request. ProcessRequest takes the version from the
        // header service instead, which returns the APIVersion stored in HttpContext.Items when
        // one is present.
        return APIVersion.Latest;
    }

    [NonAction]
    public ITypeAugmenter GetTypeAugmenter()
    {
        // A new EmptyTypeAugmenter is returned on every call.
        return new EmptyTypeAugmenter();
    }
    #endregion
}
#endregion
