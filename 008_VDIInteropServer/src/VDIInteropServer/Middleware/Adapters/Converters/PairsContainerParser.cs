/*
 * Turns a two-row object array into a dictionary, with string keys in row 0 and the matching
 * values in row 1, one pair per column. For example, a 2x3 array gives three entries.
 */
namespace VDIInteropServer.Middleware.Adapters.Converters;

internal static class PairsContainerParser
{
    internal static IReadOnlyDictionary<string, object> Parse(object[,] pairsContainer)
    {
        Dictionary<string, object> dictionary = [];
        FillDictionary(pairsContainer, dictionary);
        return dictionary;
    }

    private static void FillDictionary(object[,] pairsContainer, IDictionary<string, object> dictionary)
    {
        var pairCount = GetCount(pairsContainer);
        for (var pairIndex = 0; pairIndex < pairCount; ++pairIndex)
        {
            // A null or non-string key throws InteropException, and a repeated key throws from
            // Dictionary.Add.
            var key = pairsContainer[0, pairIndex] as string;
            if (key != null)
                dictionary.Add(key, pairsContainer[1, pairIndex]);
            else
                throw new InteropException($"Unexpected pair key type at index {pairIndex}/{pairCount - 1}");
        }
    }

    private static int GetCount(object[,] pairsContainer)
    {
        // The pair count is the number of columns, so the array needs a second row or reading a
        // value throws.
        var pairCount = pairsContainer.GetLength(1);
        return pairCount;
    }
}
