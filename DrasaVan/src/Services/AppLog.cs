/*
 * Provides the app-wide logging entry point, which writes to files in a directory under Paths.Root
 * through Serilog behind a Microsoft.Extensions.Logging factory. Initialize builds the shared
 * static factory, CreateLogger hands out loggers from it, and Shutdown disposes it. Whenever the
 * factory is null, because Initialize was not called, failed or was undone by Shutdown, callers
 * get a no-op logger instead of an exception. Loggers are resolved at the moment CreateLogger is
 * called, so a logger taken before Initialize stays a no-op for good.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.Logging;
using DrasaVan.Core;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Sinks.File;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace DrasaVan.Services;

/// <summary>
/// 统一日志门面：写按天滚动的日志文件。
/// 磁盘不可写时降级到 NullLogger（永不抛异常）。
/// </summary>
public static class AppLog
{
    /// <summary>
    /// Null means logging is off; it is shared by every CreateLogger call and reset by Initialize
    /// and Shutdown.
    /// </summary>
    private static ILoggerFactory? _factory;

    public static string Directory { get; } = Path.Combine(Paths.Root, StringDecoder.Decode([14, 142, 135, 20], [98, 225, 224, 103, 153, 25, 220, 151, 155, 185, 143, 135, 246, 77, 22, 32]));

    public static void Initialize(bool debug = false)
    {
        try
        {
            System.IO.Directory.CreateDirectory(Directory);
            // The sink accepts every level, so the debug flag alone sets the floor. Files roll
            // daily and also at 10485760 bytes (10 × 1024 × 1024). Only 14 files are kept, shared
            // mode allows writes from more than one process, and data is flushed every second.
            Serilog.ILogger serilog = new LoggerConfiguration().MinimumLevel.Is(debug ? LogEventLevel.Debug : LogEventLevel.Information).WriteTo.File(Path.Combine(Directory, StringDecoder.Decode([213, 7, 82, 129, 53, 23, 151, 161, 40, 246, 88, 142, 90, 10, 78], [165, 102, 34, 228, 71, 103, 251, 192, 70, 147, 117, 160, 54, 101, 41, 100])), LogEventLevel.Verbose, StringDecoder.Decode([28, 42, 77, 73, 223, 88, 203, 25, 247, 206, 176, 45, 23, 123, 29, 11, 2, 8, 65, 72, 128, 94, 140, 5, 186, 197, 217, 13, 31, 41, 5, 34, 36, 17, 74, 80, 223, 83, 203, 5, 186, 197, 199, 7, 25, 40, 7, 32, 2, 68, 72, 78, 199, 80, 241, 29, 237, 242, 227, 12, 15, 38, 29, 2, 31, 29, 65, 84, 206, 66, 208, 22, 231], [103, 126, 36, 36, 186, 43, 191, 120, 154, 190, 138, 98, 106, 91, 102, 71]), null, 10485760L, null, shared: true, flushToDiskInterval: TimeSpan.FromSeconds(1.0), rollingInterval: RollingInterval.Day, rollOnFileSizeLimit: true, retainedFileCountLimit: 14).CreateLogger();
            // With dispose: true, disposing the factory also disposes the Serilog logger and
            // closes the file.
            _factory = LoggerFactory.Create(builder => builder.AddSerilog(serilog, dispose: true));
        }
        catch
        {
            // Any failure here, such as an unwritable directory, leaves logging off rather than
            // stopping startup.
            _factory = null;
        }
    }

    public static ILogger CreateLogger<T>()
    {
        return (ILogger?)_factory?.CreateLogger<T>() ?? NullLogger.Instance;
    }

    public static ILogger CreateLogger(string categoryName)
    {
        return _factory?.CreateLogger(categoryName) ?? NullLogger.Instance;
    }

    public static void Shutdown()
    {
        try
        {
            // Dispose errors are swallowed so that shutdown always completes, and the factory is
            // cleared either way.
            _factory?.Dispose();
        }
        catch
        {
        }

        _factory = null;
    }

    public static void OpenDirectory()
    {
        try
        {
            // The directory is created first so that the shell has an existing folder to open.
            System.IO.Directory.CreateDirectory(Directory);
            Process.Start(new ProcessStartInfo(Directory) { UseShellExecute = true });
        }
        catch
        {
        }
    }

    /// <summary>
    /// Stands in when no factory exists. IsEnabled returns false, so callers that check it skip
    /// building messages.
    /// </summary>
    private sealed class NullLogger : ILogger
    {
        public static readonly NullLogger Instance = new NullLogger();

        public IDisposable? BeginScope<TState>(TState state) where TState : notnull
        {
            return null;
        }

        public bool IsEnabled(LogLevel logLevel)
        {
            return false;
        }

        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
        {
        }
    }
}
