/*
 * Checks that amounts written the German way (dot for thousands, comma for decimals) convert to
 * and from whole cents.
 */
using BC;
using Xunit;

public class StrFnTests
{
    [Fact]
    public void GermanAmountsReadAndWriteInCents()
    {
        Assert.Equal(123456, StrFn.CurrencyInt("1.234,56"));
        Assert.Equal(-300, StrFn.CurrencyInt("-3,00"));
        Assert.Equal("1.234,56", StrFn.CurrencyString(123456));
        Assert.Equal("-0,05", StrFn.CurrencyString(-5, 2, true, true));
        Assert.Equal("1234,56", StrFn.CurrencyString(123456, 2, false, true));
        // When the fourth argument is false, a zero amount prints as an empty string.
        Assert.Equal("", StrFn.CurrencyString(0, 2, true, false));
        Assert.Equal("0,950", StrFn.CurrencyString(StrFn.CurrencyInt("0,950"), 3));
    }
}
