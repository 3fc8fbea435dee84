/*
 * Prints every row of the CSV file named by the first argument.
 */
using System;
using ZalriTra.IxmeVik.CSV;

foreach (var row in new SimpleCsvReader().ReadFile(args[0]))
    Console.WriteLine(string.Join(" | ", row));
