// Stand-in for the StringBuilder numeric extensions (StringBuilderExtNumeric): appending integers to
// a System.Text.StringBuilder digit by digit, optionally zero-padded.
using System.Text;

/// <summary>Appends integers to a StringBuilder.</summary>
public static class StringBuilderExtNumeric
{
	/// <summary>Appends the decimal digits of the value ('-' first when negative).</summary>
	public static StringBuilder Concat(this StringBuilder string_builder, int int_val)
	{
		return string_builder.Concat(int_val, 0u);
	}

	/// <summary>
	/// Appends the decimal digits of the value, zero-padded on the left to pad_amount digits
	/// ('-' before the padding when negative): Concat(7, 2) appends "07".
	/// </summary>
	public static StringBuilder Concat(this StringBuilder string_builder, int int_val, uint pad_amount)
	{
		long value = int_val;
		if (value < 0)
		{
			string_builder.Append('-');
			value = -value;
		}
		char[] digits = new char[10];
		int count = 0;
		do
		{
			digits[count++] = (char)('0' + (int)(value % 10));
			value /= 10;
		}
		while (value > 0);
		for (long i = count; i < pad_amount; i++) string_builder.Append('0');
		while (count > 0) string_builder.Append(digits[--count]);
		return string_builder;
	}
}
