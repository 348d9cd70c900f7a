/*
 * Runs each helper once on sample values and prints the results: Base64 round trip, RTF to text,
 * check digit, file writes in the temp folder, then NLog logging into an SQLite file whose rows
 * are read back.
 */
using System;
using System.IO;
using Helper;
using Microsoft.Data.Sqlite;
using NLog;

// The plain text goes into the Base64 property, and its encoded form is reused by the file calls
// below.
var base64 = new Base64Helper { Base64 = "Grüße aus Zürich" }.GetBase64();
Console.WriteLine($"Base64: {base64} -> {base64.DecodeBase64()}");
Console.WriteLine($"RtfToText: {new Converter().RtfToText(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 Sch\'f6ne {\b Gr\'fc\'dfe}\par \u8364? 5\tab ok}")}");
Console.WriteLine($"modulo10(\"21000000000313947143000901\"): {DivFnkt.modulo10("21000000000313947143000901")}");
Console.WriteLine($"IsNumeric(\"4711\"): {DivFnkt.IsNumeric("4711")}, IsNumeric(\"47a1\"): {DivFnkt.IsNumeric("47a1")}");

var files = new clsFileHelper();
string temp = Path.GetTempPath(), file = Path.Combine(temp, "helper-example.txt");
Console.WriteLine($"SaveBase64ToFile: {files.SaveBase64ToFile(base64, file)}, Base64FromFile: {files.Base64FromFile(file)}");
string saved = files.save_temp_file(base64, "4711", temp, "txt");
Console.WriteLine($"save_temp_file: {saved}, Base64FromFile: {files.Base64FromFile(saved)}");
Console.WriteLine($"GenerateStreamFromString: {new StreamReader(files.GenerateStreamFromString("Hallo Stream")).ReadToEnd()}");
Console.WriteLine($"NameOf: {files.NameOf()}");

string db = "Data Source=" + Path.Combine(temp, "helper-example.db");
using var connection = new SqliteConnection(db);
connection.Open();
// Dropping the table first lets reruns start from an empty Nlog table before the script from the
// program folder creates it again.
new SqliteCommand("DROP TABLE IF EXISTS Nlog;" + File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Nlog.sql")), connection).ExecuteNonQuery();
// These are set before LogConfig so that the rows logged below land in this SQLite file and can be
// read back.
NLogHelper.DBProvider = "Microsoft.Data.Sqlite.SqliteConnection, Microsoft.Data.Sqlite";
NLogHelper.ConnectionString = db;
Logger logger = LogManager.GetLogger("Example");
NLogHelper.LogConfig(ref logger);
logger.Info("Hallo Datenbank");
logger.Error("Fehler gemeldet");
using var reader = new SqliteCommand("SELECT Id, Origin, Message, LogLevel, UserID, LogDate FROM Nlog", connection).ExecuteReader();
while (reader.Read())
    Console.WriteLine($"Nlog row: {reader[0]} | {reader[1]} | {reader[2]} | {reader[3]} | {reader[4]} | {reader[5]}");
