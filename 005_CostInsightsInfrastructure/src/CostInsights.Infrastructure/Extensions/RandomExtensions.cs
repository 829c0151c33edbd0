namespace CostInsights.Infrastructure.Extensions;

/// <summary>
/// Extension methods for the Random class.
/// </summary>
public static class RandomExtensions
{
	/// <summary>
	/// Generates a random decimal value between the specified minimum and maximum values, with the specified number of decimal places.
	/// </summary>
	/// <param name="rng">The random number generator.</param>
	/// <param name="min">The minimum value (inclusive). Defaults to 100.</param>
	/// <param name="max">The maximum value (exclusive). Defaults to 2147483647.</param>
	/// <param name="roundingDecimals">The number of decimal places to round the result to. Defaults to 6.</param>
	/// <returns>A random decimal value between the specified minimum and maximum values, rounded to the specified number of decimal places.</returns>
	public static decimal NextDecimal(this Random rng, int min = 100, int max = int.MaxValue, int roundingDecimals = 6)
	{
		// An inverted range is repaired by setting min to a tenth of max. For example, max 500
		// gives min 50.
		if (min > max)
		{
			min = (int)(max * 0.1);
		}

		// The bounds are scaled to integers so that one 64-bit draw supplies the fractional
		// digits. The multiplier is an int, so roundingDecimals must stay at 9 or below.
		int multiplier = (int)Math.Pow(10, roundingDecimals);

		// The widening to long comes before the multiplication. With the defaults, scaledMax is
		// about 2.1e15, which would overflow an int.
		long scaledMin = (long)min * multiplier;
		long scaledMax = (long)max * multiplier;

		// Dividing by the same power of ten restores the range. For example, a draw of 123456789
		// with 6 decimals gives 123.456789. The upper bound is exclusive.
		return Math.Round(rng.NextInt64(scaledMin, scaledMax) / (decimal)Math.Pow(10, roundingDecimals), roundingDecimals);
	}

	/// <summary>
	/// Calculates a hash code for the given string based on the byte values of its characters.
	/// </summary>
	/// <param name="str">The string for which to calculate the hash code.</param>
	/// <returns>The calculated hash code.</returns>
	public static int GetByteHashCode(this string str)
	{
		// The result depends only on the UTF-8 bytes and their order, so it is the same in every
		// process. string.GetHashCode is randomized per process in .NET Core.
		int hash = 0;
		var bytes = System.Text.Encoding.UTF8.GetBytes(str);

		foreach (byte b in bytes)
		{
			// While hash has fewer than four digits, the byte is added and then multiplied by a
			// quarter of itself. Otherwise the byte is subtracted and the result divided by that
			// quarter.
			if ((int)Math.Log10(hash) >= 3)
			{
				hash -= b;
				hash = (int)(hash / (b * 0.25));
			}
			else
			{
				hash += b;
				hash = (int)(hash * (b * 0.25));
			}
		}

		return hash;
	}
}
