/*
 * Turns JSON into engine objects of a requested type. DeserializeObject builds serializer settings
 * that include non-public members and, for most types, reject unknown JSON members, then routes by
 * type. List objects tied to a database table are created through RASObjFactory and populated in
 * place, agent-info arrays are built element by element from each element's serverType, and
 * everything else goes to JsonConvert directly.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Microsoft.CSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

using RASAdminEngine.Core;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.OutputModels.MFA;

using RASBase = RASAdminEngine.Core.OutputModels.RASBase;

namespace RASAdminEngine
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public static class RASSerializer
    {

        public static object DeserializeObject(Type type, string json)
        {
            if (type == null)
                throw new RASSerializationException(ResourceName.IDS_TYPE_WAS_NULL);

            // Null and empty input are both rejected before any parsing.
            if (String.IsNullOrEmpty(json))
                throw new RASSerializationException(ResourceName.IDS_FAILED_TO_DESERIALIZE, type.Name);

            PrivateContractResolver privateContractResolver = new PrivateContractResolver();
            // Adds non-public members on top of the resolver's defaults, so internal fields and
            // setters are filled as well.
            privateContractResolver.DefaultMembersSearchFlags |= BindingFlags.NonPublic;
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                ContractResolver = privateContractResolver
            };

            List<Type> disallowedMissingMemberTypes = new List<Type>
            {
                typeof(VDIHostPool),
                typeof(VDIHostPool[]),
                typeof(VDIHostPoolMember),
                typeof(VDIHostPoolMember[]),
                typeof(RASAgentInfo[]),
                typeof(RASAdminEngine.Core.OutputModels.MFA.MFA),
                typeof(RASAdminEngine.Core.OutputModels.MFA.MFA[]),
            };

            // Unknown JSON members raise an error, except for the listed types and for types
            // carrying LegacyNameAttribute, which ignore them.
            if (!disallowedMissingMemberTypes.Contains(type) && !type.ContainsAttribute<LegacyNameAttribute>())
            {
                settings.MissingMemberHandling = MissingMemberHandling.Error;
            }

            try
            {
                Type RASListObj = typeof(RASListObj);
                // RASListObj types whose table id is NoTable fail the IsMajorType test and fall
                // back to plain JsonConvert, both as arrays and as single items.
                if (type.IsArray == true)
                {
                    Type elementType = type.GetElementType();
                    if (RASListObj.IsAssignableFrom(elementType) && IsMajorType(elementType) == true)
                        return DeserializeArray(elementType, json, settings);
                    else if (typeof(RASAgentInfo).IsAssignableFrom(elementType))
                        return DeserializeAgentInfoArray(json, settings);
                    else
                        return JsonConvert.DeserializeObject(json, type, settings);
                }
                else
                {
                    if (RASListObj.IsAssignableFrom(type) && IsMajorType(type) == true)
                        return DeserializeItem(type, json, settings);
                    else
                        return JsonConvert.DeserializeObject(json, type, settings);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates a throwaway instance just to read its table id, so the type needs a public
        /// parameterless constructor; only NoTable counts as not major.
        /// </summary>
        private static bool IsMajorType(Type type)
        {
            RASListObj obj = (RASListObj)Activator.CreateInstance(type);
            RASObject tableId = (RASObject)obj.GetDBTableID();
            if (tableId == RASObject.NoTable)
                return false;

            return true;
        }

        private class PrivateContractResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                // Serializes all instance properties, public and non-public, but only public
                // fields.
                return objectType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy | BindingFlags.NonPublic).Cast<MemberInfo>().Concat(objectType.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy)).ToList<MemberInfo>();
            }
        }

        private static RASSerilazableObj[] DeserializeArray(Type elementType, string json, JsonSerializerSettings settings)
        {
            JArray jsonArray = JArray.Parse(json);

            List<RASSerilazableObj> listObjs = new List<RASSerilazableObj>();

            // Each element must be a JSON object; any other element fails the JObject cast.
            foreach (JObject jsonObj in jsonArray)
            {
                listObjs.Add(DeserializeItem(elementType, jsonObj.ToString(), settings));
            }

            return listObjs.ToArray();
        }

        private static RASSerilazableObj DeserializeItem(Type type, string json, JsonSerializerSettings settings)
        {
            // The instance only supplies the table id; the factory builds the real object with an
            // extractor over the same JSON, and PopulateObject then fills it.
            RASListObj obj = (RASListObj)Activator.CreateInstance(type);
            RASObject tableId = (RASObject)obj.GetDBTableID();
            RASSerilazableObj serializableObj = RASObjFactory.GetNewObject(tableId, new JsonIdentifierExtractor(json));
            JsonConvert.PopulateObject(json, serializableObj, settings);
            return serializableObj;
        }

        private static RASSerilazableObj[] DeserializeAgentInfoArray(string json, JsonSerializerSettings settings)
        {
            JArray jsonArray = JArray.Parse(json);

            List<RASSerilazableObj> listObjs = new List<RASSerilazableObj>();

            foreach (JObject jsonObj in jsonArray)
            {
                listObjs.Add(DeserializeAgentInfoItem(jsonObj.ToString(), settings));
            }

            return listObjs.ToArray();
        }

        private static RASSerilazableObj DeserializeAgentInfoItem(string json, JsonSerializerSettings settings)
        {
            // get the server type of the agent
            JObject jsonObj = JObject.Parse(json);
            // A missing serverType makes the indexer return null, so the ToString call throws; the
            // number is parsed with the current culture.
            uint serverTypeInteger = UInt32.Parse(jsonObj["serverType"].ToString(), CultureInfo.CurrentCulture);
            RASServerType serverType = RASBase.RASTypeHelper.GetRASServerTypeFromUInt32(serverTypeInteger);

            // The factory picks the concrete agent class from the server type, so PopulateObject
            // fills the members of that class.
            RASSerilazableObj serializableObj = RASObjFactory.GetNewAgentObject(serverType);

            JsonConvert.PopulateObject(json, serializableObj, settings);

            return serializableObj;
        }
    }
}
