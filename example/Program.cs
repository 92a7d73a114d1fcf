using System;
using Belvorix.CodeAnalysis;

// Grows a range over a few positions, then asks it about another range and prints the values.
var range = CodeRange.Missing
    .Expand(new CodePosition(4, 7))
    .Expand(new CodePosition(3, 40))
    .Expand(new CodePosition(3, 52));
var call = new CodeRange(new CodePosition(3, 45), new CodePosition(4, 2));

Console.WriteLine(range);
Console.WriteLine($"Contains {call}: {range.Contains(call)}");
Console.WriteLine($"Position: {new CodePosition(3, 45)}");
Console.WriteLine($"Missing symbol: {Symbol.Missing}");
Symbol name = "count";
var read = new Symbol(string.Concat("cou", "nt"));
Console.WriteLine($"{name} == {read}: {name == read}");
