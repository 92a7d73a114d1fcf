/*
 * Wraps an interned name so that symbols compare and hash cheaply by reference. Missing is the
 * symbol with an empty name, and it prints a marker instead of that name.
 */
#pragma warning disable CS1591, RCS1036

using System;
using System.Diagnostics;

namespace Belvorix.CodeAnalysis
{
    [DebuggerDisplay("{Name,nq}")]
    public readonly struct Symbol : IEquatable<Symbol>
    {
        public static readonly Symbol Missing = new Symbol("");

        public readonly string Name;

        public Symbol(string name)
        {
            // Interning makes equal names share one instance, which the reference comparisons in
            // Equals and the operators depend on. string.Intern throws on a null name.
            Name = string.Intern(name);
        }

        public static implicit operator Symbol(string value) => new Symbol(value);

        public override string ToString()
        {
            // A default Symbol has a null Name, so it is not equal to Missing and returns that
            // null Name.
            if ( this == Missing ) return "! MISSING !";
            return Name;
        }

        public bool Equals(Symbol other) => Object.ReferenceEquals(Name, other.Name);
        public static bool operator ==(Symbol left, Symbol right) => Object.ReferenceEquals(left.Name, right.Name);
        public static bool operator !=(Symbol left, Symbol right) => !Object.ReferenceEquals(left.Name, right.Name);

        public override bool Equals(object? obj)
            => obj is Symbol other && Equals(other);
        public override int GetHashCode()
        {
            // Ordinal string hash, consistent with reference equality since equal interned names
            // are one instance; a default Symbol's null Name hashes to 0.
            return Name?.GetHashCode() ?? 0;
        }
    }
}
