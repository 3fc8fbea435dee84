/*
 * Checks that SimpleCsvReader splits quoted fields correctly from both files and streams. It is
 * tested under its default encoding, an encoding passed per call, and encodings or delimiters set
 * on the reader itself. Each case compares the result with the same two expected rows.
 */
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;
using Xunit;
using ZalriTra.IxmeVik.CSV;

public class SimpleCsvReaderTests
{
    /// <summary>
    /// The quoted first field holds a comma, so a quote-aware reader yields two fields per line,
    /// not three.
    /// </summary>
    const string Text = "\"日本,語\",x\n県,y\n";
    static readonly string[][] Rows = { new[] { "日本,語", "x" }, new[] { "県", "y" } };

    static string Write(byte[] bytes)
    {
        var path = Path.GetTempFileName();
        File.WriteAllBytes(path, bytes);
        return path;
    }

    [Fact]
    public void ReadsShiftJisFileWithDefaults()
    {
        ISimpleCsvReader reader = new SimpleCsvReader();
        // Code page 932 bytes must decode without naming any encoding.
        Assert.Equal(Rows, reader.ReadFile(Write(Encoding.GetEncoding(932).GetBytes(Text))));
    }

    [Fact]
    public void ReadsFileInGivenEncodingOrReadersOnNull()
    {
        ISimpleCsvReader reader = new SimpleCsvReader();
        Assert.Equal(Rows, reader.ReadFile(Write(Encoding.UTF8.GetBytes(Text)), Encoding.UTF8));
        // A null encoding argument falls back to the reader's own Encoding property.
        Assert.Equal(Rows, reader.ReadFile(Write(reader.Encoding.GetBytes(Text)), null));
    }

    [Fact]
    public void ReadsStreamInReadersOrGivenEncoding()
    {
        ISimpleCsvReader reader = new SimpleCsvReader();
        // Without an encoding argument, the stream overload also decodes with the reader's
        // Encoding.
        Assert.Equal(Rows, reader.ReadFile(new MemoryStream(reader.Encoding.GetBytes(Text))));
        Assert.Equal(Rows, reader.ReadFile(new MemoryStream(Encoding.UTF8.GetBytes(Text)), Encoding.UTF8));
    }

    [Fact]
    public void UsesEncodingAndDelimitersSetOnReader()
    {
        var bytes = Encoding.UTF8.GetBytes(Text.Replace(',', ';'));
        ISimpleCsvReader reader = new SimpleCsvReader { Encoding = Encoding.UTF8, Delimiters = new[] { ";" } };
        // With ';' as the delimiter, the ';' inside the quoted field is kept as text, so the row
        // still has two fields.
        Assert.Equal(new[] { "日本;語", "x" }, reader.ReadFile(Write(bytes)).First());
        reader = new SimpleCsvReader(Encoding.UTF8) { Delimiters = new[] { ";" } };
        Assert.Equal(new[] { "県", "y" }, reader.ReadFile(new MemoryStream(bytes)).Last());
    }

    [Fact]
    public void UnclosedQuoteThrowsMalformedLine()
    {
        ISimpleCsvReader reader = new SimpleCsvReader();
        // ToList enumerates every row, so the unclosed-quote error is raised inside the lambda.
        Assert.Throws<MalformedLineException>(() => reader.ReadFile(new MemoryStream(reader.Encoding.GetBytes("\"a,b\n"))).ToList());
    }
}
