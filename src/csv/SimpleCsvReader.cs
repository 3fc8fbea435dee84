/*
 * Reads delimited text with TextFieldParser and yields each record as a string array. Overloads
 * without an encoding pass the Encoding property, and overloads given a null encoding fall back to
 * it. Delimiters is applied to each new parser.
 */
using Microsoft.VisualBasic.FileIO;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ZalriTra.IxmeVik.CSV
{
    public class SimpleCsvReader : ISimpleCsvReader
    {
        public Encoding Encoding { get; set; }
        public string[] Delimiters { get; set; } = new[] { "," };

        public SimpleCsvReader(Encoding defaultEncoding = default)
        {
            // On .NET Core and later, GetEncoding cannot return legacy code pages until this
            // provider is registered.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Encoding = defaultEncoding ?? Encoding.GetEncoding(932); // Shift-JIS.
        }

        public IEnumerable<string[]> ReadFile(string path)
        {
            return ReadFile(path, Encoding);
        }
        public IEnumerable<string[]> ReadFile(string path, Encoding encoding)
        {
            // Because this is an iterator, the file opens only when enumeration starts and closes
            // when enumeration ends or is disposed.
            using var parser = new TextFieldParser(path, encoding ?? Encoding);
            parser.Delimiters = Delimiters;
            while (!parser.EndOfData)
                yield return parser.ReadFields();
        }
        public IEnumerable<string[]> ReadFile(Stream stream)
        {
            return ReadFile(stream, Encoding);
        }
        public IEnumerable<string[]> ReadFile(Stream stream, Encoding encoding)
        {
            using var parser = new TextFieldParser(stream, encoding ?? Encoding);
            parser.Delimiters = Delimiters;
            while (!parser.EndOfData)
                yield return parser.ReadFields();
        }
    }
}
