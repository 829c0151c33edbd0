/*
 * Extension helpers for building log text. LogObject walks an object's public properties by
 * reflection and skips DoNotLog ones. It masks Azure resource ids, prints simple values as name
 * and value, and recurses into other types using the same builder. The collection and dictionary
 * helpers join items with a separator, a newline by default.
 */
using CostInsights.Domain.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace CostInsights.Domain.Extensions
{
    public static class GenericExtensions
    {
        /// <summary>
        /// Membership test against the given values using Contains with default equality, as in
        /// unit.In("1 Month", "1/Month").
        /// </summary>
        public static bool In<T>(this T actualValue, params T[] possibleValues) => possibleValues.Contains(actualValue);
        public static string LogObject<T>(this T obj, StringBuilder builder = null)
        {
            // Null yields an empty string, and a string is returned as is rather than having its
            // properties listed.
            if (obj == null)
                return string.Empty;

            if (obj.GetType() == typeof(string))
                return obj as string;

            // A DateTimeOffset uses its ToString; when a builder is passed, the text is appended
            // and the whole builder is returned.
            if (obj.GetType() == typeof(DateTimeOffset))
            {
                if (builder == null)
                    return obj.ToString();

                builder.Append(obj.ToString());
                return builder.ToString();
            }

            if (builder == null)
                builder = new StringBuilder();

            foreach (var property in obj.GetType().GetProperties())
            {
                if (property.GetCustomAttribute<DoNotLogAttribute>() != null)
                    continue;

                // Indexers are skipped because GetValue without index arguments cannot read them.
                if (property.GetIndexParameters().Length > 0)
                    continue;

                if (builder.Length > 0)
                    builder.Append(", ");

                var type = property.PropertyType;

                if (property.GetCustomAttribute<AzureResourceIdAttribute>() != null)
                {
                    LogAzureIds(ref builder, property, obj, type);
                    continue;
                }

                if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime))
                {
                    builder.Append($"{property.Name}: {property.GetValue(obj)}");
                    continue;
                }

                // Any other type, collections included, is listed through its own public
                // properties on the shared builder, so its text joins the parent's text.
                builder.AppendLine($"{property.Name}:");
                LogObject(property.GetValue(obj), builder);
            }

            return builder.ToString();
        }

        private static void LogAzureIds(ref StringBuilder builder, PropertyInfo property, object obj, Type type)
        {
            if (type == typeof(string))
            {
                builder.Append($"{property.Name}: {((string)property.GetValue(obj)).LogAzureId()}");
                return;
            }

            // Only string ids and dictionaries mapping pools to id lists are printed; an
            // AzureResourceId property of any other type adds nothing.
            if (type == typeof(Dictionary<string, List<string>>))
            {
                builder.AppendLine($"{property.Name}:").AppendLine(((Dictionary<string, List<string>>)property.GetValue(obj)).LogAzureIdDictionary());
            }
        }

        public static string LogCollection<T>(this IEnumerable<T> collection, string seperator = null)
        {
            using var enumerator = collection.GetEnumerator();

            var hastValues = enumerator.MoveNext();
            if (!hastValues)
                return string.Empty;

            if (string.IsNullOrEmpty(seperator))
                seperator = Environment.NewLine;

            // The text opens with a line break and the first item, with the separator placed
            // before each later item.
            var sb = new StringBuilder().AppendLine().Append(enumerator.Current.LogObject());

            while (enumerator.MoveNext())
                sb.Append(seperator).Append(enumerator.Current.LogObject());

            return sb.ToString();
        }

        public static string LogAzureId(this string azureId)
        {
            if (string.IsNullOrEmpty(azureId))
                return string.Empty;

            var array = azureId.Split('/');
            var indexToBeRedacted = Array.IndexOf(array, "subscriptions") + 1;
            array[indexToBeRedacted] = "****";

            return string.Join('/', array);
        }

        public static string LogAzureIdCollection(this IEnumerable<string> azureIds, string seperator = null)
        {
            using var enumerator = azureIds.GetEnumerator();

            var hasValues = enumerator.MoveNext();

            if (!hasValues)
                return string.Empty;

            if (string.IsNullOrEmpty(seperator))
                seperator = Environment.NewLine;

            var sb = new StringBuilder().AppendLine().Append(enumerator.Current.LogAzureId());

            while (enumerator.MoveNext())
                sb.Append(seperator).Append(enumerator.Current.LogAzureId());

            return sb.ToString();
        }

        public static string LogAzureIdDictionary(this Dictionary<string, List<string>> azureIdDictionary, string seperator = null)
        {
            if (string.IsNullOrEmpty(seperator))
                seperator = Environment.NewLine;

            var sb = new StringBuilder();

            // Each pool adds a header line followed by its masked ids; the separator applies only
            // between ids of one pool.
            foreach (var item in azureIdDictionary)
                sb.AppendLine($"HostPool: {item.Key} Resources: ").AppendLine(item.Value.LogAzureIdCollection(seperator));

            return sb.ToString();
        }

        /// <summary>
        /// Formats a nullable date, returning an empty string when it has no value.
        /// </summary>
        public static string ToString(this DateTime? dateTime, string format) => !dateTime.HasValue ? string.Empty : dateTime.Value.ToString(format);
    }
}
