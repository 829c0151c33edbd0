/*
 * Adds the per-call flow to the base cmdlet, typed by an input model and a process. PowerShell
 * first calls GetDynamicParameters, which creates the query model and lets the type augmenter
 * adjust it for the current API version; the returned object's properties become parameters and
 * get bound. ProcessRecord then hands that same QueryModel to ProcessCmdletRecord, which builds an
 * engine context from the shared session, runs TProcess and writes the results. It turns a
 * RASException into a PowerShell error record.
 */
using System;
using System.Linq;
using System.Collections;
using System.Management.Automation;
using System.Reflection;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdmin.Attributes;

namespace RASAdmin.Helpers
{
    /// <summary>
    /// TQueryModel needs a parameterless constructor because GetDynamicParameters creates it;
    /// TProcess is only passed to the engine as a Type.
    /// </summary>
    public abstract class RASCmdlet<TQueryModel, TProcess> : RASCmdlet, IDynamicParameters
        where TQueryModel : IInputModel, new()
        where TProcess : IProcess
    {
        /// <summary>
        /// Filled by GetDynamicParameters during binding; ProcessRecord reads it afterwards with
        /// the bound values in place.
        /// </summary>
        public TQueryModel QueryModel { get; set; }

        protected override void ProcessCmdletRecord(IInputModel queryModel)
        {
            Context context = null;
            try
            {
                object res = null;
                // The context comes from the token saved by OnAuthenticatedCallback. The event bus
                // and API version it receives are the static values that all cmdlets in the
                // process share.
                context = (Context)ContextManager.Context(CurrentPSSession.AuthToken);
                context.LogonType = LogonType.CoreAdmin;
                context.EventBus = CurrentPSSession.EventBus;
                context.APIVersion = GetApiVersion();

                OnContextCreated(context);

                // Native debug logging follows whether -Debug was passed on this call, and both
                // the native and verbose loggers point at this cmdlet so their messages reach its
                // streams.
                NativeMethods.EnableDebugLogs(MyInvocation.BoundParameters.ContainsKey("Debug"));
                NativeMethods.RemoteSettDll.Logger = this;

                context.VerboseLogger = this;

                if (queryModel != null)
                {
                    // The model is told which parameter set PowerShell chose for this call.
                    queryModel.SetParameterSetNameWithFilterLegacy(ParameterSetName);
                }

                // Passes the names of the parameters actually bound on this call alongside the
                // model, so the process can tell supplied values from untouched ones.
                res = context.ExecuteProcess(this, typeof(TProcess), queryModel, new BoundParams(MyInvocation.BoundParameters.Keys.ToList()));
                ReturnObj(res);
            }
            catch (RASException e)
            {
                // Only a RASException becomes a non-terminating error whose category comes from
                // its code; any other exception propagates out of ProcessRecord.
                WriteError(new ErrorRecord(e, "", GetErrorCategory(e.ErrorCode), null));
            }
            finally
            {
                // Runs after success or failure alike, so the logger set on the context is always
                // cleared once the process returns.
                if (context != null)
                {
                    context.ClearLogger();
                }
            }
        }

        /// <summary>
        /// Maps engine error codes to PowerShell categories, mostly pairing an engine code with its
        /// PS-prefixed twin. For example, ProcessNotFound gives InvalidData, and any unlisted code
        /// falls to InvalidResult.
        /// </summary>
        private ErrorCategory GetErrorCategory(ErrorCode errorCode)
        {
            switch (errorCode)
            {
                case ErrorCode.AuthenticationFailed:
                case ErrorCode.PSAuthenticationError:
                    return ErrorCategory.AuthenticationError;
                case ErrorCode.InvalidArgument:
                case ErrorCode.PSInvalidArgument:
                    return ErrorCategory.InvalidArgument;
                case ErrorCode.InvalidParameter:
                case ErrorCode.InvalidData:
                case ErrorCode.ProcessNotFound:
                    return ErrorCategory.InvalidData;
                case ErrorCode.ListenerInvalidState:
                case ErrorCode.IllegalOperation:
                case ErrorCode.PSInvalidOperation:
                    return ErrorCategory.InvalidOperation;
                case ErrorCode.InvalidType:
                case ErrorCode.PSInvalidType:
                    return ErrorCategory.InvalidType;
                case ErrorCode.PSLimitsExceeded:
                    return ErrorCategory.LimitsExceeded;
                case ErrorCode.PSNotImplemented:
                    return ErrorCategory.NotImplemented;
                case ErrorCode.PSNotInstalled:
                    return ErrorCategory.NotInstalled;
                case ErrorCode.ListenerNotFound:
                case ErrorCode.ProcessorNotFound:
                case ErrorCode.PSObjectNotFound:
                    return ErrorCategory.ObjectNotFound;
                case ErrorCode.PSOperationTimeout:
                    return ErrorCategory.OperationTimeout;
                case ErrorCode.PSParserError:
                    return ErrorCategory.ParserError;
                case ErrorCode.ProcessExecutionDenied:
                case ErrorCode.PSPermissionDenied:
                    return ErrorCategory.PermissionDenied;
                case ErrorCode.ReadFailed:
                    return ErrorCategory.ReadError;
                case ErrorCode.ListenerAlreadyExists:
                case ErrorCode.PathAlreadyExists:
                case ErrorCode.PSResourceExists:
                    return ErrorCategory.ResourceExists;
                case ErrorCode.WriteFailed:
                case ErrorCode.PSWriteError:
                    return ErrorCategory.WriteError;
                default:
                    return ErrorCategory.InvalidResult;
            }
        }

        /// <summary>
        /// True only when the command was invoked by one of the names in its CmdletAliasAttribute;
        /// a type without the attribute gives false.
        /// </summary>
        private bool UsingAliasedCmdlet()
        {
            var type = this.GetType();
            var attrib = type.GetCustomAttribute<CmdletAliasAttribute>();
            if (attrib == null)
            {
                return false;
            }
            return attrib.FullNames.Contains(MyInvocation.InvocationName);
        }

		public override string GetResourceString(string baseName, string resourceId)
		{
			var res = base.GetResourceString(baseName, resourceId);

			return res;
		}

		protected override void ProcessRecord()
        {
            ProcessCmdletRecord(QueryModel);
        }

        /// <summary>
        /// The augmenter receives the fresh model and the API version and may return a different
        /// object. That object replaces QueryModel and is what PowerShell binds the dynamic
        /// parameters onto.
        /// </summary>
        public object GetDynamicParameters()
        {
            QueryModel = new TQueryModel();
            QueryModel = (TQueryModel)GetTypeAugmenter().Augment(QueryModel, GetApiVersion());
            return QueryModel;
        }

        /// <summary>
        /// Arrays and other lists are unrolled, so a process returning an AWSSubnet array sends
        /// each subnet down the pipeline separately; a null result writes nothing.
        /// </summary>
        protected override void ReturnObj(object model)
        {
            if (model == null)
            {
                return;
            }

            // If IList, print each element individually
            if (typeof(IList).IsAssignableFrom(model.GetType()))
            {
                var models = (IList)model;
                foreach (var innerModel in models)
                {
                    WriteObject(innerModel);
                }
            }
            else
            {
                WriteObject(model);
            }
        }

        /// <summary>
        /// Virtual hook that returns false unless a derived cmdlet overrides it.
        /// </summary>
        protected virtual bool CanBeCalledOffline()
        {
            return false;
        }
    }
}
