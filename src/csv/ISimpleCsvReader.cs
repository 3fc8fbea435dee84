/*
 * Declares a way to read delimited text into one string array per record. The source can be a
 * stream or a file path, and an optional encoding can be given for a single call.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZalriTra.IxmeVik.CSV
{
    /// <summary>
    /// CSVファイルを読むシンプルな手段を提供する。
    /// </summary>
    public interface ISimpleCsvReader
    {
        Encoding Encoding { get; set; }
        string[] Delimiters { get; set; }

        IEnumerable<string[]> ReadFile(Stream stream);
        IEnumerable<string[]> ReadFile(Stream stream, Encoding encoding);
        IEnumerable<string[]> ReadFile(string path);
        IEnumerable<string[]> ReadFile(string path, Encoding encoding);
    }
}
