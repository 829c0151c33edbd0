/*
 * Reflection helpers that identify output-model types and collection element types, defaulting
 * helpers that log a warning when input is given for a setting the model lacks, and splitters that
 * take a provider type value apart into a major type and a version.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Resources;
using System.Security;
using System.Security.AccessControl;
using System.Security.Cryptography;

namespace RASAdminEngine.Core.Extensions
{
    public static class Extensions
    {

        public static bool IsOutputModelType(this Type type)
        {
            // A null type returns false; otherwise the test is the same as
            // TypeFactory.IsRASSerializable.
            return type != null && 
                (typeof(IRASSerializable).IsAssignableFrom(type)
                   || typeof(RASSerilazableObj).IsAssignableFrom(type));
        }

        public static bool IsNullOrEmpty<T>(this List<T> list)
        {
            return (list == null || list.Count == 0);
        }

        public static bool ContainsAttribute<T>(this Type type)
        {
            Type attrType = typeof(T);

            // The type itself and each RAS base are checked without inheritance. The walk stops at
            // the first non-output-model type, so a non-RAS type always returns false.
            bool typeContainsAttr = false;
            // See if type or any of its base classes has the attribute defined, stopping when a non-RAS Type is reached.
            for (Type t = type; t != null && t.IsOutputModelType(); t = t.BaseType)
            {
                typeContainsAttr |= t.IsDefined(attrType, false);
            }
            return typeContainsAttr;
        }

        public static bool IsListOrArray(this System.Type type)
        {
            if (type == null) { return false; }

            // Arrays also implement IList, so the IList test would cover them as well.
            return type.IsArray || typeof(IList).IsAssignableFrom(type);
        }

        public static System.Type GetElementTypeFromCollection(this System.Type type)
        {
            if (type == null) { return null; }

            if (type.IsListOrArray())
            {
                // Generic type, i.e. list of something
                if (type.GenericTypeArguments.Length > 0) { return type.GenericTypeArguments[0]; }

                // Array Type, i.e. something[]
                return type.GetElementType();
            }
            return null;
        }

        #region Default or Null Extensions
        /// <summary>
        /// For example, model null and input 5 logs the warning and returns null; model 3 and input
        /// null returns 3; model 3 and input 5 returns 5. The "%s" in warnMsg is replaced by the
        /// parameter name.
        /// </summary>
        internal static T? GetValueOrDefaultOrNull<T>(this T? inputValue, T? modelValue, IRemoteSettings currentSession, string warnMsg, string parameterName) where T : struct
        {
            if (!modelValue.HasValue)
            {
                if (inputValue.HasValue)
                {
                    currentSession.Log(warnMsg.Replace("%s", parameterName), LogLevel.Warning);
                }

                return null;
            }

            return inputValue.GetValueOrDefault(modelValue.Value);
        }

        internal static string GetValueOrDefaultOrNull(this string inputValue, string modelValue, IRemoteSettings currentSession, string warnMsg, string parameterName)
        {
            if (modelValue == null)
            {
                // An empty input triggers no warning. With a non-null model, an empty input is
                // returned as is, because ?? only replaces null.
                if (!string.IsNullOrEmpty(inputValue))
                {
                    currentSession.Log(warnMsg.Replace("%s", parameterName), LogLevel.Warning);
                }

                return null;
            }

            return inputValue ?? modelValue;
        }
        #endregion
    }

    internal static class Providers
    {
        /// <summary>
        /// Major provider type held in the upper 16 bits of the combined provider type.
        /// </summary>
        /// <param name="combinedType"></param>
        /// <returns></returns>
        internal static ProviderMajorType GetHypervisorMajorType(this ProviderSubType combinedType)
        {
            // The upper 16 bits hold the major type. For example, 0x00020005 gives major type 2.
            uint masked = (uint)combinedType & 0xFFFF0000u;
            // A non-zero value with no upper bits is matched by its enum name. If that name is not
            // defined, ToString gives digits, which Enum.TryParse also accepts. Zero falls through
            // and gives major type 0.
            if (masked == 0 && (uint)combinedType != 0)
            {
                if (Enum.TryParse(combinedType.ToString(), out ProviderMajorType result))
                {
                    return result;
                }
            }
            return (ProviderMajorType)(masked >> 16);
        }

        /// <summary>
        /// Version number held in the lower 16 bits of the combined provider type.
        /// </summary>
        /// <param name="combinedType"></param>
        /// <returns></returns>
        internal static uint GetVersion(this ProviderSubType combinedType)
        {
            // The lower 16 bits hold the version; for 0x00020005 this gives 5.
            uint magnitude = (uint)combinedType & 0xFFFFu;
            return magnitude;
        }
    }
}
