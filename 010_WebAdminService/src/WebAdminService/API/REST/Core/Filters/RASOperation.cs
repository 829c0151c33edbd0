/*
 * Turns an empty-bodied controller action into a run of a process type. Before the action runs, it
 * checks query keys against the action arguments, takes or creates the input model, binds
 * controller attribute values and then query and route arguments onto it, settles the parameter
 * set name and stores the model on the RASBaseController. When OverrideExecuteProcess is set, it
 * then saves uploads to temp files bound as paths, runs the controller's ProcessRequest, deletes
 * those files and wraps the result by the action's success status. Upload paths are tracked per
 * asynchronous flow in an AsyncLocal list.
 */
using System.Net;
using System.Reflection;
using System.Threading;
using System.Web;
using RASAdminEngine.Core;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Http;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.API.REST.Core.Helpers;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace WebAdminService.API.REST.Core.Filters
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class RASOperationAttribute : ActionFilterAttribute
    {
        /// <summary>
        /// Sub-folder under the system temp path where uploads are saved; when empty, they go
        /// straight into the temp path.
        /// </summary>
        public string FileDirectory { get; set; } = "";
        /// <summary>
        /// Used as given only when ForceParameterSetName is true; otherwise ProcessEngine picks the
        /// set from the bound parameter names.
        /// </summary>
        public string ParameterSetName { get; set; } = "__AllParameterSets";
        public bool ForceParameterSetName { get; set; } = false;
        public bool ReuseParameterSetName { get; set; } = false;
        /// <summary>
        /// When true, the filter runs the process and always either sets Result or throws, so the
        /// action body is never invoked.
        /// </summary>
        public bool OverrideExecuteProcess { get; set; } = true;

        /// <summary>
        /// Model type to create when no action argument implements IInputModel; it is replaced by
        /// the argument's runtime type when one does.
        /// </summary>
        public Type InputModelType { get; set; }
        public Type ProcessType { get; set; }

        // The older form: ProcType is ProcessType; LogProperty names the model property that identifies the object.
        public Type ProcType { get => ProcessType; set => ProcessType = value; }
        public string LogProperty { get; set; }
        /// <summary>
        /// Taken from the controller in CreateFileFromIFormFile, which has to run before any upload
        /// is saved.
        /// </summary>
        private IFileManager m_FileManager { get; set; }
        /// <summary>
        /// Each asynchronous flow sees its own list, so one flow's cleanup does not touch another
        /// flow's uploads.
        /// </summary>
        private readonly AsyncLocal<List<string>> m_filesPerRequest = new AsyncLocal<List<string>>();
        private List<string> m_files { get => m_filesPerRequest.Value; set => m_filesPerRequest.Value = value; }

        /// <summary>
        /// Factories that wrap the process result for the three supported success codes; they are
        /// set in SetupRASOperationAttribute.
        /// </summary>
        internal Func<object, IActionResult> Status200OK { get; set; }
        internal Func<object, IActionResult> Status201Created { get; set; }
        internal Func<IActionResult> Status204NoContent { get; set; }

        private void SetupRASOperationAttribute()
        {
            Status200OK = new Func<object, IActionResult>(result => new OkObjectResult(result));
            Status201Created = new Func<object, IActionResult>(result => new ObjectResult(result) { StatusCode = 201 });
            Status204NoContent = new Func<IActionResult>(() => new StatusCodeResult(204));
            // This list lives only in the flow that built the attribute; OnActionExecutionAsync
            // gives each request a new one.
            m_files = new List<string>();
        }

        public RASOperationAttribute()
        {
            SetupRASOperationAttribute();
        }

        public RASOperationAttribute(Type ProcessType, string ParameterSetName = "__AllParameterSets")
        {
            this.ProcessType = ProcessType;
            this.ParameterSetName = ParameterSetName;
            SetupRASOperationAttribute();
        }

        /// <summary>
        /// Chains to the process constructor, then sets the model type to create when the action
        /// has no model argument.
        /// </summary>
        public RASOperationAttribute(Type InputModelType, Type ProcessType, string ParameterSetName = "__AllParameterSets") 
            : this(ProcessType, ParameterSetName)
        {
            this.InputModelType = InputModelType;
        }

        /// <summary>
        /// Order matters: reset uploads, bind the model, optionally run the process, then call next
        /// only when no Result was set. A response produced by the process therefore skips the
        /// action.
        /// </summary>
        public async override Task OnActionExecutionAsync(
            ActionExecutingContext context, ActionExecutionDelegate next)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            if (next == null)
            {
                throw new ArgumentNullException(nameof(next));
            }

            // A fresh list per request means RemoveFiles deletes only this request's uploads.
            m_files = new List<string>();
            OnActionExecuting(context);
            
            if(OverrideExecuteProcess)
                await ExecuteProcessRequest(context).ConfigureAwait(true);

            if (context.Result == null)
                 OnActionExecuted(await next());
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            if(context == null) throw new RASOperationException(ErrorCode.InvalidParameters, ResourceName.ContextObject);

            // check url params against action params (2 way)
            var url = context.HttpContext.Request.QueryString.ToString().ToLower();
            // Keys are lowercased beforehand so the matching below ignores case.
            var queryStringKeysAsList = HttpUtility.ParseQueryString(url).AllKeys.ToList();

            foreach(var argument in context.ActionArguments)
            {
                // An argument whose name contains "procmodel" drops every key, so actions taking a
                // model skip this check. Otherwise each argument removes the first key containing
                // its lowercased name: for ?siteId=1&foo=2 and argument siteId, only "foo" is left
                // and the throw below fires.
                if(argument.Key.ToLower().Contains("procmodel")) queryStringKeysAsList.Clear();
                var key = queryStringKeysAsList.Where(x=> x.Contains(argument.Key.ToLower())).FirstOrDefault();
                if(key != null) queryStringKeysAsList.Remove(key);
            }

            // Actions without arguments accept any query string.
            if(queryStringKeysAsList.Count > 0 && context.ActionArguments.Count != 0) throw new RASOperationExceptionWithParams(ErrorCode.ProcParametersNotOnRASProc, ResourceName.ProcParametersNotOnRASProc, queryStringKeysAsList);

            // More than one IInputModel argument makes SingleOrDefault throw. Null arguments never
            // match, because their type is null.
            var inputModel = context.ActionArguments
                .Where(arg => typeof(IInputModel).IsAssignableFrom(arg.Value?.GetType()))
                .SingleOrDefault();

            IInputModel model;

            if(inputModel.Value == null)
            {
                // With no model to bind, nothing more happens here and this method leaves
                // CurrentModel as it was.
                if(InputModelType == null) {
                    return;
                } else {
                    model = (IInputModel)Activator.CreateInstance(InputModelType);
                }

            } else {
                model = (IInputModel)inputModel.Value;
                CheckIfInputModelIsNull(model);
                InputModelType = model.GetType();
            }

            RetrieveParametersAndBindToModel(context, model);

            var parameterSetName = ParameterSetName;
            if(!ForceParameterSetName)
            {
                // The set is chosen from the names marked bound during the binding above, so
                // binding has to finish first.
                parameterSetName = ProcessEngine.ResolveParameterSet(model.GetBoundParameters(),model);
            }

            // ExecuteProcessRequest later reads the model back from the controller.
            model.SetParameterSetName(parameterSetName);
            ((RASBaseController)context.Controller).CurrentModel = (IInputModel)model;
        }

        internal void CheckIfInputModelIsNull(IInputModel model)
        {
            if(model == null) throw new RASOperationExceptionWithParams(ErrorCode.InvalidParameters, ResourceName.InValidInputModel, new object[] { TypeHelper.TypeName<IInputModel>(model)});
        }

        /// <summary>
        /// Controller attribute values are bound first and query or route values second, so the
        /// latter overwrite the former on a shared property.
        /// </summary>
        internal void RetrieveParametersAndBindToModel(ActionExecutingContext context, IInputModel model)
        {
            // Bind from controller to model
            BindFromControllerToModel(context, model);

            // Get instance properties in the input model
            HashSet<string> propertyNames = model.GetType()
                .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(p => p.Name)
                .ToHashSet(StringComparer.OrdinalIgnoreCase);

            // Keeps action parameters whose names match a model property, ignoring case, that
            // carry no BindFromQuery attribute and are not uploads.
            var queryAndPathParameters = context.ActionDescriptor.Parameters
                .Where(parameter =>             
                    parameter.GetType().IsAssignableTo(typeof(IInputModel)) ||
                    propertyNames.Contains(parameter.Name) && 
                    ((Microsoft.AspNetCore.Mvc.Controllers.ControllerParameterDescriptor)parameter).ParameterInfo.GetCustomAttribute<WebAdminService.Helpers.BindFromQueryAttribute>() == null && !parameter.ParameterType.IsAssignableTo(typeof(IFormFile)))
                .ToList();


     
            // BindFromQuery parameters are kept whatever their name, since the attribute can point
            // at a differently named model property.
            var queryParameters = context.ActionDescriptor.Parameters
                .Where(parameter => 
                    ((Microsoft.AspNetCore.Mvc.Controllers.ControllerParameterDescriptor)parameter).ParameterInfo.GetCustomAttribute<WebAdminService.Helpers.BindFromQueryAttribute>() != null && !parameter.ParameterType.IsAssignableTo(typeof(IFormFile)))
                .ToList();

            queryAndPathParameters.AddRange(queryParameters);


            BindParametersToModel(context, queryAndPathParameters, model);
            
        }

        private void BindParametersToModel(ActionExecutingContext context, List<ParameterDescriptor> queryParameters, IInputModel model)
        {
            foreach(Microsoft.AspNetCore.Mvc.Controllers.ControllerParameterDescriptor parameter in queryParameters)
            {
                string parameterName = parameter.Name;

                // Parameters with neither an argument nor a route value are skipped, leaving the
                // model property at its current value.
                if(!context.ActionArguments.ContainsKey(parameterName) && !context.RouteData.Values.ContainsKey(parameterName)) continue;

                string modelPropName = parameter.ParameterInfo.GetCustomAttribute<WebAdminService.Helpers.BindFromQueryAttribute>()?.ModelPropertyName;

                // Falls back to the parameter's own name when the attribute gives no property
                // name.
                if(string.IsNullOrEmpty(modelPropName)) modelPropName = parameterName;
                


                var modelProperty = model.GetType().GetProperty(modelPropName.ToString(),
                    BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

                // Missing or read-only properties are skipped without error.
                if (modelProperty == null || !modelProperty.CanWrite)
                {
                    continue;
                }

                Type propertyType = modelProperty.PropertyType;
                
                // Unwraps Nullable so that conversion targets the underlying type; for example,
                // uint? becomes uint.
                if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    propertyType = Nullable.GetUnderlyingType(propertyType);
                }

                object convertedValue;

                // A string property fed by an upload receives the temp path of the saved file, and
                // that path is recorded for deletion after the process runs.
                if(propertyType == typeof(string) 
                    && context.ActionArguments.Keys.Contains(parameterName, StringComparer.OrdinalIgnoreCase)
                    && context.ActionArguments[parameterName] != null && context.ActionArguments[parameterName].GetType().IsAssignableTo(typeof(IFormFile))) {

                    convertedValue = GetFilePathFromIFormFile((IFormFile)context.ActionArguments[parameterName], parameterName);
                    m_files.Add((string)convertedValue);
                }
                else if(context.ActionArguments.ContainsKey(parameterName)) {
                    convertedValue = ConvertValue(propertyType, context.ActionArguments[parameterName]);
                }
                else {
                    convertedValue = ConvertValue(propertyType, context.RouteData.Values[parameterName]);
                }

                modelProperty.SetValue(model, convertedValue);
                // The requested name is recorded, which can differ in case from the property's
                // declared name.
                model.AddBoundParameter(modelPropName);
                
            }
        }

        /// <summary>
        /// Rejects null and empty uploads, makes sure the sub-folder exists, creates an empty temp
        /// file and copies the upload into it. With FileDirectory "uploads" and file name
        /// "dir/cert.pfx", the file ends up at the temp path plus "uploads", the separator and
        /// "cert.pfx".
        /// </summary>
        internal string GetFilePathFromIFormFile(IFormFile file, string parameterName)
        {
            if(file == null) throw new RASOperationException(ErrorCode.ProcParametersNotOnRASProc, ResourceName.RefParameterFile);
            if(file.Length == 0) throw new RASOperationException(ErrorCode.ProcParametersNotOnRASProc, ResourceName.ParameterFileEmpty);

            var directoryInfo = m_FileManager.CreateTempDirectory(FileDirectory);

            var fileDirectory = !string.IsNullOrEmpty(FileDirectory) ? FileDirectory + Path.DirectorySeparatorChar : "";
            fileDirectory += GetFileName(file, parameterName);

            var fileResult = m_FileManager.CreateTempFile(fileDirectory);
            m_FileManager.Save(fileResult, file);
            return fileResult;
        }

        /// <summary>
        /// Uses only the last segment of the client's file name. Without one, every "File" is
        /// removed from the parameter name, so "certFile" becomes "cert".
        /// </summary>
        private string GetFileName(IFormFile file, string parameterName)
        {
            if(!string.IsNullOrEmpty(file.FileName)) return Path.GetFileName(file.FileName);
            return parameterName.Replace("File", "");
        }

        /// <summary>
        /// Class attributes are applied before method attributes, so a method attribute wins when
        /// both target the same property. A property is chosen by exact name when one is given,
        /// otherwise as the first property whose type equals ValueType.
        /// </summary>
        internal void BindFromControllerToModel(ActionExecutingContext context, IInputModel model)
        {
            var bindFromControllerAttributes = context.Controller.GetType().GetCustomAttributes<Attributes.BindFromControllerAttribute>().ToList();
            var bindFromControllerActionParameters = ((Microsoft.AspNetCore.Mvc.Controllers.ControllerActionDescriptor)context.ActionDescriptor).MethodInfo.GetCustomAttributes<Attributes.BindFromControllerAttribute>();

            bindFromControllerAttributes.AddRange(bindFromControllerActionParameters);

            if (bindFromControllerAttributes != null && bindFromControllerAttributes.Count > 0)
            {
                foreach (var attribute in bindFromControllerAttributes)
                {
                    PropertyInfo? modelProperty;

                    if(string.IsNullOrEmpty(attribute.InputModelPropertyName))
                        modelProperty = model.GetType().GetProperties().FirstOrDefault(p => p.PropertyType.Equals(attribute.ValueType));
                    else
                        modelProperty = model.GetType().GetProperties().FirstOrDefault(p => p.Name.Equals(attribute.InputModelPropertyName));

                    if (modelProperty == null || !modelProperty.CanWrite)
                    {
                        continue;
                    }

                    Type propertyType = modelProperty.PropertyType;

                    var type = Nullable.GetUnderlyingType(propertyType);
                    if(type != null) propertyType = type;

                    modelProperty.SetValue(model, ConvertValue(propertyType, attribute.Value));
                    model.AddBoundParameter(modelProperty.Name);
                }
            }
        }

        /// <summary>
        /// Dispatches on the type's simple name: SwitchParameter from a bool, SecureString from a
        /// string, and anything else through Convert.ChangeType, so "5" to uint gives 5. Through
        /// ChangeType, a null value yields null for reference types and throws for value types.
        /// </summary>
        private object? ConvertValue(Type propertyType, object value)
        {
            switch (propertyType.Name)
            {
                case "SwitchParameter":
                    return new System.Management.Automation.SwitchParameter((bool)value);
                case "SecureString":
                    return SecureStringConverter.StringToSecureString((string)value);
                default:
                    return Convert.ChangeType(value, propertyType);
            }
        }        

        internal async Task ExecuteProcessRequest(ActionExecutingContext context)
        {
            var responseTypes = ((Microsoft.AspNetCore.Mvc.Controllers.ControllerActionDescriptor)context.ActionDescriptor).MethodInfo.GetCustomAttributes<ProducesResponseTypeAttribute>();
            // The first ProducesResponseType with 200, 201 or 204 chooses the response. The Get
            // action in TemplateVersionSettingsController declares 200, 401 and 404, so it answers
            // 200 with the result.
            var responseAttribute = responseTypes.FirstOrDefault(att => IsSuccessReturnStatusCode(att.StatusCode));

            if(responseAttribute == null) throw new RASException(ResourceName.MissingResponseType);

            if(ProcessType == null) throw new RASOperationExceptionWithParams(ErrorCode.MissingProcessProperty, ResourceName.ProcessTypeMissing, "ProcessType");

            // Uploads are saved and bound before the process reads the model.
            CreateFileFromIFormFile(context, ((RASBaseController)context.Controller).CurrentModel);

            var result = await ((RASBaseController)context.Controller)
                .ProcessRequest(ProcessType).ConfigureAwait(true);
            // Temp files are deleted once the process returns, before the response is built.
            if(m_files != null && m_files.Count() > 0) RemoveFiles();

            IActionResult ObjectResult;

            switch(responseAttribute.StatusCode)
            {
                case (int)HttpStatusCode.OK:
                    ObjectResult = Status200OK(result);
                    break;
                case (int)HttpStatusCode.Created:
                    ObjectResult = Status201Created(result);
                    break;
                case (int)HttpStatusCode.NoContent:
                    ObjectResult = Status204NoContent();
                    break;
                default:
                    throw new NotImplementedException();
            }

            // A non-null Result stops OnActionExecutionAsync from calling the action.
            context.Result = ObjectResult;
        }

        internal void CreateFileFromIFormFile(ActionExecutingContext context, IInputModel inputModel)
        {
            // GetFilePathFromIFormFile and RemoveFiles use this file manager to create, save and
            // delete uploads.
            m_FileManager = ((RASBaseController)context.Controller).FileManager;

            // Picks every parameter whose type is an upload, so BindParametersToModel turns each
            // one into a saved temp file path.
            var queryParameters = context.ActionDescriptor.Parameters
                .Where(parameter => 
                    parameter.ParameterType.IsAssignableTo(typeof(IFormFile)) ||
                    ((Microsoft.AspNetCore.Mvc.Controllers.ControllerParameterDescriptor)parameter).ParameterInfo.GetCustomAttribute<WebAdminService.Helpers.BindFromQueryAttribute>() != null && parameter.ParameterType.IsAssignableTo(typeof(IFormFile)))
                .ToList();

            BindParametersToModel(context, queryParameters, inputModel);
        }

        /// <summary>
        /// Clears the list after deletion, so a repeated call does nothing.
        /// </summary>
        private void RemoveFiles()
        {
            foreach(var file in m_files)
            {
                m_FileManager.Delete(file);
            }
            m_files.Clear();
        }

        /// <summary>
        /// These three codes are exactly the ones ExecuteProcessRequest can wrap.
        /// </summary>
        internal bool IsSuccessReturnStatusCode(int statusCode)
        {
            switch(statusCode)
            {
                case ((int)HttpStatusCode.OK):
                case ((int)HttpStatusCode.Created):
                case ((int)HttpStatusCode.NoContent):
                    return true;
                default:
                    return false;
            }
        }
    }
}
