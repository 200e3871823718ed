/*
 * Stores the outcome of an update run as an indented JSON file, and can later read that file back
 * or delete it. TryWrite, TryRead and Clear all fall back to the same DefaultPath and share one
 * serializer setup, so a file written with defaults is found and parsed with defaults. None of the
 * three lets an exception escape: a failed write returns false, a failed read returns null, and a
 * failed delete does nothing.
 */
namespace DrasaVan.Licensing.Updates;

using System.Text.Json;
using System.Text.Json.Serialization;
using System;
using System.IO;

/// <summary>
/// The result file the updater may leave behind for the main app to report on its next start.
/// </summary>
public sealed record UpdateResult(
    [property: JsonPropertyName("correlationId")] string CorrelationId,
    [property: JsonPropertyName("fromVersion")] string FromVersion,
    [property: JsonPropertyName("toVersion")] string ToVersion,
    [property: JsonPropertyName("exitCode")] int ExitCode,
    [property: JsonPropertyName("step")] UpdateStep Step,
    [property: JsonPropertyName("timestampUtc")] DateTime TimestampUtc,
    [property: JsonPropertyName("logFile")] string LogFile = null)
{
    /// <summary>
    /// Both conditions must hold, so a zero exit code at any step before Done still counts as
    /// failure. JsonIgnore keeps this computed value out of the file.
    /// </summary>
    [JsonIgnore]
    public bool Succeeded => ExitCode == 0 && Step == UpdateStep.Done;

	/// <summary>
	/// With no directory given, the file goes into a two-level folder under the user's local
	/// application data. The file name is appended in either case.
	/// </summary>
	public static string DefaultPath(string logDirectory = null) => Path.Combine(logDirectory ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StringDecoder.Decode(new byte[]{216, 69, 173, 240, 132, 255, 218, 228, 151, 220}, new byte[]{136, 36, 221, 149, 246, 175, 182, 133, 249, 185, 173, 99, 234, 96, 74, 207}), StringDecoder.Decode(new byte[]{87, 127, 148, 173}, new byte[]{59, 16, 243, 222, 109, 155, 78, 160, 132, 8, 203, 96, 13, 174, 226, 241})), StringDecoder.Decode(new byte[]{60, 78, 56, 104, 73, 211, 79, 49, 78, 70, 224, 56, 175, 170, 126, 165, 38, 80}, new byte[]{73, 62, 92, 9, 61, 182, 98, 67, 43, 53, 149, 84, 219, 132, 20, 214}));

	/// <summary>
	/// Writes the file to a temporary name first and then moves it over the target.
	/// </summary>
	public bool TryWrite(string path = null)
	{
        try
        {
            string resultPath = path ?? DefaultPath();
            string directoryName = Path.GetDirectoryName(resultPath);
            if (!string.IsNullOrEmpty(directoryName))
            {
                // This is skipped for a bare file name, which then resolves against the current
                // directory.
                Directory.CreateDirectory(directoryName);
            }
            string tempPath = resultPath + StringDecoder.Decode(new byte[]{236, 192, 118, 71}, new byte[]{194, 180, 27, 55, 98, 50, 233, 103, 210, 147, 20, 74, 197, 245, 224, 207});
            File.WriteAllText(tempPath, JsonSerializer.Serialize(this, Options));
            // The target is replaced only after the whole JSON has been written, so a reader never
            // finds a half-written result at the real path.
            File.Move(tempPath, resultPath, overwrite: true);
            return true;
        }
        catch
        {
            // A failure here can leave the temporary file behind.
            return false;
        }
    }

    /// <summary>
    /// Returns null when the file is missing, unreadable or malformed, so callers cannot tell these
    /// cases apart.
    /// </summary>
    public static UpdateResult TryRead(string path = null)
	{
        try
        {
            string resultPath = path ?? DefaultPath();
            if (!File.Exists(resultPath))
            {
                return null;
            }
            return JsonSerializer.Deserialize<UpdateResult>(File.ReadAllText(resultPath), Options);
        }
        catch
        {
            return null;
        }
    }

	public static void Clear(string path = null)
	{
        try
        {
            string resultPath = path ?? DefaultPath();
            if (File.Exists(resultPath))
            {
                File.Delete(resultPath);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// The string enum converter writes Step by its name rather than its number, and reading relies
    /// on the same converter.
    /// </summary>
    private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
	{
		WriteIndented = true,
		Converters = { new JsonStringEnumConverter() }
	};
}
