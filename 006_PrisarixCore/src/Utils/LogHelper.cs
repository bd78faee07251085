/*
 * Sets up NLog so every level from Trace to Fatal goes as one JSON object per event to a file
 * under the user's ApplicationData folder. Logging can also be switched on or off globally.
 */
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using System;
using System.IO;

namespace Prisarix.Core.Utils;

public class LogHelper
{
    public LogHelper()
    {
    }

    public void SetLogHelper()
    {
        // ロギング設定の初期化
        var config = new LoggingConfiguration();

        var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        // ファイルターゲット設定の初期化
        var fileTarget = new FileTarget("file")
        {
            FileName = Path.Combine(appData, @"Prisarix\CustomerPro\Logs\") + "PrisarixPro.log",
            ArchiveAboveSize = 10 * 1024 * 1024, // 10 MBでアーカイブ
            ArchiveFileName = Path.Combine(appData, @"Prisarix\CustomerPro\Logs\") + "PrisarixPro.log",
            ArchiveSuffixFormat = "_{0}",
            MaxArchiveFiles = 5 // 最大5つのアーカイブファイルを保持
        };

        // JSON形式でログを出力する設定
        var jsonLayout = new JsonLayout();
        jsonLayout.Attributes.Add(new JsonAttribute("time", "${longdate}"));
        jsonLayout.Attributes.Add(new JsonAttribute("level", "${level}"));
        jsonLayout.Attributes.Add(new JsonAttribute("message", "${message}"));

        fileTarget.Layout = jsonLayout;

        // ターゲットを追加
        config.AddTarget(fileTarget);
        // The single Trace-to-Fatal rule sends all levels to the one file target.
        config.AddRule(LogLevel.Trace, LogLevel.Fatal, fileTarget);  // トレースからログを出力する

        // ロギング設定の適用
        LogManager.Configuration = config;
    }

    public void SetLogEnabled(bool isEnabledLog)
    {
        // The threshold overrides the rules without changing them: Off suppresses every logger,
        // and Trace lets the configured rules apply again.
        LogManager.GlobalThreshold = isEnabledLog ? LogLevel.Trace : LogLevel.Off;
    }
}
