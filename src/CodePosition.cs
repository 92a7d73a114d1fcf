/*
 * Represents a one-based line and column location in source text, where zero in either part marks
 * it as invalid. The comparison operators order positions first by line and then by column.
 * Equality compares both parts, and ToString renders the position as line:column for display and
 * the debugger view.
 */
using System;
using System.Diagnostics;

namespace Belvorix.CodeAnalysis;

[DebuggerDisplay("{ToString(),nq}")]
public readonly struct CodePosition : IEquatable<CodePosition>
{
    /// <summary>
    /// Both parts are zero. The ordering treats no value specially, so Invalid compares lower than
    /// every valid position, which CodeRange.Expand has to work around.
    /// </summary>
    public static readonly CodePosition Invalid = new CodePosition(0, 0);

    public uint Line
    {
        get => line;
        init => line = value;
    }
    public uint Column
    {
        get => column;
        init => column = value;
    }

    private readonly uint line;
    private readonly uint column;
    public CodePosition(uint Line, uint Column)
    {
        this.line = Line;
        this.column = Column;
    }

    /// <summary>
    /// Lexicographic order: the line decides unless it is equal, and then the column decides. For
    /// example 2:9 &lt; 3:1, and 3:1 &lt;= 3:1 holds through the column test.
    /// </summary>
    public static bool operator <=(CodePosition left, CodePosition right)
    {
        if ( left.Line < right.Line ) return true;
        if ( left.Line > right.Line ) return false;
        return left.Column <= right.Column;
    }
    public static bool operator <(CodePosition left, CodePosition right)
    {
        if ( left.Line < right.Line ) return true;
        if ( left.Line > right.Line ) return false;
        return left.Column < right.Column;
    }
    public static bool operator >=(CodePosition left, CodePosition right)
    {
        if ( left.Line > right.Line ) return true;
        if ( left.Line < right.Line ) return false;
        return left.Column >= right.Column;
    }
    public static bool operator >(CodePosition left, CodePosition right)
    {
        if ( left.Line > right.Line ) return true;
        if ( left.Line < right.Line ) return false;
        return left.Column > right.Column;
    }

    public override string ToString()
    {
        var sb = new System.Text.StringBuilder();
        // Either part being zero prints INVALID. So 0:5 prints INVALID even though it is not equal
        // to Invalid, which requires both parts to be zero.
        if ( Line == 0 || Column == 0 )
            sb.Append("INVALID");
        else
        {
            sb.Append(Line);
            sb.Append(':');
            sb.Append(Column);
        }
        return sb.ToString();
    }

    private bool PrintMembers(System.Text.StringBuilder builder)
    {
        builder.Append("Line = ");
        builder.Append(Line.ToString());
        builder.Append(", Column = ");
        builder.Append(Column.ToString());
        return true;
    }

    public static bool operator !=(CodePosition left, CodePosition right) => !(left == right);
    public static bool operator ==(CodePosition left, CodePosition right) => left.Equals(right);

    /// <summary>
    /// Scales the line hash before adding the column hash, so swapped values such as 1:2 and 2:1
    /// hash differently. The multiplication wraps on overflow in the default unchecked context.
    /// </summary>
    public override int GetHashCode()
        => System.Collections.Generic.EqualityComparer<uint>.Default.GetHashCode(line) * -1521134295 + System.Collections.Generic.EqualityComparer<uint>.Default.GetHashCode(column);
    public override bool Equals(object? obj) => obj is CodePosition position && Equals(position);
    public bool Equals(CodePosition other) => System.Collections.Generic.EqualityComparer<uint>.Default.Equals(line, other.line) && System.Collections.Generic.EqualityComparer<uint>.Default.Equals(column, other.column);
    public void Deconstruct(out uint Line, out uint Column)
    {
        Line = this.Line;
        Column = this.Column;
    }
}
