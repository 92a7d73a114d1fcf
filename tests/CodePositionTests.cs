/*
 * Checks that CodePosition behaves as a value. Its six comparison operators order positions by
 * line first and by column only when lines tie. Equal positions hash alike and deconstruct into
 * line and column. ToString gives line:column, or INVALID when either part is zero.
 */
using System.Collections.Generic;
using Xunit;

namespace Belvorix.CodeAnalysis.Tests;

public class CodePositionTests
{
    [Theory]
    [InlineData(3u, 40u, 4u, 1u, -1)]   // the line decides before the column
    [InlineData(4u, 1u, 3u, 40u, 1)]
    [InlineData(3u, 5u, 3u, 7u, -1)]    // same line: the column decides
    [InlineData(3u, 7u, 3u, 5u, 1)]
    [InlineData(3u, 5u, 3u, 5u, 0)]
    [InlineData(0u, 0u, 1u, 1u, -1)]    // Invalid sorts before every real position
    public void OperatorsOrderByLineThenColumn(uint leftLine, uint leftColumn, uint rightLine, uint rightColumn, int order)
    {
        var left = new CodePosition(leftLine, leftColumn);
        var right = new CodePosition(rightLine, rightColumn);

        // Each operator is checked against the sign of order, so one row covers all six; for 3:40
        // against 4:1, order is -1, so only <, <= and != should hold.
        Assert.Equal(order < 0, left < right);
        Assert.Equal(order <= 0, left <= right);
        Assert.Equal(order > 0, left > right);
        Assert.Equal(order >= 0, left >= right);
        Assert.Equal(order == 0, left == right);
        Assert.Equal(order != 0, left != right);
    }

    [Fact]
    public void EqualPositionsHashAlikeAndDeconstruct()
    {
        var seen = new HashSet<CodePosition> { new CodePosition(3, 40) };

        Assert.Contains(new CodePosition(3, 40), seen);
        // With line and column swapped the position must not match, so equality and hashing depend
        // on which part is which.
        Assert.DoesNotContain(new CodePosition(40, 3), seen);
        var (line, column) = new CodePosition(3, 40);
        Assert.Equal((3u, 40u), (line, column));
    }

    [Theory]
    [InlineData(3u, 40u, "3:40")]
    [InlineData(5u, 0u, "INVALID")]
    [InlineData(0u, 7u, "INVALID")]
    public void ToStringPrintsLineColonColumnOrInvalid(uint line, uint column, string expected)
        => Assert.Equal(expected, new CodePosition(line, column).ToString());
}
