using System;
using System.Windows.Forms;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis.SpectralMeasurements;


/// <summary>
/// Settings behind the shown reading. Each option is kept both as a value (Function, Range, Speed)
/// and as an Index, so the value and the matching list position must be updated together.
/// </summary>
struct _DisplayParameter_
{
    public int Function;
    public int FunctionIndex;

    public int Range;
    public int RangeIndex;

    public int Speed;
    public int SpeedIndex;

    public bool AutoRange;
    public bool AutoZero;
    public int AutoZeroIndex;
    public bool InputR;
    public int InputRIndex;

    public int FreqInputJack;
    public bool FreqTimeOut;

    public bool RelEnable;
    public double RelValue;
    /// <summary>
    /// RelValue and TrigDelay each have a Backup copy, which gives a place to keep the earlier
    /// number while the live one changes.
    /// </summary>
    public double RelValueBackup;
    public bool RelAuto;
    public bool TrigAuto;
    public double TrigDelay;
    public double TrigDelayBackup;

    public bool FilterEnable;
    public int FilterType;
    public int FilterCount;

    public double SampleTime;
    public int FunctionChangeDelay;
    public bool FirstChangeFlag;

    public  double Value;
    public String ValueString;
    public String UnitString;
    public String OriginalValueString;
    public String OriginalUintString;
}
/// <summary>
/// Instrument setup for the primary and secondary channels. The null values and comparator limits
/// are doubles; every other field is an int, the trigger delays in milliseconds.
/// </summary>
struct _SetupParameter_
{
    // 1ch
    public int PriFunction;					// 親側ファンクション
    public int PriRange;					// 親側レンジ
    public int PriAutoRange;				// 親側オートレンジ
    public int PriAutoRangeOnce;			// 親側ワンスオートレンジ
    public int PriSpeed;					// 親側速度
    public int PriAutoZero;					// 親側オートゼロ
    public int PriInputR;					// 親側入力r/f

    // 2ch
    public int SecFunction;					// 子側ファンクション
    public int SecRange;					// 子側レンジ
    /// <summary>
    /// SecFunctionOff exists only for the secondary channel; the primary side has no matching
    /// field.
    /// </summary>
    public int SecFunctionOff;				// 子側ファンクションオフ
    public int SecAutoRange;				// 子側オートレンジ
    public int SecAutoRangeOnce;			// 子側ワンスオートレンジ
    public int SecSpeed;					// 子側速度
    public int SecAutoZero;					// 子側オートゼロ
    public int SecInputR;					// 子側入力r/f

    // トリガコンフィグ
    public int PriTrigDelayAuto;			// 親側トリガディレイ
    public int SecTrigDelayAuto;			// 子側トリガディレイ

    public int PriTrigDelayValue;			// 親側トリガディレイ値
    public int SecTrigDelayValue;			// 子側トリガディレイ値

    // Ratio-Nullconfig
    public int PriNullState;				// 親側NullState
    public int SecNullState;				// 子側NullState
    public double PriNullValue;				// 親側NullValue
    public double SecNullValue;				// 子側NullValue
    public int PriNullValueOnce;			// 親側NullValueOneTime
    public int SecNullValueOnce;			// 子側NullValueOneTime

    // 数学部
    public int MathFunction;				// 数学ファンクション
    /// <summary>
    /// The index selects a reference, not the reference value itself.
    /// </summary>
    public int dBmRefIndex;					// ref rf

    // コンパレータ状態
    public double CompLowValue;
    public double CompHighValue;

    // フィルタ部
    // 1ch
    public int PriFilterEnable;				// 親側フィルタ
    public int SecFilterEnable;				// 子側フィルタ

    // 2ch
    public int PriFilterType;				// 親側フィルタタイプ
    public int SecFilterType;				// 子側フィルタタイプ

    // 3ch
    public int PriFilterCount;				// 親側フィルタカウント
    public int SecFilterCount;				// 子側フィルタカウント
}
