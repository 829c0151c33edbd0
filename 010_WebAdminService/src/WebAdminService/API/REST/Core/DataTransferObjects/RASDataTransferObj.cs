/*
 * Copies a request object's public property values onto a process input model by matching property
 * names through reflection. Each copied value is then marked as a bound parameter on that model.
 * Uploaded files are left out, and a string is converted when the model property is a
 * SecureString.
 */
using System.Reflection;
using System.Security;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using WebAdminService.API.REST.Core.Interfaces;
using Microsoft.AspNetCore.Http;

namespace WebAdminService.API.REST.Core.DataTransferObjects
{
    public class RASDataTransferObj
    {
        /// <summary>
        /// File Manager to be used for handling files from any controller.
        /// </summary>
        internal IFileManager FileManager;
        public void SetFileManager(IFileManager fileManager)
        {
            FileManager = fileManager;
        }

        /// <summary>
        /// Names must match exactly, including case. Properties with no counterpart on the model
        /// are ignored, and the same model instance is returned.
        /// </summary>
        public virtual TProcModel PopulateProcModel<TProcModel>(TProcModel procModel)
            where TProcModel: IInputModel
        {
            var procProps = typeof(TProcModel);

            IList<PropertyInfo> procPropsInfo = new List<PropertyInfo>(procProps.GetProperties());
            IList<PropertyInfo> dtoPropsInfo = new List<PropertyInfo>(this.GetType().GetProperties());

            foreach(var DTOprop in dtoPropsInfo)
            {
                if(DTOprop.PropertyType == typeof(IFormFile)) 
                    continue;

                var propValue = DTOprop.GetValue(this, null);
                var procProp = procPropsInfo.FirstOrDefault(e => e.Name == DTOprop.Name);

                if(procProp != null)
                {
                    // The source property must hold a string here, since the value is cast before
                    // conversion.
                    if(procProp.PropertyType == typeof(SecureString))
                        procProp.SetValue(procModel,ProcessHelpers.StringToSecureString((string)propValue), null);
                    else
                        procProp.SetValue(procModel, propValue, null);

                    // The full type name, such as "System.UInt32", is what the switch below
                    // matches on.
                    this.AddBoundParameter(procModel, procProp.PropertyType.ToString(), procProp.Name, propValue);
                }
            }
            return procModel;
        }

        /// <summary>
        /// A value still in its empty state is set on the model but not marked bound: a null string
        /// or SecureString source, or a uint of 0. For example, a SiteId of 0 is copied yet not
        /// recorded, while nullable and all other types are always recorded.
        /// </summary>
        private void AddBoundParameter<TProcModel>(TProcModel procModel, string propertyType, string propertyName, object propertyValue)
            where TProcModel : IInputModel
        {
            switch(propertyType)
            {
                case "System.String":
                case "System.Security.SecureString":
                    if(propertyValue == null) return;
                    break;
                case "System.UInt32":
                    if((uint)propertyValue == 0) return;
                    break;
                default:
                    break;
            }
            procModel.AddBoundParameter(propertyName);
        }
    }
}
