/*
 * Attribute placed on process classes that names a command "verb-name" and registers its process
 * and input model with ProcessEngine under that name and an API version. Registration runs inside
 * the constructor, so it happens whenever the attribute is instantiated through reflection.
 * Overloads taking output models funnel into the registering constructor and then keep the output
 * types for GetOutputModels.
 */
using RASAdminEngine.Core.Interfaces;
using System;

namespace RASAdminEngine.Core.Attributes
{
    /// <summary>
    /// AllowMultiple lets one process class register several command names.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    public sealed class SignalRCommandAttribute : Attribute
    {
        /* For AllowMultiple:
            *  https://msdn.microsoft.com/en-us/library/system.attributeusageattribute.allowmultiple.aspx
            */

        // Verbs and nouns some processes register under
        public const string COMMAND_GET = "Get";
        public const string COMMAND_SET = "Set";
        public const string COMMAND_NEW = "New";
        public const string COMMAND_REMOVE = "Remove";
        public const string COMMAND_NOTIFICATION = "Notification";
        public const string COMMAND_NOTIFICATIONEVENT = "NotificationEvent";
        public const string COMMAND_NOTIFICATIONRESOURCE = "NotificationResource";
        public const string COMMAND_NOTIFICATIONSCRIPT = "NotificationScript";
        public const string COMMAND_OVERWRITESUPPORTACTIONS = "OverwriteSupportActions";

        public string FullName { get; internal set; }
        /// <summary>
        /// Stays null when only the internal name constructor runs.
        /// </summary>
        internal readonly Type ProcessType;
        /// <summary>
        /// Null unless an overload with output models was used, so GetOutputModels can return null.
        /// </summary>
        private readonly Type[] OutputModels;

        /// <summary>
        /// Builds the name without registering anything; for example, "Get" and "Theme" give
        /// "Get-Theme".
        /// </summary>
        internal SignalRCommandAttribute(string verb, string name)
        {
            // Stamp the FullName from the attributes
            FullName = verb + "-" + name;
        }

        /// <summary>
        /// Runs the name constructor first, so FullName is set before it is used as the
        /// registration key.
        /// </summary>
        public SignalRCommandAttribute(string verb, string name, Type procType, Type inputModelType, APIVersion version = APIVersion.v5) : this(verb, name)
        {
            // Store where to get the Process from the Attribute
            ProcessType = procType;

            var procInfo = new ProcessInfo(procType, inputModelType);
            ProcessEngine.Register(FullName, procInfo, version);
        }

        /// <summary>
        /// The noun is turned into text with ToString and then registered like a plain name.
        /// </summary>
        public SignalRCommandAttribute(string verb, RASObject noun, Type procType, Type inputModelType, APIVersion version = APIVersion.v5) : this(verb, noun.ToString(), procType, inputModelType, version)
        {
        }

        public SignalRCommandAttribute(string verb, string name, Type procType, Type inputModelType, Type[] outputModels, APIVersion apiVersion = APIVersion.v5) : this(verb, name, procType, inputModelType, apiVersion)
        {
            OutputModels = outputModels;
        }

        /// <summary>
        /// Wraps a single output type in a one-element array and reuses the array overload.
        /// </summary>
        public SignalRCommandAttribute(string verb, string name, Type procType, Type inputModelType, Type outputModel, APIVersion apiVersion = APIVersion.v5) : this(verb, name, procType, inputModelType, new[] { outputModel }, apiVersion)
        {
        }

        public Type[] GetOutputModels()
        {
            return OutputModels;
        }
    }
}
