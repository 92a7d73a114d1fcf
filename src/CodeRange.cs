/*
 * Describes a span of source text between two CodePosition values, with Missing, where both ends
 * are invalid, as the empty range. Expand returns a new range grown to cover further positions or
 * ranges, starting from Missing if needed. Contains tests whether one range nests inside another
 * using the position ordering.
 */
using System;
using System.Diagnostics;

namespace Belvorix.CodeAnalysis;

[DebuggerDisplay("{From} - {To}")]
public readonly struct CodeRange : IEquatable<CodeRange>
{
    public static readonly CodeRange Missing = new CodeRange(CodePosition.Invalid, CodePosition.Invalid);

    public CodePosition From
    {
        get => fromPosition;
        init => fromPosition = value;
    }
    public CodePosition To
    {
        get => toPosition;
        init => toPosition = value;
    }

    private readonly CodePosition fromPosition;
    private readonly CodePosition toPosition;
    public CodeRange(CodePosition From, CodePosition To)
    {
        this.fromPosition = From;
        this.toPosition = To;
    }


    /// <summary>
    /// Inclusive on both ends: 1:1-5:3 contains 2:4-5:3 but not 2:4-5:4.
    /// </summary>
    public bool Contains(CodeRange other) => From <= other.From && To >= other.To;
    /// <summary>
    /// Returns a new range, and an Invalid argument leaves the range unchanged. Because Invalid
    /// sorts below every position, an Invalid From has to be replaced explicitly, or it would never
    /// be overwritten. Example: Missing.Expand(4:2) gives 4:2-4:2, and then Expand(2:1) gives
    /// 2:1-4:2.
    /// </summary>
    public CodeRange Expand(CodePosition position)
    {
        var from = ((position < From || From == CodePosition.Invalid) && position != CodePosition.Invalid) ? position : From;
        var to = ((position > To || To == CodePosition.Invalid) && position != CodePosition.Invalid) ? position : To;
        return new CodeRange(from, to);
    }
    /// <summary>
    /// Applies the same rule to each end separately: From only moves earlier to range.From and To
    /// only moves later to range.To. Each end is skipped if the matching end of the argument is
    /// invalid.
    /// </summary>
    public CodeRange Expand(CodeRange range)
    {
        var from = ((range.From < From || From == CodePosition.Invalid) && range.From != CodePosition.Invalid) ? range.From : From;
        var to = ((range.To > To || To == CodePosition.Invalid) && range.To != CodePosition.Invalid) ? range.To : To;
        return new CodeRange(from, to);
    }
    public override string ToString()
    {
        var sb = new System.Text.StringBuilder();
        sb.Append("CodeRange");
        sb.Append(" { ");
        // PrintMembers always returns true, so the output reads like CodeRange { From = 1:1, To =
        // 2:5 }.
        if ( PrintMembers(sb) )
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }
    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append("From = ");
        builder.Append(From.ToString());
        builder.Append(", To = ");
        builder.Append(To.ToString());
        return true;
    }
    public static bool operator !=(CodeRange left, CodeRange right) => !(left == right);
    public static bool operator ==(CodeRange left, CodeRange right) => left.Equals(right);
    public override int GetHashCode()
        => System.Collections.Generic.EqualityComparer<CodePosition>.Default.GetHashCode(fromPosition) * -1521134295 + System.Collections.Generic.EqualityComparer<CodePosition>.Default.GetHashCode(toPosition);
    public override bool Equals(object? obj) => obj is CodeRange range && Equals(range);
    public bool Equals(CodeRange other) => System.Collections.Generic.EqualityComparer<CodePosition>.Default.Equals(fromPosition, other.fromPosition) && System.Collections.Generic.EqualityComparer<CodePosition>.Default.Equals(toPosition, other.toPosition);
    public void Deconstruct(out CodePosition From, out CodePosition To)
    {
        From = this.From;
        To = this.To;
    }
}
