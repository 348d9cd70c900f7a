/*
 * xUnit tests that pin the helpers' visible behaviour: UTF-8 Base64 and its null error, RTF to
 * plain text, a sample check digit, digit-only checks, Base64 file writes and timestamped temp
 * files, stream round trip, type names, and NLog rows written to a fresh SQLite database.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using NLog;
using Xunit;

namespace Helper.Tests
{
    public class HelperTests
    {
        private readonly clsFileHelper files = new clsFileHelper();

        [Fact]
        public void Base64_EncodesUtf8AndBack()
        {
            Assert.Equal("R3LDvMOfZQ==", new Base64Helper { Base64 = "Grüße" }.GetBase64());
            Assert.Equal("Grüße", new Base64Helper { Base64Encoded = "R3LDvMOfZQ==" }.DecodeBase64());
            // These bytes are the UTF-8 form of the text, where ü and ß take two bytes each.
            Assert.Equal(new byte[] { 0x47, 0x72, 0xC3, 0xBC, 0xC3, 0x9F, 0x65 }, EncodeExtensions.DecodeBase642ByteArray("R3LDvMOfZQ=="));
            // Assert.Throws matches the exact type, so a null string must throw a plain Exception
            // with this message.
            Assert.Equal("String Base64 is null.", Assert.Throws<Exception>(() => ((string)null).DecodeBase64()).Message);
        }

        [Theory]
        [InlineData(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Arial;}}{\colortbl ;\red255\green0\blue0;}{\*\generator Writer;}\pard\f0\fs20 Hello {\b World}!\par Gr\'fc\'dfe\tab \u8364?\line 3 \{x\}\par}", "Hello World!\nGrüße\t€\n3 {x}\n")]
        [InlineData("", "")]
        [InlineData("{\\rtf1 a\r\nb\\u-3913?\\b0c\\\\}", "ab\uF0B7c\\")]
        public void RtfToText_GivesPlainText(string rtf, string text)
        {
            Assert.Equal(text, new Converter().RtfToText(rtf));
        }

        [Fact]
        public void Modulo10_GivesCheckDigitOfReference()
        {
            Assert.Equal(7, DivFnkt.modulo10("21000000000313947143000901"));
        }

        [Fact]
        public void IsNumeric_AcceptsDigitsOnly()
        {
            Assert.True(DivFnkt.IsNumeric("4711"));
            Assert.False(DivFnkt.IsNumeric("47a1"));
        }

        [Fact]
        public void Files_SaveAndReadBase64()
        {
            string temp = Path.GetTempPath(), file = Path.Combine(temp, Guid.NewGuid() + ".bin");
            Assert.True(files.SaveBase64ToFile("R3LDvMOfZQ==", file));
            Assert.Equal("R3LDvMOfZQ==", files.Base64FromFile(file));

            string saved = files.save_temp_file("R3LDvMOfZQ==", "4711", temp, "txt");
            // Path.GetTempPath ends with a separator, so the rest is the name: 14 digits, an
            // underscore, the id and the extension.
            Assert.Matches(@"^\d{14}_4711\.txt$", saved.Substring(temp.Length));
            // The file holds the decoded text, not the Base64 string.
            Assert.Equal("Grüße", File.ReadAllText(saved));

            // Invalid Base64 gives an empty path here and false below instead of an exception.
            Assert.Equal("", files.save_temp_file("no base64!", "4711", temp, "txt"));
            Assert.False(files.SaveBase64ToFile("no base64!", file));
        }

        [Fact]
        public void GenerateStreamFromString_ReadsBack()
        {
            Assert.Equal("Grüße", new StreamReader(files.GenerateStreamFromString("Grüße")).ReadToEnd());
        }

        [Fact]
        public void NameOf_GivesTypeName()
        {
            Assert.Equal("Converter", new Converter().NameOf());
        }

        [Fact]
        public void LogConfig_WritesRowsToDatabase()
        {
            string db = "Data Source=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            using var connection = new SqliteConnection(db);
            connection.Open();
            // The database file is new for each run, so no table has to be dropped first.
            new SqliteCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Nlog.sql")), connection).ExecuteNonQuery();
            NLogHelper.DBProvider = "Microsoft.Data.Sqlite.SqliteConnection, Microsoft.Data.Sqlite";
            NLogHelper.ConnectionString = db;

            Logger logger = LogManager.GetLogger("TestLogger");
            NLogHelper.LogConfig(ref logger);
            logger.Info("info text");
            logger.Error("error text");

            // Origin must name the test method with its class, not the logger.
            string origin = GetType().FullName + "." + nameof(LogConfig_WritesRowsToDatabase);
            using var reader = new SqliteCommand("SELECT Origin, Message, LogLevel, UserID, LogDate IS NOT NULL FROM Nlog ORDER BY Id", connection).ExecuteReader();
            foreach (var expected in new[] { "info text|Info", "error text|Error" })
            {
                Assert.True(reader.Read());
                // UserID holds the logger name, and the last column checks that LogDate was
                // filled.
                Assert.Equal($"{origin}|{expected}|TestLogger|1", $"{reader[0]}|{reader[1]}|{reader[2]}|{reader[3]}|{reader[4]}");
            }
            Assert.False(reader.Read());
        }
    }
}
