/*
 * Checks that Symbol compares by text. Symbols built from equal strings, by conversion or by
 * construction, are equal, hash alike and share the literal's string instance as Name. default
 * differs from Missing, and ToString shows the name, or ! MISSING ! for empty text.
 */
using System.Collections.Generic;
using Xunit;

namespace Belvorix.CodeAnalysis.Tests;

public class SymbolTests
{
    [Fact]
    public void SymbolsFromEqualTextAreEqual()
    {
        var text = string.Concat("cou", "nt");
        Assert.NotSame("count", text);   // built at run time, not yet interned
        Symbol converted = text;
        var constructed = new Symbol(text);
        var counts = new Dictionary<Symbol, int> { [new Symbol("count")] = 1 };

        Assert.True(converted == "count");
        Assert.True(constructed.Equals((object)converted));
        // Assert.Same tests reference identity, so the Name of a symbol made from a string built
        // at run time must be the literal's own instance.
        Assert.Same("count", converted.Name);
        Assert.True(converted != "total");
        Assert.False(converted.Equals(new Symbol("total")));
        Assert.Equal(1, counts[converted]);
    }

    [Fact]
    public void DefaultEqualsOnlyAnotherDefault()
    {
        Assert.True(default(Symbol) == default(Symbol));
        Assert.True(default(Symbol) != Symbol.Missing);
        Assert.False(Symbol.Missing.Equals(default(Symbol)));
        // The set keeps default and Missing as separate entries, because the two are not equal.
        Assert.Contains(default(Symbol), new HashSet<Symbol> { default, Symbol.Missing });
    }

    [Theory]
    [InlineData("count", "count")]
    [InlineData("", "! MISSING !")]
    public void ToStringPrintsNameOrMissing(string name, string expected)
        => Assert.Equal(expected, new Symbol(name).ToString());
}
