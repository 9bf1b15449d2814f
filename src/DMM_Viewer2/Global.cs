/*
 * Holds process-wide static settings in one place: window and error text, number format, display
 * modes, data-log naming and start/end choices, and graph buffer sizes and scale limits. Fields
 * are read and written directly, with no locking or change notification.
 */
using System;

namespace DMM_Viewer2
{
    // Settings that Form1 reads and writes.
    static class Global
    {
        public static bool MenuOptionEnable = true, DataLogOptionEnable = true, DebugInformationFlag;
        /// <summary>
        /// DecNumberFormat is a .NET custom format with three fixed decimals, so 1.23456 formats as
        /// "1.235". EngCode is a culture name.
        /// </summary>
        public static string WindowVersionString, PersonalFilePath, ErrorMessageCaption = "Error", DecNumberFormat = "0.000", EngCode = "en-US";

        public static int MeasureDisplayMode = 1;           // Graph=0, Data=1, DataGraph=2
        public static int ValueDisplayMode = 0;             // Value=0, Limit=1
        public static bool MinMaxDisplayFlag, DataGridViewNoViewFlag;

        // データログ
        public static int SaveFileNameMode = 0;             // 0:カウンタ番号, 1:収集時間, 2:指定
        /// <summary>
        /// Form1 also uses this default as the initial text of the file-name box.
        /// </summary>
        public static string SaveFileName = "DMM";
        public static int DataLogStartMode;                 // 0:今, 1:時間, 2:外部トリガー
        /// <summary>
        /// Stays DateTime.MinValue until something assigns it.
        /// </summary>
        public static DateTime DataLogStartTime;
        public static int DataLogEndMode;                   // 0:収集回数, 1:収集時間, 2:手動
        public static int DataLogIntervalTime = 1;          // 秒
        public static int DataLogSampleCount = 10;
        public static int DataLogDurationTime = 60;         // 秒

        // グラフ
        public static int GraphViewBufferSize = 1000;
        public static int GraphLogViewBufferSize = 100;
        public static int GraphViewBufferMaxNumber = 10000;
        public static int HistogramBinsNumber = 10;
        public static bool GraphXScaleDisplayTimeEnable, GraphXScaleDisplayTimeFlag;
        public static double GraphXScaleLowScale, GraphXScaleHighScale;
        public static double GraphPriYScaleLowScale, GraphPriYScaleHighScale;
        public static double GraphSecYScaleLowScale, GraphSecYScaleHighScale;
    }
}
