/*
 * Checks CodeRange as an inclusive span between two CodePositions. Contains tests each end on its
 * own, and Expand widens a range to take in a position or another range. Equality, hashing,
 * deconstruction and ToString treat a range as a value. Invalid positions and the Missing range
 * act as absent ends that a real position replaces.
 */
using System.Collections.Generic;
using Xunit;

namespace Belvorix.CodeAnalysis.Tests;

public class CodeRangeTests
{
    private static CodePosition P(uint line, uint column) => new CodePosition(line, column);
    private static CodeRange R(uint fromLine, uint fromColumn, uint toLine, uint toColumn)
        => new CodeRange(P(fromLine, fromColumn), P(toLine, toColumn));

    /// <summary>
    /// An Invalid From sets no lower limit, so 1:1 still fits; an Invalid To accepts only another
    /// Invalid To, so an end at 3:3 is rejected.
    /// </summary>
    public static TheoryData<CodeRange, CodeRange, bool> ContainsCases => new()
    {
        { R(3, 40, 4, 7), R(3, 40, 4, 7), true },   // bounds are inclusive
        { R(3, 40, 4, 7), R(3, 39, 4, 1), false },  // starts before
        { R(3, 40, 4, 7), R(3, 41, 4, 8), false },  // ends after
        { new CodeRange(CodePosition.Invalid, P(9, 1)), R(1, 1, 5, 5), true },  // a Missing From contains any start
        { new CodeRange(P(1, 1), CodePosition.Invalid), R(2, 2, 3, 3), false }, // a Missing To contains only a Missing end
        { new CodeRange(P(1, 1), CodePosition.Invalid), new CodeRange(P(2, 2), CodePosition.Invalid), true },
    };

    [Theory]
    [MemberData(nameof(ContainsCases))]
    public void ContainsWithInclusiveBounds(CodeRange range, CodeRange other, bool expected)
        => Assert.Equal(expected, range.Contains(other));

    [Fact]
    public void ExpandByPositionGrowsEitherEnd()
    {
        // Expanding Missing by one position gives a range that starts and ends at that position.
        var range = CodeRange.Missing.Expand(P(3, 40));

        Assert.Equal(R(3, 40, 3, 40), range);
        Assert.Equal(R(3, 40, 4, 7), range.Expand(P(4, 7)));
        Assert.Equal(R(2, 1, 4, 7), range.Expand(P(4, 7)).Expand(P(2, 1)));
        // 4:1 already lies within 3:40 to 4:7, so the range stays the same.
        Assert.Equal(R(3, 40, 4, 7), R(3, 40, 4, 7).Expand(P(4, 1)));
        Assert.Equal(range, range.Expand(CodePosition.Invalid));
    }

    [Fact]
    public void ExpandByRangeTakesEachEndOnItsOwn()
    {
        var range = R(3, 40, 4, 7);

        // Only the argument's To is real here, so only the end moves out to 5:1; its Invalid From
        // leaves 3:40 in place.
        Assert.Equal(R(3, 40, 5, 1), range.Expand(new CodeRange(CodePosition.Invalid, P(5, 1))));
        Assert.Equal(R(1, 1, 4, 7), range.Expand(new CodeRange(P(1, 1), CodePosition.Invalid)));
        Assert.Equal(range, range.Expand(R(3, 41, 4, 1)));
        // Missing adds nothing, so expanding it by a range returns that range.
        Assert.Equal(range, CodeRange.Missing.Expand(range));
    }

    [Fact]
    public void RangeIsAValue()
    {
        var range = R(3, 40, 4, 7);
        var seen = new HashSet<CodeRange> { range };

        Assert.True(range == R(3, 40, 4, 7));
        Assert.True(range != R(3, 40, 4, 8));
        Assert.Contains(R(3, 40, 4, 7), seen);
        // The same two positions with their ends swapped form a different range, so the hash keeps
        // From and To apart.
        Assert.DoesNotContain(R(4, 7, 3, 40), seen);
        var (from, to) = range;
        Assert.Equal((P(3, 40), P(4, 7)), (from, to));
        Assert.Equal("CodeRange { From = 3:40, To = 4:7 }", range.ToString());
    }
}
