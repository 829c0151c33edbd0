/*
 * Carries one command as JSON, with cmd naming the process and params holding its arguments, and
 * turns those arguments into the process's typed input model.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using System.Linq;

namespace RASAdmin.Helpers
{
    public class RASRequest
    {
        [JsonProperty("cmd")]
        public string ProcessName { get; set; }

        [JsonProperty("params")]
        public JObject Parameters { get; internal set; }

        public IInputModel GetInputModel(IProcessInfo processInfo)
        {
            // A null processInfo becomes a ProcessNotFound error, and a process that takes no
            // input model yields null.
            if (processInfo == null)
            {
                throw new RASOperationException(ErrorCode.ProcessNotFound, ResourceName.ProcessSystem);
            }

            if (!processInfo.UsesInputModel())
            {
                return null;
            }

            var inputModel = (IInputModel)JsonConvert.DeserializeObject(Parameters.ToString(), processInfo.GetModelType(), new SecureStringConverter());
            // Top-level JSON keys count as bound parameters. For example, {"Id":5,"Name":"x"}
            // binds Id and Name, and the parameter set is then resolved from those names.
            inputModel.SetBoundParameters(new BoundParams(Parameters.Properties().Select(p => p.Name).ToList()));

            var parameterSetName = ProcessEngine.ResolveParameterSet(inputModel.GetBoundParameters(), inputModel);
            inputModel.SetParameterSetName(parameterSetName);

            return inputModel as IInputModel;
        }
    }
}
