/*
 * Lets CsvHelper keep a whole object in one CSV field as JSON, reading it into T and writing it by
 * its runtime type, with Globals.JsonOptions used both ways.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.TypeConversion;
using Prisarix.Core.Setting;
using System.Text.Json;

namespace Prisarix.Utilities;
public class JsonConverter<T> : DefaultTypeConverter {

    public override object? ConvertFromString(string? text, IReaderRow row, MemberMapData memberMapData) {

        // A null field makes Deserialize throw, while the text null gives null for a reference
        // type T.
        return JsonSerializer.Deserialize<T>(text!, Globals.JsonOptions);
    }
    public override string? ConvertToString(object? value, IWriterRow row, MemberMapData memberMapData) {

        // A null value is written as the text null, which reads back as null.
        return JsonSerializer.Serialize(value, Globals.JsonOptions);
    }
}
