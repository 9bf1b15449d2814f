/*
 * Drives a two-channel meter over a VISA message session from one Windows form. Form1_Load
 * registers each control's handler and sets the starting state; connecting opens the first
 * instrument resource and pushes each channel's settings through Send. While timer1 runs, each
 * tick queries READ? and passes each channel's value through Process, which handles settling after
 * a function change, the filter, the relative offset and dBm math. The tick then draws the
 * readout, appends a row to the paged data table and, outside data-only mode, extends the graph
 * and histogram. timer2 copies the newest row into a CSV log on its own schedule, and
 * DisplayParameter and SetupParameter hold the state that the handlers and the settings file
 * share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.IO.Ports;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Conversion;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Analysis.SpectralMeasurements;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Dsp.Filters;
using NationalInstruments.Analysis.Monitoring;
using NationalInstruments.Analysis.Statistics;
using NationalInstruments.VisaNS;
using NationalInstruments.Common;
using NationalInstruments.Common.Internal;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace DMM_Viewer2
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs once when the form opens: hides optional and debug UI, registers the handlers, then
        /// gives the controls their starting values. Handlers are registered before those values
        /// are set, so assignments such as the display-mode index, the end-mode radio button and
        /// the min/max check box run their handlers and apply the matching state.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            // メニューオプション表示
            if (Global.MenuOptionEnable == false)
            {
                // With the option menu off, the menu item is hidden and data logging is switched
                // off, which makes dataLogToolStripMenuItem_Click ignore clicks.
                optionToolStripMenuItem.Enabled = false;
                optionToolStripMenuItem.Visible = false;
                Global.DataLogOptionEnable = false;
            }

            // OSバージョン取得
            Global.WindowVersionString = GetOS();
            // The OS description goes to a status label that the debug block below hides.
            WindowVersionToolStripStatusLabel.Text = Global.WindowVersionString;

            // Stopwatch の周波数と高分解能の有無
            Stopwatch_Frequency = System.Diagnostics.Stopwatch.Frequency;
            // Stopwatch_Frequency is the tick rate that timer1_Tick divides MeasureStopwatch ticks
            // by to get seconds.
            Stopwatch_IsHighResolution = System.Diagnostics.Stopwatch.IsHighResolution;
            Timer_IsHighResolution = true;
            GetTimeModeFlag = 0;

            // デバッグ情報表示切替
            Global.DebugInformationFlag = false;
            // The flag is set false just above, so this block runs and hides the debug labels; the
            // path and threshold labels get the negation of the flag and so stay visible.
            if (Global.DebugInformationFlag == false)
            {
                TestToolStripStatusLabel.Visible = false;
                DebugToolStripStatusLabel.Visible = false;
                Debug1ToolStripStatusLabel.Visible = false;
                Debug2ToolStripStatusLabel.Visible = false;
                Debug3ToolStripStatusLabel.Visible = false;
                Debug4ToolStripStatusLabel.Visible = false;
                HiResToolStripStatusLabel.Visible = false;
                WindowVersionToolStripStatusLabel.Visible = false;
                PathToolStripStatusLabel.Visible = !Global.DebugInformationFlag;
                ThresholdToolStripStatusLabel.Visible = !Global.DebugInformationFlag;
            }
            // Both labels start empty; the threshold label is filled in limit mode, the path label
            // by the logger and by hovering over the file-name box.
            PathToolStripStatusLabel.Text = "";
            ThresholdToolStripStatusLabel.Text = "";

            // timer1 drives the reading loop and timer2 the CSV logger; Start starts them and Stop
            // stops them.
            timer1.Tick += new System.EventHandler(timer1_Tick);
            timer2.Tick += new System.EventHandler(timer2_Tick);

            // コネクトメニューイベント登録
            connectToolStripMenuItem.Click += new System.EventHandler(this.connectToolStripMenuItem_Click);

            // 終了メニューイベント登録
            exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);

            // スタート
            toolStripStartButton.Click += new System.EventHandler(this.toolStripStartButton_Click);

            // ストップ
            toolStripStopButton.Click += new System.EventHandler(this.toolStripStopButton_Click);

            // 保存
            saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);

            // ロード
            loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);

            // データログ
            dataLogToolStripMenuItem.Click += new System.EventHandler(this.dataLogToolStripMenuItem_Click);

            // 表示モード コンボボックス SelectedIndexChanged 表示モードを選択したとき
            DispModeToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.DispModeToolStripComboBox_SelectedIndexChanged);

            // 監視 コンボボックス SelectedIndexChanged 監視を選択したとき
            ValueDisplayModeToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.ValueDisplayModeToolStripComboBox_SelectedIndexChanged);

            // インターバル_時間 数値UpDown ValueChanged 時間を選択したとき
            LogIntervalHourNumericUpDown.ValueChanged += new System.EventHandler(this.LogIntervalHourNumericUpDown_ValueChanged);

            // インターバル_時間 数値UpDown Leave テキストボックスがフォーカスを失ったとき
            LogIntervalHourNumericUpDown.Leave += new System.EventHandler(this.LogIntervalHourNumericUpDown_Leave);

            // インターバル_分 数値UpDown ValueChanged 分を選択したとき
            LogIntervalMinNumericUpDown.ValueChanged += new System.EventHandler(this.LogIntervalMinNumericUpDown_ValueChanged);

            // インターバル_分 数値UpDown Leave テキストボックスがフォーカスを失ったとき
            LogIntervalMinNumericUpDown.Leave += new System.EventHandler(this.LogIntervalMinNumericUpDown_Leave);

            // インターバル_秒 数値UpDown ValueChanged 秒を選択したとき
            LogIntervalSecNumericUpDown.ValueChanged += new System.EventHandler(this.LogIntervalSecNumericUpDown_ValueChanged);

            // インターバル_秒 数値UpDown Leave テキストボックスがフォーカスを失ったとき
            LogIntervalSecNumericUpDown.Leave += new System.EventHandler(this.LogIntervalSecNumericUpDown_Leave);

            // ファイル名_カウント番号 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogCountNameRadioButton.CheckedChanged += new System.EventHandler(this.LogCountNameRadioButton_CheckedChanged);

            // ファイル名_収集時間 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogTimeNameRadioButton.CheckedChanged += new System.EventHandler(this.LogTimeNameRadioButton_CheckedChanged);

            // ファイル名_指定 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogManualNameRadioButton.CheckedChanged += new System.EventHandler(this.LogManualNameRadioButton_CheckedChanged);

            // スタート_今 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogIMMRadioButton.CheckedChanged += new System.EventHandler(this.LogIMMRadioButton_CheckedChanged);

            // スタート_時間 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogAtTimeRadioButton.CheckedChanged += new System.EventHandler(this.LogAtTimeRadioButton_CheckedChanged);

            // スタート_外部トリガー ラジオボタン CheckedChanged チェック状態が変わったとき
            LogExtTriggerRadioButton.CheckedChanged += new System.EventHandler(this.LogExtTriggerRadioButton_CheckedChanged);

            // 開始日付 日時ピッカー ValueChanged 値が変わったとき
            LogStartDateDateTimePicker.ValueChanged += new System.EventHandler(this.LogStartDateDateTimePicker_ValueChanged);

            // 収集回数 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogSampCountRadioButton.CheckedChanged += new System.EventHandler(this.LogSampCountRadioButton_CheckedChanged);

            // 収集回数 数値UpDown ValueChanged 収集回数を選択したとき
            LogSampCountNumericUpDown.ValueChanged += new System.EventHandler(this.LogSampCountNumericUpDown_ValueChanged);

            // 収集回数 数値UpDown Leave テキストボックスがフォーカスを失ったとき
            LogSampCountNumericUpDown.Leave += new System.EventHandler(this.LogSampCountNumericUpDown_Leave);

            // 収集時間 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogDurationRadioButton.CheckedChanged += new System.EventHandler(this.LogDurationRadioButton_CheckedChanged);

            // 収集時間_時間 数値UpDown ValueChanged 時間を選択したとき
            LogDurationHourNumericUpDown.ValueChanged += new System.EventHandler(this.LogDurationHourNumericUpDown_ValueChanged);

            // 収集時間_時間 数値UpDown Leave テキストボックスがフォーカスを失ったとき
            LogDurationHourNumericUpDown.Leave += new System.EventHandler(this.LogDurationHourNumericUpDown_Leave);

            // 収集時間_分 数値UpDown ValueChanged 分を選択したとき
            LogDurationMinNumericUpDown.ValueChanged += new System.EventHandler(this.LogDurationMinNumericUpDown_ValueChanged);

            // 収集時間_分 数値UpDown Leave テキストボックスがフォーカスを失ったとき
            LogDurationMinNumericUpDown.Leave += new System.EventHandler(this.LogDurationMinNumericUpDown_Leave);

            // 収集時間_秒 数値UpDown ValueChanged 秒を選択したとき
            LogDurationSecNumericUpDown.ValueChanged += new System.EventHandler(this.LogDurationSecNumericUpDown_ValueChanged);

            // 収集時間_秒 数値UpDown Leave テキストボックスがフォーカスを失ったとき
            LogDurationSecNumericUpDown.Leave += new System.EventHandler(this.LogDurationSecNumericUpDown_Leave);

            // 手動 ラジオボタン CheckedChanged チェック状態が変わったとき
            LogManualRadioButton.CheckedChanged += new System.EventHandler(this.LogManualRadioButton_CheckedChanged);

            // 表示ページ テキストボックス Leave テキストボックスがフォーカスを失ったとき
            LogViewPageToolStripTextBox.Leave += new System.EventHandler(this.LogViewPageToolStripTextBox_Leave);

            // 表示ページ テキストボックス KeyPress キー入力のとき
            LogViewPageToolStripTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LogViewPageToolStripTextBox_KeyPress);

            // 次ページを表示 ボタン Click 次ページを表示ボタンがクリックされたとき
            LogViewNextPageToolStripButton.Click += new System.EventHandler(this.LogViewNextPageToolStripButton_Click);

            // 前ページを表示 ボタン Click 前ページを表示ボタンがクリックされたとき
            LogViewPrevPageToolStripButton.Click += new System.EventHandler(this.LogViewPrevPageToolStripButton_Click);

            // 最初のページを表示 ボタン Click 最初のページを表示ボタンがクリックされたとき
            LogViewFirstPageToolStripButton.Click += new System.EventHandler(this.LogViewFirstPageToolStripButton_Click);

            // 最後のページを表示 ボタン Click 最後のページを表示ボタンがクリックされたとき
            LogViewLastPageToolStripButton.Click += new System.EventHandler(this.LogViewLastPageToolStripButton_Click);

            // 最大表示データ数 コンボボックス SelectedIndexChanged 最大表示データ数を選択したとき
            LogViewPageMaxNumberToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.LogViewPageMaxNumberToolStripComboBox_SelectedIndexChanged);

            // データログファイルを開く ボタン Click データログファイルを開くボタンがクリックされたとき
            LogOpenFileToolStripButton.Click += new System.EventHandler(this.LogOpenFileToolStripButton_Click);

            // 最小最大値表示
            DisplayMinMaxCheckBox.CheckedChanged += new System.EventHandler(this.DisplayMinMaxCheckBox_CheckedChanged);
            // Restarting min/max sets MinValue to +infinity and MaxValue to -infinity, which also
            // hides the min/max line until a new reading arrives.
            MinMaxReStartButton.Click += new System.EventHandler(this.MinMaxReStartButton_Click);

            // グラフ_最古と最新 ラジオボタン CheckedChanged チェック状態が変わったとき
            GraphRecentRadioButton.CheckedChanged += new System.EventHandler(this.GraphRecentRadioButton_CheckedChanged);

            // グラフ_バッファサイズ 数値UpDown ValueChanged グラフのバッファサイズを選択したとき
            GraphRecentBufferSizeNumericUpDown.ValueChanged += new System.EventHandler(this.GraphRecentBufferSizeNumericUpDown_ValueChanged);

            // グラフ_第一Y軸 自動スケール チェックボックス CheckedChanged チェック状態が変わったとき
            GraphPriYScaleAutoCheckBox.CheckedChanged += new System.EventHandler(this.GraphPriYScaleAutoCheckBox_CheckedChanged);

            // グラフ_X軸 自動スケール チェックボックス CheckedChanged チェック状態が変わったとき
            GraphPriXScaleAutoCheckBox.CheckedChanged += new System.EventHandler(this.GraphPriXScaleAutoCheckBox_CheckedChanged);

            // グラフ_X軸高目盛 テキストボックス KeyPress キー入力のとき
            GraphXScaleHighScaleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GraphXScaleHighScaleTextBox_KeyPress);

            // グラフ_X軸高目盛 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            GraphXScaleHighScaleTextBox.Leave += new System.EventHandler(this.GraphXScaleHighScaleTextBox_Leave);

            // グラフ_X軸低目盛 テキストボックス KeyPress キー入力のとき
            GraphXScaleLowScaleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GraphXScaleLowScaleTextBox_KeyPress);

            // グラフ_X軸低目盛 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            GraphXScaleLowScaleTextBox.Leave += new System.EventHandler(this.GraphXScaleLowScaleTextBox_Leave);

            // グラフ_第一Y軸高目盛 テキストボックス KeyPress キー入力のとき
            GraphPriYScaleHighScaleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GraphPriYScaleHighScaleTextBox_KeyPress);

            // グラフ_第一Y軸高目盛 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            GraphPriYScaleHighScaleTextBox.Leave += new System.EventHandler(this.GraphPriYScaleHighScaleTextBox_Leave);

            // グラフ_第一Y軸低目盛 テキストボックス KeyPress キー入力のとき
            GraphPriYScaleLowScaleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GraphPriYScaleLowScaleTextBox_KeyPress);

            // グラフ_第一Y軸低目盛 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            GraphPriYScaleLowScaleTextBox.Leave += new System.EventHandler(this.GraphPriYScaleLowScaleTextBox_Leave);

            // グラフ_第二Y軸 自動スケール チェックボックス CheckedChanged チェック状態が変わったとき
            GraphSecYScaleAutoCheckBox.CheckedChanged += new System.EventHandler(this.GraphSecYScaleAutoCheckBox_CheckedChanged);

            // グラフ_第二Y軸高目盛 テキストボックス KeyPress キー入力のとき
            GraphSecYScaleHighScaleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GraphSecYScaleHighScaleTextBox_KeyPress);

            // グラフ_第二Y軸高目盛 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            GraphSecYScaleHighScaleTextBox.Leave += new System.EventHandler(this.GraphSecYScaleHighScaleTextBox_Leave);

            // グラフ_第二Y軸低目盛 テキストボックス KeyPress キー入力のとき
            GraphSecYScaleLowScaleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GraphSecYScaleLowScaleTextBox_KeyPress);

            // グラフ_第二Y軸低目盛 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            GraphSecYScaleLowScaleTextBox.Leave += new System.EventHandler(this.GraphSecYScaleLowScaleTextBox_Leave);

            // 第一 ファンクション コンボボックス SelectedIndexChanged ファンクション変更
            PriFunctionComboBox.SelectedIndexChanged += new System.EventHandler(this.PriFunctionComboBox_SelectedIndexChanged);

            // 第一 レンジ コンボボックス SelectedIndexChanged PriレンジComboBox変更
            PriRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.PriRangeComboBox_SelectedIndexChanged);

            // 第一 オート ローレンジ ボタン Click オートボタン押下
            PriAutoOnceButton.Click += new System.EventHandler(this.PriAutoOnceButton_Click);

            // 第一 スピード コンボボックス SelectedIndexChanged スピード選択
            PriSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this.PriSpeedComboBox_SelectedIndexChanged);

            // 第一 オートゼロ コンボボックス SelectedIndexChanged オートゼロ
            PriAutoZeroComboBox.SelectedIndexChanged += new System.EventHandler(this.PriAutoZeroComboBox_SelectedIndexChanged);

            // 第一 入力インピーダンス コンボボックス SelectedIndexChanged 入力インピーダンス
            PriInputRComboBox.SelectedIndexChanged += new System.EventHandler(this.PriInputRComboBox_SelectedIndexChanged);

            // 第二 ファンクション コンボボックス SelectedIndexChanged ファンクション変更
            SecFunctionComboBox.SelectedIndexChanged += new System.EventHandler(this.SecFunctionComboBox_SelectedIndexChanged);

            // 第二 レンジ コンボボックス SelectedIndexChanged Secレンジ変更
            SecRangeComboBox.SelectedIndexChanged += new System.EventHandler(this.SecRangeComboBox_SelectedIndexChanged);

            // 第二 オート ローレンジ ボタン Click オートボタン押下
            SecAutoOnceButton.Click += new System.EventHandler(this.SecAutoOnceButton_Click);

            // 第二 スピード コンボボックス SelectedIndexChanged スピード選択
            SecSpeedComboBox.SelectedIndexChanged += new System.EventHandler(this.SecSpeedComboBox_SelectedIndexChanged);

            // 第二 オートゼロ コンボボックス SelectedIndexChanged オートゼロ
            SecAutoZeroComboBox.SelectedIndexChanged += new System.EventHandler(this.SecAutoZeroComboBox_SelectedIndexChanged);

            // 第二 入力インピーダンス コンボボックス SelectedIndexChanged 入力インピーダンス
            SecInputRComboBox.SelectedIndexChanged += new System.EventHandler(this.SecInputRComboBox_SelectedIndexChanged);

            // 第一 相対 チェックボックス CheckedChanged チェック状態が変わったとき
            PriRelativeCheckBox.CheckedChanged += new System.EventHandler(this.PriRelativeCheckBox_CheckedChanged);

            // 第二 相対 チェックボックス CheckedChanged チェック状態が変わったとき
            SecRelativeCheckBox.CheckedChanged += new System.EventHandler(this.SecRelativeCheckBox_CheckedChanged);

            // 第一 相対基準値 テキストボックス KeyPress キー入力のとき
            PriRelativeValueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PriRelativeValueTextBox_KeyPress);

            // 第一 相対基準値 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            PriRelativeValueTextBox.Leave += new System.EventHandler(this.PriRelativeValueTextBox_Leave);

            // 第二 相対基準値 テキストボックス KeyPress キー入力のとき
            SecRelativeValueTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SecRelativeValueTextBox_KeyPress);

            // 第二 相対基準値 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            SecRelativeValueTextBox.Leave += new System.EventHandler(this.SecRelativeValueTextBox_Leave);

            // 第一 相対基準値自動 チェックボックス CheckedChanged チェック状態が変わったとき
            PriRelativeAutoCheckBox.CheckedChanged += new System.EventHandler(this.PriRelativeAutoCheckBox_CheckedChanged);

            // 第二 相対基準値自動 チェックボックス CheckedChanged チェック状態が変わったとき
            SecRelativeAutoCheckBox.CheckedChanged += new System.EventHandler(this.SecRelativeAutoCheckBox_CheckedChanged);
            
            // 第一トリガー 自動
            PriTrigAutoCheckBox.CheckedChanged += new System.EventHandler(this.PriTrigAutoCheckBox_CheckedChanged);
            
            // 第一トリガー 遅延時間
            PriTrigDelayTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PriTrigDelayTextBox_KeyPress);
            // Leave applies the typed delay; the KeyPress handler registered just above calls the
            // same method on Enter.
            PriTrigDelayTextBox.Leave += new System.EventHandler(this.PriTrigDelayTextBox_Leave);
            
            // 第二トリガー 遅延時間
            SecTrigDelayTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SecTrigDelayTextBox_KeyPress);
            SecTrigDelayTextBox.Leave += new System.EventHandler(this.SecTrigDelayTextBox_Leave);

            // 計測表示 ピクチャーボックス Paint ピクチャーボックスを描画するとき
            DisplayPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.DisplayPictureBox_Paint);

            // 演算 演算対象
            MathFunctionComboBox.SelectedIndexChanged += new System.EventHandler(this.MathFunctionComboBox_SelectedIndexChanged);

            // 演算 dBm基準Ω
            dBmRefOhmComboBox.SelectedIndexChanged += new System.EventHandler(this.dBmRefOhmComboBox_SelectedIndexChanged);
            
            // 第一フィルタ 有効
            PriFilterCheckBox.CheckedChanged += new System.EventHandler(this.PriFilterCheckBox_CheckedChanged);

            // 第二フィルタ 有効
            SecFilterCheckBox.CheckedChanged += new System.EventHandler(this.SecFilterCheckBox_CheckedChanged);
            
            // 第一フィルタ　タイプ
            PriFilterTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.PriFilterTypeComboBox_SelectedIndexChanged);
            
            // 第二フィルタ　タイプ
            SecFilterTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.SecFilterTypeComboBox_SelectedIndexChanged);
            
            // 第一フィルタ　回数
            PriFilterCountNumericUpDown.ValueChanged += new System.EventHandler(this.PriFilterCountNumericUpDown_ValueChanged);
            // Leaving the count box reapplies the filter settings just as a value change does,
            // which clears that channel's filter buffer.
            PriFilterCountNumericUpDown.Leave += new System.EventHandler(this.PriFilterCountNumericUpDown_Leave);
            
            // 第二フィルタ　回数
            SecFilterCountNumericUpDown.ValueChanged += new System.EventHandler(this.SecFilterCountNumericUpDown_ValueChanged);
            SecFilterCountNumericUpDown.Leave += new System.EventHandler(this.SecFilterCountNumericUpDown_Leave);

            // 下限値チェック KeyPress キー入力のとき
            LowLimitTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.LowLimitTextBox_KeyPress);

            // 下限値チェック Leave テキストボックスがフォーカスを失ったとき
            LowLimitTextBox.Leave += new System.EventHandler(this.LowLimitTextBox_Leave);

            // 上限値チェック KeyPress キー入力のとき
            HighLimitTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HighLimitTextBox_KeyPress);

            // 上限値チェック Leave テキストボックスがフォーカスを失ったとき
            HighLimitTextBox.Leave += new System.EventHandler(this.HighLimitTextBox_Leave);

            // ファイル名 テキストボックス KeyPress キー入力のとき
            SaveFileNameTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SaveFileNameTextBox_KeyPress);

            // ファイル名 テキストボックス Leave テキストボックスがフォーカスを失ったとき
            SaveFileNameTextBox.Leave += new System.EventHandler(this.SaveFileNameTextBox_Leave);

            // ファイル名 テキストボックス TextChanged テキストボックスの文字列が変更されたとき
            SaveFileNameTextBox.TextChanged += new System.EventHandler(this.SaveFileNameTextBox_TextChanged);

            // ファイル名 テキストボックス MouseEnter マウスカーソルがテキストボックスの上にきたとき
            SaveFileNameTextBox.MouseEnter += new System.EventHandler(this.SaveFileNameTextBox_MouseEnter);

            // ヒストグラムのバッファサイズ 数値UpDown ValueChanged ヒストグラムバッファサイズを選択したとき
            HistogramRecentBufferSizeNumericUpDown.ValueChanged += new System.EventHandler(this.HistogramRecentBufferSizeNumericUpDown_ValueChanged);

            // ヒストグラムのビン数 数値UpDown ValueChanged ヒストグラムのビン数を選択したとき
            HistogramBinsNumericUpDown.ValueChanged += new System.EventHandler(this.HistogramBinsNumericUpDown_ValueChanged);

            // グラフ第一X軸カーソル移動ボタン Click ボタンがクリックされたとき
            PriXCursorToolStripButton.Click += new System.EventHandler(this.PriXCursorToolStripButton_Click);

            // グラフ第一X軸カーソル移動ボタン MouseUp
            PriXCursorToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(PriXCursorToolStripButton_MouseUp);

            // グラフ第一X軸パン移動ボタン Click ボタンがクリックされたとき
            PanXToolStripButton.Click += new System.EventHandler(this.PanXToolStripButton_Click);

            // グラフ第一X軸パン移動ボタン MouseUp
            PanXToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(PanXToolStripButton_MouseUp);

            // グラフ第一X軸ズーム移動ボタン Click ボタンがクリックされたとき
            ZoomXToolStripButton.Click += new System.EventHandler(this.ZoomXToolStripButton_Click);

            // グラフ第一X軸ズーム移動ボタン MouseUp
            ZoomXToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(ZoomXToolStripButton_MouseUp);

            // グラフ表示の拡大尺戻し移動ボタン Click
            ZoomOutToolStripButton.Click += new System.EventHandler(this.ZoomOutToolStripButton_Click);
            
            // 第一グラフ時間軸表示ボタン Click ボタンがクリックされたとき
            GraphTimeDispToolStripButton.Click += new System.EventHandler(this.GraphTimeDispToolStripButton_Click);

            // 第一グラフ時間軸表示ボタン MouseUp 時計表示切替
            GraphTimeDispToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GraphTimeDispToolStripButton_MouseUp);

            // ヒストグラム第一X軸カーソル移動ボタン Click ボタンがクリックされたとき
            HisPriXCursorToolStripButton.Click += new System.EventHandler(this.HisPriXCursorToolStripButton_Click);

            // ヒストグラム第一X軸カーソル移動ボタン MouseUp
            HisPriXCursorToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(HisPriXCursorToolStripButton_MouseUp);

            // ヒストグラム第一X軸パン移動ボタン Click ボタンがクリックされたとき
            HisPanXToolStripButton.Click += new System.EventHandler(this.HisPanXToolStripButton_Click);

            // ヒストグラム第一X軸パン移動ボタン MouseUp
            HisPanXToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(HisPanXToolStripButton_MouseUp);

            // ヒストグラム第一X軸ズーム移動ボタン Click ボタンがクリックされたとき
            HisZoomXToolStripButton.Click += new System.EventHandler(this.HisZoomXToolStripButton_Click);

            // ヒストグラム第一X軸ズーム移動ボタン MouseUp
            HisZoomXToolStripButton.MouseUp += new System.Windows.Forms.MouseEventHandler(HisZoomXToolStripButton_MouseUp);

            // ヒストグラム表示の拡大尺戻し移動ボタン Click
            HisZoomOutToolStripButton.Click += new System.EventHandler(this.HisZoomOutToolStripButton_Click);

            // XYグラフイベント
            waveformGraph1.XAxisRangeChanged += new NationalInstruments.UI.XAxisEventHandler(this.waveformGraph1_XAxisRangeChanged);
            // Cursor moves refresh the two cursor readouts; zoom and pan enable zoom-out and
            // switch the X axis to a fixed range.
            waveformGraph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.waveformGraph1_AfterMoveCursor);
            waveformGraph1.Zoom += new NationalInstruments.UI.ActionEventHandler(this.waveformGraph1_Zoom);
            waveformGraph1.Pan += new NationalInstruments.UI.ActionEventHandler(this.waveformGraph1_Pan);

            // 散布図XYグラフイベント
            scatterGraph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.scatterGraph1_AfterMoveCursor);
            // On the histogram graph, zoom and pan only enable its own zoom-out button.
            scatterGraph1.Zoom += new NationalInstruments.UI.ActionEventHandler(this.scatterGraph1_Zoom);
            scatterGraph1.Pan += new NationalInstruments.UI.ActionEventHandler(this.scatterGraph1_Pan);

            // ディレクトリを決める
            Global.PersonalFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            
            // GDI+オブジェクト(Graphics)と System.Draw.Graphics Object
            DisplayGraph = DisplayPictureBox.CreateGraphics();
            
            // 表示モード Graph=0, Data=1, DataGraph=2
            Global.MeasureDisplayMode = 1;
            // Assigning the index runs DispModeToolStripComboBox_SelectedIndexChanged, which
            // stores the mode, shows or hides the page toolbar and selects the tab.
            DispModeToolStripComboBox.SelectedIndex = Global.MeasureDisplayMode;
            // Selecting the stored value display mode runs its handler, which fills the threshold
            // label when the mode is 1.
            ValueDisplayModeToolStripComboBox.SelectedIndex = Global.ValueDisplayMode;

            // タブコントロール
            DataLogTabPage.Parent = DispTabControl;
            // Setting Parent adds each page to DispTabControl.
            GraphTabPage.Parent = DispTabControl;
            HistogramTabPage.Parent = DispTabControl;

            // 最古最新 GraphRecentBufferSizeNumericUpDown 
            GraphRecentBufferSizeNumericUpDown.Enabled = false;
            // The buffer-size boxes stay disabled until GraphRecentRadioButton is checked, whose
            // handler enables both.
            GraphRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;
            HistogramRecentBufferSizeNumericUpDown.Enabled = false;
            HistogramRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;

            // 時間軸
            Global.GraphXScaleDisplayTimeEnable = false;
            Global.GraphXScaleDisplayTimeFlag = false;
            // The clock-format button starts hidden and disabled; its click handler would toggle
            // the X labels between numeric and time-of-day formats.
            GraphTimeDispToolStripButton.Enabled = false;
            GraphTimeDispToolStripButton.Visible = false;

            // End mode 2 is manual, so the log runs until Stop; checking the radio button runs
            // EndMode, which disables the sample-count and duration inputs.
            Global.DataLogEndMode = 2;
            LogManualRadioButton.Checked = true;

            // ファイル名称初期状態
            if (Global.SaveFileNameMode < 2)   // (0:カウンタ番号, 1:収集時間, 2:指定)
            {
                // Modes 0 and 1 build the name themselves from a counter or a time stamp, so the
                // name box is editable only in mode 2.
                SaveFileNameTextBox.Enabled = false;
            }

            // データ表示の有無
            if (Global.MeasureDisplayMode > 0)    // Graph=0, Data=1, DataGraph=2
            {
                // The page toolbar is shown in every mode but 0, the modes that display the data
                // table.
                LogViewToolStrip.Visible = true;
            }
            else
            {
                LogViewToolStrip.Visible = false;
            }

            // Selecting the first page size runs
            // LogViewPageMaxNumberToolStripComboBox_SelectedIndexChanged, whose null check skips
            // ShowPage here because the tables are created further down.
            LogViewPageMaxNumberToolStripComboBox.SelectedIndex = 0; // 最大表示データ数

            // 日付時刻表示形式の書式指定文字列を設定する
            LogStartDateDateTimePicker.Format = DateTimePickerFormat.Custom;
            // The picker shows dates in DateTimeFormat; its text is parsed next as the initial
            // scheduled log start.
            LogStartDateDateTimePicker.CustomFormat = DateTimeFormat;

            try
            {
                // DateTime.Parse uses the current culture; text it cannot read lands in the catch
                // and leaves DataLogStartTime as it was.
                Global.DataLogStartTime = DateTime.Parse(LogStartDateDateTimePicker.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Global.ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // グラフ表示の最古最新値のミニマムマックス
            GraphRecentBufferSizeNumericUpDown.Minimum = 10;
            // Both buffer-size boxes accept from 10 up to GraphViewBufferMaxNumber readings.
            GraphRecentBufferSizeNumericUpDown.Maximum = Global.GraphViewBufferMaxNumber;
            HistogramRecentBufferSizeNumericUpDown.Minimum = 10;
            HistogramRecentBufferSizeNumericUpDown.Maximum = Global.GraphViewBufferMaxNumber;

            // ヒストグラムビン数
            HistogramBinsNumericUpDown.Value = Global.HistogramBinsNumber;

            // Min-Max 機能
            Global.MinMaxDisplayFlag = true;
            // The min/max line starts on; the assignment runs DisplayMinMaxCheckBox_CheckedChanged
            // when it changes the box.
            DisplayMinMaxCheckBox.Checked = Global.MinMaxDisplayFlag;

            // データ表
            MeasureTable = GetTable();
            // Two tables with the same six columns: MeasureTableCol keeps every row of the run,
            // and MeasureTable holds only the page on view and is what the grid binds to through
            // MeasureTableSource.
            MeasureTableCol = GetTable();
            MeasureTableSource.DataSource = MeasureTable;

            // 測定表示
            if (Global.DataGridViewNoViewFlag == false)
            {
                // The grid is a read-only view whose rows come only from AddRow, ShowPage and
                // OpenLogFile.
                dataGridView1.ReadOnly = true;
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.DataSource = MeasureTableSource;
                // Columns follow GetTable's order, No, Time, Primary, Unit, Secondary, Unit2, with
                // the value columns wider than the unit ones.
                dataGridView1.Columns[0].Width = 55;
                dataGridView1.Columns[1].Width = 110;
                dataGridView1.Columns[2].Width = 95;
                dataGridView1.Columns[3].Width = 30;
                dataGridView1.Columns[4].Width = 95;
                dataGridView1.Columns[5].Width = 30;
                // Sorting is off for every column, so the grid keeps each page in reading order.
                dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.RowHeadersWidth = 5;
                dataGridView1.Invalidate();
            }

            // The cursor readout labels take the colour of the cursor they report, and the value
            // boxes take the colour of the plot line.
            PriCursorValueLabel.ForeColor = XCursor1.Color;
            SecCursorValueLabel.ForeColor = XCursor2.Color;

            PriCursorValueTextBox.ForeColor = PriWaveformPlot.LineColor;
            SecCursorValueTextBox.ForeColor = SecWaveformPlot.LineColor;

            // Builds each channel's range list and enables or disables its controls from the
            // current Function, before any instrument is connected.
            AllFunctionDisplayChange(); // ファンクション切り替え（Veiw表示切替）

            // 設定ボタン不使用
            SetupGroupBox.Enabled = false;
            // MeasureToolStrip and InstrumentControl stay disabled until
            // connectToolStripMenuItem_Click enables them; IntervalPanel follows the data-log menu
            // check.
            MeasureToolStrip.Enabled = false;
            InstrumentControl.Enabled = false;
            IntervalPanel.Enabled = false;

            // グラフのX軸値に時刻を表示のチェック
            Global.GraphXScaleDisplayTimeFlag = false;
            // The flag was set false on the line before, so the X labels start numeric with
            // NumericFormat.
            if (Global.GraphXScaleDisplayTimeFlag)
            {
                waveformGraph1.XAxes[0].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, TimeFormat);
            }
            else
            {
                waveformGraph1.XAxes[0].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.Numeric, NumericFormat);
            }

            // グラフインタラクションモードを設定する
            waveformGraph1.InteractionMode = GraphInteractionModes.None;
            // No graph interaction until a cursor, pan or zoom button picks one; both graphs use
            // cross-shaped cursor points.
            waveformGraph1.Cursors[0].PointStyle = PointStyle.Cross;
            waveformGraph1.Cursors[1].PointStyle = PointStyle.Cross;
            scatterGraph1.InteractionMode = GraphInteractionModes.None;
            scatterGraph1.Cursors[0].PointStyle = PointStyle.Cross;

            // The X range starts at 0 and ends at the graph buffer size in graph-only mode, or at
            // the log-view buffer size otherwise.
            Global.GraphXScaleLowScale = 0;
            if (Global.MeasureDisplayMode == 0)   // Graph=0, Data=1, DataGraph=2
            {
                Global.GraphXScaleHighScale = Global.GraphViewBufferSize;
            }
            else
            {
                Global.GraphXScaleHighScale = Global.GraphLogViewBufferSize;
            }
            // Scale boxes are written with DecNumberFormat in the EngCode culture, the same
            // culture NumberLeave parses with, so ScaleLeave can read the text back.
            GraphXScaleLowScaleTextBox.Text = Global.GraphXScaleLowScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));
            GraphXScaleHighScaleTextBox.Text = Global.GraphXScaleHighScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));

            // Both Y axes get a -1 to 1 manual range, used only once auto scaling is turned off.
            Global.GraphPriYScaleLowScale = -1.0;
            Global.GraphPriYScaleHighScale = 1.0;
            GraphPriYScaleLowScaleTextBox.Text = Global.GraphPriYScaleLowScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));
            GraphPriYScaleHighScaleTextBox.Text = Global.GraphPriYScaleHighScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));

            Global.GraphSecYScaleLowScale = -1.0;
            Global.GraphSecYScaleHighScale = 1.0;
            GraphSecYScaleLowScaleTextBox.Text = Global.GraphSecYScaleLowScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));
            GraphSecYScaleHighScaleTextBox.Text = Global.GraphSecYScaleHighScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));

            // The buffer-size boxes follow the same mode choice as the X high scale.
            if (Global.MeasureDisplayMode == 0)   // Graph=0, Data=1, DataGraph=2
            {
                GraphRecentBufferSizeNumericUpDown.Value = Global.GraphViewBufferSize;
                HistogramRecentBufferSizeNumericUpDown.Value = Global.GraphViewBufferSize;
            }
            else
            {
                GraphRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;
                HistogramRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;
            }

            // X軸・Y軸スケールを自動設定
            WaveformXAxis.Mode = AxisMode.AutoScaleLoose;
            // All three axes start in loose auto scale, matching the checked auto boxes below,
            // which keep the manual scale boxes disabled.
            PriWaveformYAxis.Mode = AxisMode.AutoScaleLoose;
            SecWaveformYAxis.Mode = AxisMode.AutoScaleLoose;

            GraphPriXScaleAutoCheckBox.Checked = true;
            GraphPriYScaleAutoCheckBox.Checked = true;
            GraphXScaleLowScaleTextBox.Enabled = false;
            GraphXScaleHighScaleTextBox.Enabled = false;
            GraphPriYScaleLowScaleTextBox.Enabled = false;
            GraphPriYScaleHighScaleTextBox.Enabled = false;

            GraphSecYScaleAutoCheckBox.Checked = true;
            GraphSecYScaleLowScaleTextBox.Enabled = false;
            GraphSecYScaleHighScaleTextBox.Enabled = false;

        }

        /// <summary>
        /// Used for the start-time picker and for the time stamp on each CSV log row.
        /// </summary>
        const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";
        /// <summary>
        /// X-axis label format for time-of-day labels; NumericFormat below is the plain numeric
        /// one.
        /// </summary>
        const string TimeFormat = "HH:mm:ss";
        const string NumericFormat = "0";
        /// <summary>
        /// Function index that means the channel is off; it is also the last FunctionUnit entry,
        /// the empty unit.
        /// </summary>
        const int SecFunctionOff = 6;
        /// <summary>
        /// A reading at or above this value is shown as OL with a NaN value.
        /// </summary>
        const double OverRange = 9.9E+37;
        /// <summary>
        /// Unit per function index; Process puts an SI prefix in front of it.
        /// </summary>
        static readonly string[] FunctionUnit = { "V", "V", "A", "A", "Ohm", "Hz", "" };
        // Full scale of fixed range 0 and the number of fixed ranges, per function; FREQ has AUTO only.
        static readonly double[] RangeBase = { 0.1, 0.1, 0.01, 0.01, 100, 0 };
        static readonly int[] RangeCount = { 5, 5, 4, 4, 7, 0 };
        /// <summary>
        /// Seconds per reading for each speed index; the primary channel's value sets timer1's
        /// interval.
        /// </summary>
        static readonly double[] SampleTimes = { 0.1, 0.5, 1.0 };
        /// <summary>
        /// Reference resistance in ohms per dBmRefIndex, used by the dBm formula in Process.
        /// </summary>
        static readonly double[] dBmRefOhm = { 50, 75, 600 };
        /// <summary>
        /// Commands pushed for both channels on connect, in this order; Send picks each one's
        /// value, and any command not matched earlier gets the trigger-delay value.
        /// </summary>
        static readonly string[] SettingCommands = { "FUNC", "RANG", "SPEED", "AZER", "INPR", "TDEL" };
        /// <summary>
        /// Creates a new culture object on every access; used to format and parse the number boxes.
        /// </summary>
        static CultureInfo Eng => new CultureInfo(Global.EngCode);

        /// <summary>
        /// Stopwatch ticks per second, the divisor for elapsed time in timer1_Tick.
        /// </summary>
        long Stopwatch_Frequency;
        bool Stopwatch_IsHighResolution;
        bool Timer_IsHighResolution;
        int GetTimeModeFlag;
        /// <summary>
        /// Graphics of the display box, drawn on directly after each reading; Paint redraws through
        /// its own Graphics when the box is invalidated.
        /// </summary>
        Graphics DisplayGraph;
        internal DataTable MeasureTable, MeasureTableCol;
        /// <summary>
        /// Per-channel state, index 0 primary and 1 secondary. The elements are written in place
        /// without being created, so they are value types: a local copy (var p = ...) only reads,
        /// and Process takes a ref to write back.
        /// </summary>
        internal _DisplayParameter_[] DisplayParameter = new _DisplayParameter_[2];
        /// <summary>
        /// Shared settings: math mode, dBm reference, limits, and the Pri/Sec fields that SaveSetup
        /// and LoadSetup copy through reflection.
        /// </summary>
        internal _SetupParameter_ SetupParameter;
        MessageBasedSession Session;
        /// <summary>
        /// Runs from Start to Stop; its elapsed time fills the Time column.
        /// </summary>
        readonly System.Diagnostics.Stopwatch MeasureStopwatch = new System.Diagnostics.Stopwatch();
        /// <summary>
        /// Per-channel readings waiting for the averaging filter; cleared when the filter settings
        /// or the function change, and at each Start.
        /// </summary>
        readonly List<double>[] FilterBuffer = { new List<double>(), new List<double>() };
        /// <summary>
        /// Full plot history per channel. Each plotted tick adds to both lists, with NaN where the
        /// secondary is off or a reading is over range, so index i is the same reading in both.
        /// </summary>
        internal readonly List<double>[] GraphData = { new List<double>(), new List<double>() };
        /// <summary>
        /// Running extremes of primary values, reset to +infinity and -infinity, so MinValue
        /// greater than MaxValue means no reading yet.
        /// </summary>
        internal double MinValue, MaxValue;
        /// <summary>
        /// Latest LO, GO or HI result from Judgement, drawn only in limit mode.
        /// </summary>
        internal string Judge = "";
        /// <summary>
        /// One-based page of MeasureTableCol shown in the grid.
        /// </summary>
        internal int PageNumber = 1;
        /// <summary>
        /// Newest table row, read by the logger; null until the first primary reading of a run.
        /// </summary>
        object[] LastRow;
        /// <summary>
        /// Open CSV log, null while none is open; timer2_Tick opens it and CloseLog closes it.
        /// </summary>
        StreamWriter LogWriter;
        /// <summary>
        /// LogTicks counts timer2 ticks since the log file opened and drives the interval and
        /// duration; LogCount counts rows written.
        /// </summary>
        int LogTicks, LogCount;

        /// <summary>
        /// Seeds both channels with the first speed's sample time, auto zero on and the primary
        /// up-down's filter count, and sets the high limit to 1, so with the low limit at its zero
        /// default the limit window is 0 to 1.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            for (int ch = 0; ch < 2; ch++)
            {
                DisplayParameter[ch].SampleTime = SampleTimes[0];
                DisplayParameter[ch].AutoZero = true;
                DisplayParameter[ch].FilterCount = (int)PriFilterCountNumericUpDown.Value;
            }
            SetupParameter.CompHighValue = 1;
        }

        /// <summary>
        /// Stops reading and logging first, so the log file is closed before the session is
        /// released.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            toolStripStopButton_Click(this, e);
            Session?.Dispose();
            base.OnFormClosed(e);
        }

        string GetOS()
        {
            return Environment.OSVersion.ToString();
        }

        /// <summary>
        /// These column names are also the CSV header through LogHeader, so renaming one makes
        /// files written before the rename fail OpenLogFile's check.
        /// </summary>
        DataTable GetTable()
        {
            var table = new DataTable();
            foreach (string name in new[] { "No", "Time", "Primary", "Unit", "Secondary", "Unit2" }) table.Columns.Add(name);
            return table;
        }

        void ShowError(string message)
        {
            MessageBox.Show(message, Global.ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Refreshes both channels' controls; runs at load and after each function change,
        /// rebuilding both range lists.
        /// </summary>
        void AllFunctionDisplayChange()
        {
            FunctionDisplayChange(0, PriRangeComboBox, PriAutoOnceButton, PriInputRComboBox);
            FunctionDisplayChange(1, SecRangeComboBox, SecAutoOnceButton, SecInputRComboBox);
        }

        /// <summary>
        /// Rebuilds one channel's range list from its Function and enables only the controls that
        /// function uses.
        /// </summary>
        void FunctionDisplayChange(int ch, ComboBox range, Button autoOnce, ComboBox inputR)
        {
            int f = DisplayParameter[ch].Function;
            bool on = f != SecFunctionOff;
            // Each container beside the range box's own parent, under the same grandparent, is
            // enabled only while the channel is on; the range box and its row are handled below.
            foreach (Control row in range.Parent.Parent.Controls) if (row != range.Parent) row.Enabled = on;
            if (on)
            {
                // The list is AUTO followed by one entry per fixed range, each ten times the last.
                // For volts, base 0.1 and count 5 give 100mV, 1V, 10V, 100V, 1kV; frequency has
                // count 0 and gets AUTO only.
                var items = new List<string> { "AUTO" };
                for (int k = 0; k < RangeCount[f]; k++) items.Add(SiScale(RangeBase[f] * Math.Pow(10, k), out string prefix).ToString("0") + prefix + FunctionUnit[f]);
                range.Items.Clear();
                range.Items.AddRange(items.ToArray());
                // Restores the stored RangeIndex, which is 0 (AUTO) after a function change; the
                // selection runs RangeChange, which sends RANG.
                range.SelectedIndex = DisplayParameter[ch].RangeIndex;
            }
            // Range and auto-once need a fixed range table, which function 5 lacks; input
            // impedance applies only to function 0.
            range.Enabled = autoOnce.Enabled = on && f != 5;
            inputR.Enabled = on && f == 0;
        }

        /// <summary>
        /// Splits a value into a mantissa and an SI prefix in steps of 1000, the exponent clamped
        /// to -4..4 (p to T). Example 0.0123: log10 is -1.91, divided by 3 is -0.64, floor -1, so
        /// prefix m and mantissa 12.3. Zero keeps exponent 0 and no prefix.
        /// </summary>
        static double SiScale(double value, out string prefix)
        {
            int e = value == 0 ? 0 : Math.Max(-4, Math.Min(4, (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3)));
            // Index 4 is the space for no prefix, which Trim turns into an empty string.
            prefix = "pnum kMGT".Substring(e + 4, 1).Trim();
            return value / Math.Pow(1000, e);
        }

        /// <summary>
        /// The primary's unit becomes dBm when math mode 1 is on; otherwise, and always for the
        /// secondary, it is the function's unit without a prefix.
        /// </summary>
        string BaseUnit(int ch)
        {
            return ch == 0 && SetupParameter.MathFunction == 1 ? "dBm" : FunctionUnit[DisplayParameter[ch].Function];
        }

        // 計器との接続
        void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the connection: a live session is stopped and disposed; otherwise the first
            // VISA resource matching ?*INSTR is opened.
            string identity = null;
            if (Session != null)
            {
                // Stop runs first so any open log is closed while the session still exists.
                toolStripStopButton_Click(sender, e);
                Session.Dispose();
                Session = null;
            }
            else
            {
                try
                {
                    var resourceManager = ResourceManager.GetLocalManager();
                    // An empty resource list, like any open or query failure, ends in the catch,
                    // which drops the half-open session.
                    Session = resourceManager.Open(resourceManager.FindResources("?*INSTR")[0]);
                    // *IDN? returns the identification string shown in the title bar.
                    identity = Session.Query("*IDN?");
                    // Pushes all six settings for both channels, twelve writes, so the meter
                    // matches the form.
                    for (int ch = 0; ch < 2; ch++) foreach (string command in SettingCommands) Send(ch, command);
                }
                catch (Exception ex)
                {
                    Session?.Dispose();
                    Session = null;
                    ShowError(ex.Message);
                }
            }
            // The title and the enabled state of the measure and instrument controls follow
            // whether a session is now open.
            Text = Session == null ? "DMM_Viewer2" : "DMM_Viewer2 - " + identity;
            connectToolStripMenuItem.Checked = MeasureToolStrip.Enabled = InstrumentControl.Enabled = Session != null;
        }

        /// <summary>
        /// Writes one setting for one channel as command, channel number (1 or 2), space, value;
        /// channel 0 on function 4 sends FUNC1 4, and a 0.25 s trigger delay sends TDEL1 250.
        /// Without a session only the display is refreshed.
        /// </summary>
        void Send(int ch, string command)
        {
            // A copy of the element is enough here because Send only reads it.
            var p = DisplayParameter[ch];
            string value = command == "FUNC" ? (p.Function == SecFunctionOff ? "OFF" : p.Function.ToString())
                : command == "RANG" ? (p.AutoRange ? "AUTO" : p.Range.ToString())
                : command == "SPEED" ? p.Speed.ToString()
                : command == "AZER" ? (p.AutoZero ? "1" : "0")
                : command == "INPR" ? p.InputRIndex.ToString()
                : p.TrigAuto ? "AUTO" : Math.Round(p.TrigDelay * 1000).ToString(CultureInfo.InvariantCulture);
            Session?.Write(command + (ch + 1) + " " + value);
            // Invalidating repaints the readout, so flags such as AUTO change at once.
            DisplayPictureBox.Invalidate();
        }

        /// <summary>
        /// Starts a run: clears stored rows, graphs, filters and readouts, restarts min/max and the
        /// stopwatch, then starts reading, and starts the logger too if the data-log menu is
        /// checked.
        /// </summary>
        void toolStripStartButton_Click(object sender, EventArgs e)
        {
            MeasureTableCol.Clear();
            ShowPage(1);
            // Clears both graph histories and both filter buffers in one pass.
            foreach (var list in GraphData.Concat(FilterBuffer)) list.Clear();
            // A null ValueString makes DrawDisplay show ---- until the channel gives a value.
            for (int ch = 0; ch < 2; ch++) DisplayParameter[ch].ValueString = null;
            LastRow = null;
            MinMaxReStartButton_Click(sender, e);
            // Restart zeroes and starts the stopwatch, so Time counts from this Start.
            MeasureStopwatch.Restart();
            timer1.Start();
            // Log counters start from zero each run; timer2 opens a new file on its first eligible
            // tick because CloseLog left LogWriter null.
            LogTicks = LogCount = 0;
            if (dataLogToolStripMenuItem.Checked) timer2.Start();
        }

        /// <summary>
        /// Stopping also closes any log file and stops timer2.
        /// </summary>
        void toolStripStopButton_Click(object sender, EventArgs e)
        {
            timer1.Stop();
            MeasureStopwatch.Stop();
            CloseLog();
        }

        /// <summary>
        /// One reading per tick: query, process both channels, then update display, table and graph
        /// from the primary.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            // The reply is comma separated: one value, or primary then secondary.
            string[] reading = Session.Query("READ?").Split(',');
            // Seconds since Start; 25,000,000 ticks at 10 MHz give 2.5, written as 2.500 in the
            // Time column.
            double time = (double)MeasureStopwatch.ElapsedTicks / Stopwatch_Frequency;
            bool primary = Process(0, reading[0]);
            // The secondary is processed even when the primary gives nothing, so its settling
            // countdown and filter keep pace.
            if (reading.Length > 1) Process(1, reading[1]);
            // No new primary value, while settling or while a block filter fills, leaves display,
            // table and graph untouched.
            if (!primary) return;
            // Copies taken after Process, so they hold this tick's values.
            var pri = DisplayParameter[0];
            var sec = DisplayParameter[1];
            // OL readings are NaN and leave min/max alone.
            if (!double.IsNaN(pri.Value))
            {
                MinValue = Math.Min(MinValue, pri.Value);
                MaxValue = Math.Max(MaxValue, pri.Value);
            }
            // A NaN (OL) reading judges HI.
            Judge = Judgement(pri.Value);
            DrawDisplay(DisplayGraph);
            bool secondary = sec.Function != SecFunctionOff;
            // No is the next row number in the full table; the secondary columns stay empty while
            // that channel is off.
            LastRow = new object[] { MeasureTableCol.Rows.Count + 1, time.ToString("0.000"), pri.ValueString, pri.UnitString, secondary ? sec.ValueString : "", secondary ? sec.UnitString : "" };
            // Display modes are 0 graph, 1 data, 2 both: the row is added in 1 and 2, and the
            // graph extended in 0 and 2.
            if (Global.MeasureDisplayMode > 0) AddRow(LastRow);
            if (Global.MeasureDisplayMode == 1) return;
            GraphData[0].Add(pri.Value);
            // NaN keeps the secondary list the same length as the primary one.
            GraphData[1].Add(secondary ? sec.Value : double.NaN);
            PlotGraph();
        }

        // One channel's reading through settling, filter, relative and math; false while it gives no value.
        bool Process(int ch, string raw)
        {
            // A ref to the array element, so each write below lands in DisplayParameter and not in
            // a copy.
            ref _DisplayParameter_ p = ref DisplayParameter[ch];
            if (p.FirstChangeFlag)
            {
                // Counts down FunctionChangeDelay, set to 3 by a function change: 3 to 2 and 2 to
                // 1 keep the flag, 1 to 0 clears it, so three readings are dropped while the meter
                // settles.
                p.FirstChangeFlag = --p.FunctionChangeDelay > 0;
                return false;
            }
            // Readings are parsed with invariant culture, so the decimal mark is a point.
            double v = double.Parse(raw, CultureInfo.InvariantCulture);
            // The raw text and the unit without prefix are kept next to the processed ones.
            p.OriginalValueString = raw;
            p.OriginalUintString = FunctionUnit[p.Function];
            // Over range skips filter, relative and math: the value is NaN, the text OL, no unit,
            // and the reading still counts as a value.
            if (v >= OverRange)
            {
                p.Value = double.NaN;
                p.ValueString = "OL";
                p.UnitString = "";
                return true;
            }
            if (p.FilterEnable)
            {
                var buffer = FilterBuffer[ch];
                buffer.Add(v);
                // Type 0 is a moving average over the last FilterCount readings: with count 3,
                // inputs 1, 2, 3, 4 give 1, 1.5, 2, 3.
                if (p.FilterType == 0 && buffer.Count > p.FilterCount) buffer.RemoveAt(0);
                // Type 1 is a block average: it gives no value until FilterCount readings are in,
                // then averages them and starts a new block; with count 3, inputs 1, 2, 3 give one
                // value, 2.
                if (p.FilterType == 1 && buffer.Count < p.FilterCount) return false;
                // The averaged value replaces the raw one for the rest of the chain.
                v = buffer.Average();
                if (p.FilterType == 1) buffer.Clear();
            }
            // Auto relative: RelativeAuto set RelValue to NaN, so the first filtered reading after
            // that becomes the reference and is shown in the box; later readings keep it.
            if (p.RelAuto && double.IsNaN(p.RelValue))
            {
                p.RelValue = v;
                (ch == 0 ? PriRelativeValueTextBox : SecRelativeValueTextBox).Text = v.ToString(Eng);
            }
            // Relative subtracts the reference: reference 1.000 and reading 1.003 give 0.003,
            // shown as 3.00000 with an m prefix.
            if (p.RelEnable) v -= p.RelValue;
            // dBm math applies to the primary only, as 10·log10(v²/R/1 mW). With v = 1 and R = 50
            // ohms, 1/50/0.001 = 20, giving 13.010 dBm.
            if (ch == 0 && SetupParameter.MathFunction == 1)
            {
                p.Value = 10 * Math.Log10(v * v / dBmRefOhm[SetupParameter.dBmRefIndex] / 0.001);
                // dBm is shown with three decimals and no SI prefix.
                p.ValueString = p.Value.ToString("0.000", CultureInfo.InvariantCulture);
                p.UnitString = "dBm";
                return true;
            }
            p.Value = v;
            // Five significant digits after prefixing: 123.456 keeps three decimals, 12.3456 four,
            // 1.23456 five.
            double scaled = SiScale(v, out string prefix);
            p.ValueString = scaled.ToString(Math.Abs(scaled) >= 100 ? "0.000" : Math.Abs(scaled) >= 10 ? "0.0000" : "0.00000", CultureInfo.InvariantCulture);
            // The unit is the prefix followed by the function's unit, such as mV.
            p.UnitString = prefix + FunctionUnit[p.Function];
            return true;
        }

        // Limit mode: LO below the low limit, HI above the high one or over range, else GO.
        string Judgement(double value) => value < SetupParameter.CompLowValue ? "LO" : value > SetupParameter.CompHighValue || double.IsNaN(value) ? "HI" : "GO";

        /// <summary>
        /// Paints the readout: the primary value large, its flags and in limit mode the judgement
        /// below, the secondary when on, and the min/max line when enabled and set. Serves both the
        /// live Graphics after each reading and Paint.
        /// </summary>
        void DrawDisplay(Graphics g)
        {
            var pri = DisplayParameter[0];
            var sec = DisplayParameter[1];
            // Status words for a channel, such as AUTO REL FILT when all three are on.
            Func<_DisplayParameter_, string> flags = p => (p.AutoRange ? "AUTO " : "") + (p.RelEnable ? "REL " : "") + (p.FilterEnable ? "FILT " : "");
            g.Clear(Color.Black);
            // Fonts are created and disposed on each draw.
            using (var large = new Font(FontFamily.GenericMonospace, 26, FontStyle.Bold))
            using (var small = new Font(FontFamily.GenericMonospace, 14, FontStyle.Bold))
            {
                // Shows ---- until the channel has a value this run.
                g.DrawString((pri.ValueString ?? "----") + " " + pri.UnitString, large, Brushes.Lime, 4, 4);
                // The flag line uses the form's own font; the judgement appears only in limit
                // mode.
                g.DrawString(flags(pri) + (SetupParameter.MathFunction == 1 ? "dBm " : "") + (Global.ValueDisplayMode == 1 ? Judge : ""), Font, Brushes.Yellow, 8, 50);
                if (sec.Function != SecFunctionOff) g.DrawString((sec.ValueString ?? "----") + " " + sec.UnitString + "  " + flags(sec), small, Brushes.Cyan, 4, 72);
            }
            // MinValue <= MaxValue holds only after a primary value since the last restart; the
            // values are raw G6 numbers with the base unit, no prefix.
            if (Global.MinMaxDisplayFlag && MinValue <= MaxValue) g.DrawString("MIN " + MinValue.ToString("G6") + "  MAX " + MaxValue.ToString("G6") + " " + BaseUnit(0), Font, Brushes.White, 8, 110);
        }

        /// <summary>
        /// Repaints from the stored state whenever the box is invalidated, as after Send or a
        /// filter or limit change.
        /// </summary>
        void DisplayPictureBox_Paint(object sender, PaintEventArgs e) => DrawDisplay(e.Graphics);

        // 第一・第二チャンネルの設定
        void FunctionChange(int ch, ComboBox comboBox)
        {
            // Function and FunctionIndex both take the list index; the range resets to AUTO and
            // the settling countdown starts.
            DisplayParameter[ch].Function = DisplayParameter[ch].FunctionIndex = comboBox.SelectedIndex;
            DisplayParameter[ch].RangeIndex = 0;
            DisplayParameter[ch].FirstChangeFlag = true;
            DisplayParameter[ch].FunctionChangeDelay = 3;
            // Buffered readings belong to the previous function, so the filter and min/max
            // restart.
            FilterBuffer[ch].Clear();
            MinMaxReStartButton_Click(comboBox, EventArgs.Empty);
            // FUNC goes to the meter before the range lists are rebuilt; when the channel is on,
            // rebuilding selects index 0, which sends RANG with AUTO.
            Send(ch, "FUNC");
            AllFunctionDisplayChange();
        }

        void RangeChange(int ch, ComboBox comboBox)
        {
            // Ignores -1, the no-selection index the list can report while its items are rebuilt.
            if (comboBox.SelectedIndex < 0) return;
            DisplayParameter[ch].RangeIndex = comboBox.SelectedIndex;
            // Index 0 is AUTO, so fixed range k sits at list index k+1 and Range is the index
            // minus one; AUTO leaves Range at -1 with AutoRange set.
            DisplayParameter[ch].Range = comboBox.SelectedIndex - 1;
            DisplayParameter[ch].AutoRange = comboBox.SelectedIndex == 0;
            Send(ch, "RANG");
        }

        /// <summary>
        /// Asks the meter to pick a range once, reads back the chosen fixed range and selects it; a
        /// reply of 2 selects list index 3, which runs RangeChange and sends RANG with range 2.
        /// </summary>
        void AutoOnce(int ch, ComboBox comboBox)
        {
            Session.Write("RANG" + (ch + 1) + " ONCE");
            comboBox.SelectedIndex = int.Parse(Session.Query("RANG" + (ch + 1) + "?")) + 1;
        }

        void SpeedChange(int ch, ComboBox comboBox)
        {
            DisplayParameter[ch].Speed = DisplayParameter[ch].SpeedIndex = comboBox.SelectedIndex;
            DisplayParameter[ch].SampleTime = SampleTimes[comboBox.SelectedIndex];
            // Only the primary speed sets the poll rate: index 1 (0.5 s) gives a 500 ms timer1
            // interval.
            if (ch == 0) timer1.Interval = (int)(DisplayParameter[0].SampleTime * 1000);
            // The new speed goes to the meter for either channel.
            Send(ch, "SPEED");
        }

        void AutoZeroChange(int ch, ComboBox comboBox)
        {
            DisplayParameter[ch].AutoZeroIndex = comboBox.SelectedIndex;
            // Index 0 means auto zero on.
            DisplayParameter[ch].AutoZero = comboBox.SelectedIndex == 0;
            Send(ch, "AZER");
        }

        void InputRChange(int ch, ComboBox comboBox)
        {
            DisplayParameter[ch].InputRIndex = comboBox.SelectedIndex;
            // Index 1 sets InputR.
            DisplayParameter[ch].InputR = comboBox.SelectedIndex == 1;
            Send(ch, "INPR");
        }

        void TrigDelayLeave(int ch, TextBox box)
        {
            // The text goes into TrigDelay only when it parses; the backup then holds it for when
            // auto is turned off again.
            NumberLeave(box, ref DisplayParameter[ch].TrigDelay);
            DisplayParameter[ch].TrigDelayBackup = DisplayParameter[ch].TrigDelay;
            Send(ch, "TDEL");
        }

        void PriTrigAutoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Checking auto saves the manual delay and unchecking brings it back, so the TDEL
            // value returns to the manual setting.
            if (PriTrigAutoCheckBox.Checked) DisplayParameter[0].TrigDelayBackup = DisplayParameter[0].TrigDelay;
            else DisplayParameter[0].TrigDelay = DisplayParameter[0].TrigDelayBackup;
            // TrigAuto takes the check state and the delay box is enabled only while auto is off;
            // TDEL then sends AUTO or the delay in ms.
            PriTrigDelayTextBox.Enabled = !(DisplayParameter[0].TrigAuto = PriTrigAutoCheckBox.Checked);
            Send(0, "TDEL");
        }

        /// <summary>
        /// The Pri and Sec handlers below only choose the channel and control for the shared
        /// methods.
        /// </summary>
        void PriFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e) => FunctionChange(0, PriFunctionComboBox);
        void SecFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e) => FunctionChange(1, SecFunctionComboBox);
        void PriRangeComboBox_SelectedIndexChanged(object sender, EventArgs e) => RangeChange(0, PriRangeComboBox);
        void SecRangeComboBox_SelectedIndexChanged(object sender, EventArgs e) => RangeChange(1, SecRangeComboBox);
        void PriAutoOnceButton_Click(object sender, EventArgs e) => AutoOnce(0, PriRangeComboBox);
        void SecAutoOnceButton_Click(object sender, EventArgs e) => AutoOnce(1, SecRangeComboBox);
        void PriSpeedComboBox_SelectedIndexChanged(object sender, EventArgs e) => SpeedChange(0, PriSpeedComboBox);
        void SecSpeedComboBox_SelectedIndexChanged(object sender, EventArgs e) => SpeedChange(1, SecSpeedComboBox);
        void PriAutoZeroComboBox_SelectedIndexChanged(object sender, EventArgs e) => AutoZeroChange(0, PriAutoZeroComboBox);
        void SecAutoZeroComboBox_SelectedIndexChanged(object sender, EventArgs e) => AutoZeroChange(1, SecAutoZeroComboBox);
        void PriInputRComboBox_SelectedIndexChanged(object sender, EventArgs e) => InputRChange(0, PriInputRComboBox);
        void SecInputRComboBox_SelectedIndexChanged(object sender, EventArgs e) => InputRChange(1, SecInputRComboBox);
        void PriTrigDelayTextBox_Leave(object sender, EventArgs e) => TrigDelayLeave(0, PriTrigDelayTextBox);
        void SecTrigDelayTextBox_Leave(object sender, EventArgs e) => TrigDelayLeave(1, SecTrigDelayTextBox);
        /// <summary>
        /// Enter in a delay box applies it just as leaving the box does.
        /// </summary>
        void PriTrigDelayTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, PriTrigDelayTextBox_Leave);
        void SecTrigDelayTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, SecTrigDelayTextBox_Leave);

        // 数値入力
        // Lets through digits, . - + E e and Backspace; Enter applies as Leave does.
        void NumberKey(KeyPressEventArgs e, EventHandler leave)
        {
            // Setting Handled blocks the key, so Enter is swallowed too while still applying the
            // value.
            e.Handled = !char.IsDigit(e.KeyChar) && ".-+Ee\b".IndexOf(e.KeyChar) < 0;
            if (e.KeyChar == '\r') leave(this, e);
        }

        // Text that does not parse or is not valid: the error box, and the earlier value back.
        bool NumberLeave(TextBox box, ref double value, Func<double, bool> valid = null)
        {
            // NumberStyles.Float accepts sign, decimal point and exponent in the EngCode culture,
            // without thousands separators; an optional check, such as low below high, must also
            // pass.
            if (double.TryParse(box.Text, NumberStyles.Float, Eng, out double parsed) && (valid == null || valid(parsed)))
            {
                value = parsed;
                return true;
            }
            ShowError("Not a valid value: " + box.Text);
            // The box is rewritten from the value, which is unchanged on this path.
            box.Text = value.ToString(Eng);
            return false;
        }

        // 相対・フィルタ・演算・リミット
        void RelativeValueLeave(int ch, TextBox box)
        {
            // The typed reference goes into the backup and the live reference together; on bad
            // text both take the backup's old value.
            NumberLeave(box, ref DisplayParameter[ch].RelValueBackup);
            DisplayParameter[ch].RelValue = DisplayParameter[ch].RelValueBackup;
        }

        // Auto: the next reading becomes RelValue; the manual value waits in RelValueBackup until unchecked.
        void RelativeAuto(int ch, CheckBox checkBox, TextBox box)
        {
            DisplayParameter[ch].RelAuto = checkBox.Checked;
            // NaN asks Process to capture the next reading; unchecking restores the manual
            // reference.
            DisplayParameter[ch].RelValue = checkBox.Checked ? double.NaN : DisplayParameter[ch].RelValueBackup;
            // The box shows the manual value and is locked while auto is on.
            box.Text = DisplayParameter[ch].RelValueBackup.ToString(Eng);
            box.Enabled = !checkBox.Checked;
        }

        /// <summary>
        /// Reads all three filter controls at once, so the check box, type and count handlers can
        /// all route here; the buffer is cleared because its contents were gathered under the old
        /// settings.
        /// </summary>
        void FilterChange(int ch, CheckBox checkBox, ComboBox type, NumericUpDown count)
        {
            DisplayParameter[ch].FilterEnable = checkBox.Checked;
            DisplayParameter[ch].FilterType = type.SelectedIndex;
            DisplayParameter[ch].FilterCount = (int)count.Value;
            FilterBuffer[ch].Clear();
            // The readout repaints so FILT appears or disappears at once.
            DisplayPictureBox.Invalidate();
        }

        /// <summary>
        /// Turning relative on or off takes effect from the next reading.
        /// </summary>
        void PriRelativeCheckBox_CheckedChanged(object sender, EventArgs e) => DisplayParameter[0].RelEnable = PriRelativeCheckBox.Checked;
        void SecRelativeCheckBox_CheckedChanged(object sender, EventArgs e) => DisplayParameter[1].RelEnable = SecRelativeCheckBox.Checked;
        void PriRelativeValueTextBox_Leave(object sender, EventArgs e) => RelativeValueLeave(0, PriRelativeValueTextBox);
        void SecRelativeValueTextBox_Leave(object sender, EventArgs e) => RelativeValueLeave(1, SecRelativeValueTextBox);
        /// <summary>
        /// Enter in a reference box applies it through the Leave handler.
        /// </summary>
        void PriRelativeValueTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, PriRelativeValueTextBox_Leave);
        void SecRelativeValueTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, SecRelativeValueTextBox_Leave);
        void PriRelativeAutoCheckBox_CheckedChanged(object sender, EventArgs e) => RelativeAuto(0, PriRelativeAutoCheckBox, PriRelativeValueTextBox);
        void SecRelativeAutoCheckBox_CheckedChanged(object sender, EventArgs e) => RelativeAuto(1, SecRelativeAutoCheckBox, SecRelativeValueTextBox);
        void PriFilterCheckBox_CheckedChanged(object sender, EventArgs e) => FilterChange(0, PriFilterCheckBox, PriFilterTypeComboBox, PriFilterCountNumericUpDown);
        void SecFilterCheckBox_CheckedChanged(object sender, EventArgs e) => FilterChange(1, SecFilterCheckBox, SecFilterTypeComboBox, SecFilterCountNumericUpDown);
        /// <summary>
        /// Type and count changes reuse the check box handler, which rereads every filter control.
        /// </summary>
        void PriFilterTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) => PriFilterCheckBox_CheckedChanged(sender, e);
        void SecFilterTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) => SecFilterCheckBox_CheckedChanged(sender, e);
        void PriFilterCountNumericUpDown_ValueChanged(object sender, EventArgs e) => PriFilterCheckBox_CheckedChanged(sender, e);
        void SecFilterCountNumericUpDown_ValueChanged(object sender, EventArgs e) => SecFilterCheckBox_CheckedChanged(sender, e);
        void PriFilterCountNumericUpDown_Leave(object sender, EventArgs e) => PriFilterCheckBox_CheckedChanged(sender, e);
        void SecFilterCountNumericUpDown_Leave(object sender, EventArgs e) => SecFilterCheckBox_CheckedChanged(sender, e);

        void MathFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode 1 is dBm for the primary; min/max restart since the unit changes.
            SetupParameter.MathFunction = MathFunctionComboBox.SelectedIndex;
            MinMaxReStartButton_Click(sender, e);
        }

        /// <summary>
        /// Index into dBmRefOhm: 50, 75 or 600 ohms.
        /// </summary>
        void dBmRefOhmComboBox_SelectedIndexChanged(object sender, EventArgs e) => SetupParameter.dBmRefIndex = dBmRefOhmComboBox.SelectedIndex;

        void ValueDisplayModeToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode 1 is limit mode: the status bar shows the LO and HI thresholds and the readout
            // shows the judgement.
            Global.ValueDisplayMode = ValueDisplayModeToolStripComboBox.SelectedIndex;
            ThresholdToolStripStatusLabel.Text = Global.ValueDisplayMode == 1 ? "LO < " + SetupParameter.CompLowValue.ToString(Eng) + ", HI > " + SetupParameter.CompHighValue.ToString(Eng) : "";
            DisplayPictureBox.Invalidate();
        }

        void LowLimitTextBox_Leave(object sender, EventArgs e)
        {
            // The low limit must stay below the high one; with the high limit at 1, typing 2 is
            // refused and the old value restored.
            NumberLeave(LowLimitTextBox, ref SetupParameter.CompLowValue, v => v < SetupParameter.CompHighValue);
            // Rerunning the display-mode handler refreshes the threshold label and the readout.
            ValueDisplayModeToolStripComboBox_SelectedIndexChanged(sender, e);
        }

        void HighLimitTextBox_Leave(object sender, EventArgs e)
        {
            // The high limit must stay above the low one.
            NumberLeave(HighLimitTextBox, ref SetupParameter.CompHighValue, v => v > SetupParameter.CompLowValue);
            ValueDisplayModeToolStripComboBox_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Enter applies a limit at once, with the same low/high check as leaving the box.
        /// </summary>
        void LowLimitTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, LowLimitTextBox_Leave);
        void HighLimitTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, HighLimitTextBox_Leave);

        void DisplayMinMaxCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Global.MinMaxDisplayFlag = DisplayMinMaxCheckBox.Checked;
            DisplayPictureBox.Invalidate();
        }

        void MinMaxReStartButton_Click(object sender, EventArgs e)
        {
            // Infinities so the first primary value becomes both minimum and maximum.
            MinValue = double.PositiveInfinity;
            MaxValue = double.NegativeInfinity;
            DisplayPictureBox.Invalidate();
        }

        // データ表
        int PageSize => int.Parse(LogViewPageMaxNumberToolStripComboBox.Text);
        /// <summary>
        /// Pages needed for all rows, at least one: 250 rows at 100 per page give (250 + 99) / 100
        /// = 3.
        /// </summary>
        int LastPage => Math.Max(1, (MeasureTableCol.Rows.Count + PageSize - 1) / PageSize);
        /// <summary>
        /// Column names joined with commas; written as the first CSV line and required by
        /// OpenLogFile.
        /// </summary>
        string LogHeader => string.Join(",", MeasureTableCol.Columns.Cast<DataColumn>().Select(c => c.ColumnName));

        void ShowPage(int page)
        {
            // Clamps the request to 1..LastPage, then copies that slice of the full table into the
            // bound page table.
            PageNumber = Math.Max(1, Math.Min(page, LastPage));
            MeasureTable.Clear();
            foreach (DataRow row in MeasureTableCol.Rows.Cast<DataRow>().Skip((PageNumber - 1) * PageSize).Take(PageSize)) MeasureTable.ImportRow(row);
            // The page box shows the page actually displayed after clamping.
            LogViewPageToolStripTextBox.Text = PageNumber.ToString();
        }

        void AddRow(object[] row)
        {
            // A row that fits on the last page while that page is on view is added directly; any
            // other case jumps to the last page and rebuilds it, so a new row is on screen after
            // each add.
            MeasureTableCol.Rows.Add(row);
            if (PageNumber == LastPage && MeasureTable.Rows.Count < PageSize) MeasureTable.Rows.Add(row);
            else ShowPage(LastPage);
        }

        void DispModeToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            Global.MeasureDisplayMode = DispModeToolStripComboBox.SelectedIndex;
            // The page toolbar is shown for modes 1 and 2, and the buffer size switches to the
            // graph-only or the log-view size.
            LogViewToolStrip.Visible = Global.MeasureDisplayMode > 0;
            GraphRecentBufferSizeNumericUpDown.Value = Global.MeasureDisplayMode == 0 ? Global.GraphViewBufferSize : Global.GraphLogViewBufferSize;
            // Graph-only mode shows the graph tab; the others show the data-log tab.
            DispTabControl.SelectedTab = Global.MeasureDisplayMode == 0 ? GraphTabPage : DataLogTabPage;
        }

        void LogViewPageMaxNumberToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MeasureTableCol is null during Form1_Load before the tables exist; otherwise a new
            // page size returns to page 1.
            if (MeasureTableCol != null) ShowPage(1);
        }

        /// <summary>
        /// Prev and Next can ask for page 0 or LastPage + 1; ShowPage clamps them to the ends.
        /// </summary>
        void LogViewFirstPageToolStripButton_Click(object sender, EventArgs e) => ShowPage(1);
        void LogViewPrevPageToolStripButton_Click(object sender, EventArgs e) => ShowPage(PageNumber - 1);
        void LogViewNextPageToolStripButton_Click(object sender, EventArgs e) => ShowPage(PageNumber + 1);
        void LogViewLastPageToolStripButton_Click(object sender, EventArgs e) => ShowPage(LastPage);
        /// <summary>
        /// Text that is not a whole number keeps the current page; out-of-range numbers are clamped
        /// by ShowPage.
        /// </summary>
        void LogViewPageToolStripTextBox_Leave(object sender, EventArgs e) => ShowPage(int.TryParse(LogViewPageToolStripTextBox.Text, out int page) ? page : PageNumber);

        void LogViewPageToolStripTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and Backspace get through; Enter applies the page.
            e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != '\b';
            if (e.KeyChar == '\r') LogViewPageToolStripTextBox_Leave(sender, e);
        }

        void LogOpenFileToolStripButton_Click(object sender, EventArgs e)
        {
            // Browses the documents folder for CSV logs.
            using (var dialog = new OpenFileDialog { InitialDirectory = Global.PersonalFilePath, Filter = "CSV (*.csv)|*.csv" })
                if (dialog.ShowDialog() == DialogResult.OK) OpenLogFile(dialog.FileName);
        }

        /// <summary>
        /// Loads a CSV file in the layout timer2_Tick writes into the full table.
        /// </summary>
        void OpenLogFile(string path)
        {
            // The whole file is read; the first line must equal LogHeader and every other line
            // must split into exactly six fields, or nothing is loaded. An empty file fails the
            // header check.
            string[] lines = File.ReadAllLines(path);
            var rows = lines.Skip(1).Select(line => line.Split(',')).ToArray();
            if (lines.FirstOrDefault() != LogHeader || rows.Any(row => row.Length != 6))
            {
                ShowError("Not a data-log file: " + path);
                return;
            }
            // Replaces the stored rows and shows page 1; values stay text, as in the live table.
            MeasureTableCol.Clear();
            foreach (var row in rows) MeasureTableCol.Rows.Add(row);
            ShowPage(1);
        }

        // データログ
        void dataLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only with the option enabled: the click flips the menu check and the interval panel
            // together. Start reads the check when it is pressed.
            if (Global.DataLogOptionEnable) IntervalPanel.Enabled = dataLogToolStripMenuItem.Checked = !dataLogToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Whole seconds from three up-downs: 1 h 2 min 3 s gives 3723.
        /// </summary>
        static int Seconds(NumericUpDown hour, NumericUpDown min, NumericUpDown sec) => (int)(hour.Value * 3600 + min.Value * 60 + sec.Value);
        /// <summary>
        /// Each up-down's ValueChanged and Leave recompute the total.
        /// </summary>
        void LogInterval() => Global.DataLogIntervalTime = Seconds(LogIntervalHourNumericUpDown, LogIntervalMinNumericUpDown, LogIntervalSecNumericUpDown);
        void LogDuration() => Global.DataLogDurationTime = Seconds(LogDurationHourNumericUpDown, LogDurationMinNumericUpDown, LogDurationSecNumericUpDown);
        void LogIntervalHourNumericUpDown_ValueChanged(object sender, EventArgs e) => LogInterval();
        void LogIntervalHourNumericUpDown_Leave(object sender, EventArgs e) => LogInterval();
        void LogIntervalMinNumericUpDown_ValueChanged(object sender, EventArgs e) => LogInterval();
        void LogIntervalMinNumericUpDown_Leave(object sender, EventArgs e) => LogInterval();
        void LogIntervalSecNumericUpDown_ValueChanged(object sender, EventArgs e) => LogInterval();
        void LogIntervalSecNumericUpDown_Leave(object sender, EventArgs e) => LogInterval();
        void LogDurationHourNumericUpDown_ValueChanged(object sender, EventArgs e) => LogDuration();
        void LogDurationHourNumericUpDown_Leave(object sender, EventArgs e) => LogDuration();
        void LogDurationMinNumericUpDown_ValueChanged(object sender, EventArgs e) => LogDuration();
        void LogDurationMinNumericUpDown_Leave(object sender, EventArgs e) => LogDuration();
        void LogDurationSecNumericUpDown_ValueChanged(object sender, EventArgs e) => LogDuration();
        void LogDurationSecNumericUpDown_Leave(object sender, EventArgs e) => LogDuration();
        /// <summary>
        /// Sample count for end mode 0.
        /// </summary>
        void LogSampCountNumericUpDown_ValueChanged(object sender, EventArgs e) => Global.DataLogSampleCount = (int)LogSampCountNumericUpDown.Value;
        void LogSampCountNumericUpDown_Leave(object sender, EventArgs e) => LogSampCountNumericUpDown_ValueChanged(sender, e);

        void FileNameMode(RadioButton radioButton, int mode)
        {
            // CheckedChanged fires for the button being cleared as well; only the newly checked
            // one applies its mode.
            if (!radioButton.Checked) return;
            Global.SaveFileNameMode = mode;
            // The name box is editable only in mode 2, the fixed name.
            SaveFileNameTextBox.Enabled = mode == 2;
        }

        void StartMode(RadioButton radioButton, int mode)
        {
            if (!radioButton.Checked) return;
            Global.DataLogStartMode = mode;
            // Mode 0 starts at once, 1 at the picker's time (the only mode that enables the
            // picker), 2 when the meter reports a trigger.
            LogStartDateDateTimePicker.Enabled = mode == 1;
        }

        void EndMode(RadioButton radioButton, int mode)
        {
            if (!radioButton.Checked) return;
            Global.DataLogEndMode = mode;
            // Mode 0 ends after a sample count, 1 after a duration, 2 at Stop; only the inputs for
            // the chosen mode are enabled.
            LogSampCountNumericUpDown.Enabled = mode == 0;
            LogDurationHourNumericUpDown.Enabled = LogDurationMinNumericUpDown.Enabled = LogDurationSecNumericUpDown.Enabled = mode == 1;
        }

        void LogCountNameRadioButton_CheckedChanged(object sender, EventArgs e) => FileNameMode(LogCountNameRadioButton, 0);
        void LogTimeNameRadioButton_CheckedChanged(object sender, EventArgs e) => FileNameMode(LogTimeNameRadioButton, 1);
        void LogManualNameRadioButton_CheckedChanged(object sender, EventArgs e) => FileNameMode(LogManualNameRadioButton, 2);
        void LogIMMRadioButton_CheckedChanged(object sender, EventArgs e) => StartMode(LogIMMRadioButton, 0);
        void LogAtTimeRadioButton_CheckedChanged(object sender, EventArgs e) => StartMode(LogAtTimeRadioButton, 1);
        void LogExtTriggerRadioButton_CheckedChanged(object sender, EventArgs e) => StartMode(LogExtTriggerRadioButton, 2);
        /// <summary>
        /// The picker's value is the scheduled start for mode 1.
        /// </summary>
        void LogStartDateDateTimePicker_ValueChanged(object sender, EventArgs e) => Global.DataLogStartTime = LogStartDateDateTimePicker.Value;
        void LogSampCountRadioButton_CheckedChanged(object sender, EventArgs e) => EndMode(LogSampCountRadioButton, 0);
        void LogDurationRadioButton_CheckedChanged(object sender, EventArgs e) => EndMode(LogDurationRadioButton, 1);
        void LogManualRadioButton_CheckedChanged(object sender, EventArgs e) => EndMode(LogManualRadioButton, 2);

        /// <summary>
        /// Blocks characters not allowed in file names; Backspace is itself one of them, so it is
        /// let through explicitly.
        /// </summary>
        void SaveFileNameTextBox_KeyPress(object sender, KeyPressEventArgs e) => e.Handled = e.KeyChar != '\b' && Path.GetInvalidFileNameChars().Contains(e.KeyChar);
        /// <summary>
        /// Hovering shows the full path the fixed name would use in the documents folder.
        /// </summary>
        void SaveFileNameTextBox_MouseEnter(object sender, EventArgs e) => PathToolStripStatusLabel.Text = Path.Combine(Global.PersonalFilePath, Global.SaveFileName + ".csv");

        void SaveFileNameTextBox_TextChanged(object sender, EventArgs e)
        {
            // An empty box leaves SaveFileName as it was, so Leave can put the last name back.
            if (SaveFileNameTextBox.Text != "") Global.SaveFileName = SaveFileNameTextBox.Text;
        }

        void SaveFileNameTextBox_Leave(object sender, EventArgs e)
        {
            // An empty name is refused with a message and replaced by the stored one.
            if (SaveFileNameTextBox.Text != "") return;
            ShowError("The file name is empty.");
            SaveFileNameTextBox.Text = Global.SaveFileName;
        }

        string LogFileName()
        {
            // Mode 1 stamps the name with the current date and time to the second; mode 2 uses the
            // fixed name.
            if (Global.SaveFileNameMode == 1) return "DMM_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv";
            if (Global.SaveFileNameMode == 2) return Global.SaveFileName + ".csv";
            // Mode 0 takes the first free four-digit number in the documents folder: with
            // DMM_0001.csv and DMM_0002.csv present, the log becomes DMM_0003.csv.
            int number = 1;
            while (File.Exists(Path.Combine(Global.PersonalFilePath, "DMM_" + number.ToString("0000") + ".csv"))) number++;
            return "DMM_" + number.ToString("0000") + ".csv";
        }

        // Each second: waits for the start, then writes the newest reading once per interval.
        void timer2_Tick(object sender, EventArgs e)
        {
            // With no file yet, waits for the start condition, then creates the file in the
            // documents folder, writes the header and shows its path.
            if (LogWriter == null)
            {
                // Mode 1 waits for the picker's time; mode 2 polls TRG? each tick and starts on a
                // reply of exactly 1.
                if (Global.DataLogStartMode == 1 && DateTime.Now < Global.DataLogStartTime) return;
                if (Global.DataLogStartMode == 2 && Session.Query("TRG?") != "1") return;
                string path = Path.Combine(Global.PersonalFilePath, LogFileName());
                // StreamWriter creates the file or overwrites one of the same name.
                LogWriter = new StreamWriter(path);
                LogWriter.WriteLine(LogHeader);
                PathToolStripStatusLabel.Text = path;
            }
            // The duration check comes before the write, so a duration of 12 with interval 5
            // writes at ticks 0, 5 and 10 and closes on tick 12.
            if (Global.DataLogEndMode == 1 && LogTicks >= Global.DataLogDurationTime)
            {
                CloseLog();
                return;
            }
            // Writes every DataLogIntervalTime ticks starting on the first, with an interval of 0
            // treated as 1; a tick before the first reading counts but writes nothing. Each line
            // holds the row number, wall-clock time and the four value and unit columns of
            // LastRow.
            if (LogTicks++ % Math.Max(1, Global.DataLogIntervalTime) == 0 && LastRow != null)
                LogWriter.WriteLine(string.Join(",", ++LogCount, DateTime.Now.ToString(DateTimeFormat), LastRow[2], LastRow[3], LastRow[4], LastRow[5]));
            // Count end closes once LogCount reaches the sample count; a count of 0 closes on the
            // first tick.
            if (Global.DataLogEndMode == 0 && LogCount >= Global.DataLogSampleCount) CloseLog();
        }

        void CloseLog()
        {
            // Stopping timer2 ends logging until the next Start; LogWriter back at null lets the
            // next run open a new file.
            timer2.Stop();
            LogWriter?.Close();
            LogWriter = null;
        }

        // グラフ
        void PlotGraph()
        {
            // With the recent option only the last N readings are plotted: 1000 readings and N =
            // 200 give start 800.
            int start = GraphRecentRadioButton.Checked ? Math.Max(0, GraphData[0].Count - (int)GraphRecentBufferSizeNumericUpDown.Value) : 0;
            // PlotY with this start and an increment of 1 keeps x equal to the reading's
            // zero-based number in the run, so those readings plot at 800 to 999.
            PriWaveformPlot.PlotY(GraphData[0].Skip(start).ToArray(), start, 1);
            SecWaveformPlot.PlotY(GraphData[1].Skip(start).ToArray(), start, 1);
            // The histogram is redrawn from the same history on each plot.
            PlotHistogram();
        }

        // Histogram of the last N primary readings: x the bin centre, y the count.
        void PlotHistogram()
        {
            // n is the recent-buffer size, or the whole history; NaN (OL) readings are dropped
            // after taking the last n.
            int n = GraphRecentRadioButton.Checked ? (int)HistogramRecentBufferSizeNumericUpDown.Value : GraphData[0].Count;
            double[] data = GraphData[0].Skip(GraphData[0].Count - Math.Min(n, GraphData[0].Count)).Where(v => !double.IsNaN(v)).ToArray();
            if (data.Length == 0)
            {
                HistogramPlot.ClearData();
                return;
            }
            int bins = (int)HistogramBinsNumericUpDown.Value;
            // Equal-width bins between the minimum and maximum; Epsilon keeps the width above zero
            // when all values match, which puts them all in bin 0.
            double min = data.Min(), width = Math.Max((data.Max() - min) / bins, double.Epsilon);
            var counts = new double[bins];
            // The maximum would land at index bins, so it is clamped into the last bin. Data 1 to
            // 10 in 3 bins: width 3, counts 3, 3, 4 at centres 2.5, 5.5, 8.5.
            foreach (double v in data) counts[Math.Min(bins - 1, (int)((v - min) / width))]++;
            HistogramPlot.PlotXY(Enumerable.Range(0, bins).Select(i => min + (i + 0.5) * width).ToArray(), counts);
        }

        void GraphRecentRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Both buffer-size boxes are enabled only while the recent option is checked.
            GraphRecentBufferSizeNumericUpDown.Enabled = HistogramRecentBufferSizeNumericUpDown.Enabled = GraphRecentRadioButton.Checked;
            PlotGraph();
        }

        void GraphRecentBufferSizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The histogram size follows the graph size; its own handler then redraws the
            // histogram.
            HistogramRecentBufferSizeNumericUpDown.Value = GraphRecentBufferSizeNumericUpDown.Value;
            PlotGraph();
        }

        void HistogramRecentBufferSizeNumericUpDown_ValueChanged(object sender, EventArgs e) => PlotHistogram();
        void HistogramBinsNumericUpDown_ValueChanged(object sender, EventArgs e) => PlotHistogram();

        static void AxisAuto(CheckBox checkBox, Axis axis, TextBox low, TextBox high, double lowScale, double highScale)
        {
            // Auto checked gives loose auto scale with the boxes locked; unchecked gives a fixed
            // axis at the stored low and high, passed in by value.
            low.Enabled = high.Enabled = !checkBox.Checked;
            axis.Mode = checkBox.Checked ? AxisMode.AutoScaleLoose : AxisMode.Fixed;
            if (!checkBox.Checked) axis.Range = new NationalInstruments.UI.Range(lowScale, highScale);
        }

        /// <summary>
        /// Applies one typed axis bound; the low handlers pass isLow true.
        /// </summary>
        void ScaleLeave(TextBox box, Axis axis, ref double lowScale, ref double highScale, bool isLow)
        {
            // A ref parameter cannot be captured by a lambda, so the other bound is copied to a
            // local for the check; with 0 to 100, a low of 150 is refused and 0 restored.
            double low = lowScale, high = highScale;
            // The axis range is set only when the new bound is accepted.
            if (isLow ? NumberLeave(box, ref lowScale, v => v < high) : NumberLeave(box, ref highScale, v => v > low))
                axis.Range = new NationalInstruments.UI.Range(lowScale, highScale);
        }

        /// <summary>
        /// Each axis handler passes its own Global bounds; the low and high handlers below pass
        /// them by ref so an accepted value is stored.
        /// </summary>
        void GraphPriXScaleAutoCheckBox_CheckedChanged(object sender, EventArgs e) => AxisAuto(GraphPriXScaleAutoCheckBox, WaveformXAxis, GraphXScaleLowScaleTextBox, GraphXScaleHighScaleTextBox, Global.GraphXScaleLowScale, Global.GraphXScaleHighScale);
        void GraphPriYScaleAutoCheckBox_CheckedChanged(object sender, EventArgs e) => AxisAuto(GraphPriYScaleAutoCheckBox, PriWaveformYAxis, GraphPriYScaleLowScaleTextBox, GraphPriYScaleHighScaleTextBox, Global.GraphPriYScaleLowScale, Global.GraphPriYScaleHighScale);
        void GraphSecYScaleAutoCheckBox_CheckedChanged(object sender, EventArgs e) => AxisAuto(GraphSecYScaleAutoCheckBox, SecWaveformYAxis, GraphSecYScaleLowScaleTextBox, GraphSecYScaleHighScaleTextBox, Global.GraphSecYScaleLowScale, Global.GraphSecYScaleHighScale);
        void GraphXScaleLowScaleTextBox_Leave(object sender, EventArgs e) => ScaleLeave(GraphXScaleLowScaleTextBox, WaveformXAxis, ref Global.GraphXScaleLowScale, ref Global.GraphXScaleHighScale, true);
        void GraphXScaleHighScaleTextBox_Leave(object sender, EventArgs e) => ScaleLeave(GraphXScaleHighScaleTextBox, WaveformXAxis, ref Global.GraphXScaleLowScale, ref Global.GraphXScaleHighScale, false);
        void GraphPriYScaleLowScaleTextBox_Leave(object sender, EventArgs e) => ScaleLeave(GraphPriYScaleLowScaleTextBox, PriWaveformYAxis, ref Global.GraphPriYScaleLowScale, ref Global.GraphPriYScaleHighScale, true);
        void GraphPriYScaleHighScaleTextBox_Leave(object sender, EventArgs e) => ScaleLeave(GraphPriYScaleHighScaleTextBox, PriWaveformYAxis, ref Global.GraphPriYScaleLowScale, ref Global.GraphPriYScaleHighScale, false);
        void GraphSecYScaleLowScaleTextBox_Leave(object sender, EventArgs e) => ScaleLeave(GraphSecYScaleLowScaleTextBox, SecWaveformYAxis, ref Global.GraphSecYScaleLowScale, ref Global.GraphSecYScaleHighScale, true);
        void GraphSecYScaleHighScaleTextBox_Leave(object sender, EventArgs e) => ScaleLeave(GraphSecYScaleHighScaleTextBox, SecWaveformYAxis, ref Global.GraphSecYScaleLowScale, ref Global.GraphSecYScaleHighScale, false);
        /// <summary>
        /// Enter in a scale box applies the bound just as leaving it does.
        /// </summary>
        void GraphXScaleLowScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, GraphXScaleLowScaleTextBox_Leave);
        void GraphXScaleHighScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, GraphXScaleHighScaleTextBox_Leave);
        void GraphPriYScaleLowScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, GraphPriYScaleLowScaleTextBox_Leave);
        void GraphPriYScaleHighScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, GraphPriYScaleHighScaleTextBox_Leave);
        void GraphSecYScaleLowScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, GraphSecYScaleLowScaleTextBox_Leave);
        void GraphSecYScaleHighScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) => NumberKey(e, GraphSecYScaleHighScaleTextBox_Leave);

        void waveformGraph1_XAxisRangeChanged(object sender, XAxisEventArgs e)
        {
            // Keeps the Global X bounds and their boxes in step with the axis after zoom, pan or
            // auto scaling, so a later switch to fixed keeps the current view.
            Global.GraphXScaleLowScale = e.XAxis.Range.Minimum;
            Global.GraphXScaleHighScale = e.XAxis.Range.Maximum;
            GraphXScaleLowScaleTextBox.Text = Global.GraphXScaleLowScale.ToString(Global.DecNumberFormat, Eng);
            GraphXScaleHighScaleTextBox.Text = Global.GraphXScaleHighScale.ToString(Global.DecNumberFormat, Eng);
        }

        void waveformGraph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e)
        {
            // Cursor X is the reading index; Y is shown to six significant digits in the channel's
            // base unit.
            PriCursorValueLabel.Text = "X1: " + XCursor1.XPosition;
            PriCursorValueTextBox.Text = XCursor1.YPosition.ToString("G6") + " " + BaseUnit(0);
            SecCursorValueLabel.Text = "X2: " + XCursor2.XPosition;
            SecCursorValueTextBox.Text = XCursor2.YPosition.ToString("G6") + " " + BaseUnit(1);
        }

        /// <summary>
        /// The histogram cursor's X is a value in the primary unit and its Y a bin count.
        /// </summary>
        void scatterGraph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e) => HisCursorValueLabel.Text = "X: " + HistogramCursor.XPosition.ToString("G6") + " " + BaseUnit(0) + ", count " + HistogramCursor.YPosition;

        void waveformGraph1_Zoom(object sender, ActionEventArgs e)
        {
            // Zoom and pan turn X auto scale off, whose handler fixes the axis at the stored
            // Global range, and enable zoom-out.
            ZoomOutToolStripButton.Enabled = true;
            GraphPriXScaleAutoCheckBox.Checked = false;
        }

        void waveformGraph1_Pan(object sender, ActionEventArgs e) => waveformGraph1_Zoom(sender, e);

        void ZoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            // Undoes one zoom or pan step; the auto box then mirrors the axis mode the undo left.
            waveformGraph1.UndoZoomPan();
            GraphPriXScaleAutoCheckBox.Checked = WaveformXAxis.Mode == AxisMode.AutoScaleLoose;
            ZoomOutToolStripButton.Enabled = false;
        }

        /// <summary>
        /// Checks one toolbar button and clears the others, so the three mode buttons act as a
        /// group; it runs on MouseUp, while Click sets the interaction mode.
        /// </summary>
        static void Mark(ToolStripButton on, params ToolStripButton[] off)
        {
            on.Checked = true;
            foreach (var button in off) button.Checked = false;
        }

        /// <summary>
        /// Drag cursor, pan X and zoom X are exclusive interaction modes for the graph.
        /// </summary>
        void PriXCursorToolStripButton_Click(object sender, EventArgs e) => waveformGraph1.InteractionMode = GraphInteractionModes.DragCursor;
        void PanXToolStripButton_Click(object sender, EventArgs e) => waveformGraph1.InteractionMode = GraphInteractionModes.PanX;
        void ZoomXToolStripButton_Click(object sender, EventArgs e) => waveformGraph1.InteractionMode = GraphInteractionModes.ZoomX;
        void PriXCursorToolStripButton_MouseUp(object sender, MouseEventArgs e) => Mark(PriXCursorToolStripButton, PanXToolStripButton, ZoomXToolStripButton);
        void PanXToolStripButton_MouseUp(object sender, MouseEventArgs e) => Mark(PanXToolStripButton, PriXCursorToolStripButton, ZoomXToolStripButton);
        void ZoomXToolStripButton_MouseUp(object sender, MouseEventArgs e) => Mark(ZoomXToolStripButton, PriXCursorToolStripButton, PanXToolStripButton);
        void HisPriXCursorToolStripButton_Click(object sender, EventArgs e) => scatterGraph1.InteractionMode = GraphInteractionModes.DragCursor;
        void HisPanXToolStripButton_Click(object sender, EventArgs e) => scatterGraph1.InteractionMode = GraphInteractionModes.PanX;
        void HisZoomXToolStripButton_Click(object sender, EventArgs e) => scatterGraph1.InteractionMode = GraphInteractionModes.ZoomX;
        void HisPriXCursorToolStripButton_MouseUp(object sender, MouseEventArgs e) => Mark(HisPriXCursorToolStripButton, HisPanXToolStripButton, HisZoomXToolStripButton);
        void HisPanXToolStripButton_MouseUp(object sender, MouseEventArgs e) => Mark(HisPanXToolStripButton, HisPriXCursorToolStripButton, HisZoomXToolStripButton);
        void HisZoomXToolStripButton_MouseUp(object sender, MouseEventArgs e) => Mark(HisZoomXToolStripButton, HisPriXCursorToolStripButton, HisPanXToolStripButton);
        /// <summary>
        /// Zoom or pan on the histogram enables its zoom-out; its X axis mode is left alone.
        /// </summary>
        void scatterGraph1_Zoom(object sender, ActionEventArgs e) => HisZoomOutToolStripButton.Enabled = true;
        void scatterGraph1_Pan(object sender, ActionEventArgs e) => HisZoomOutToolStripButton.Enabled = true;

        void HisZoomOutToolStripButton_Click(object sender, EventArgs e)
        {
            // Undoes one zoom or pan step of the histogram graph.
            scatterGraph1.UndoZoomPan();
            HisZoomOutToolStripButton.Enabled = false;
        }

        void GraphTimeDispToolStripButton_Click(object sender, EventArgs e)
        {
            // Flips the X labels between time-of-day and plain numeric formats.
            Global.GraphXScaleDisplayTimeFlag = !Global.GraphXScaleDisplayTimeFlag;
            WaveformXAxis.MajorDivisions.LabelFormat = Global.GraphXScaleDisplayTimeFlag ? new FormatString(FormatStringMode.DateTime, TimeFormat) : new FormatString(FormatStringMode.Numeric, NumericFormat);
            waveformGraph1.Invalidate();
        }

        /// <summary>
        /// MouseUp mirrors the flag into the button's check.
        /// </summary>
        void GraphTimeDispToolStripButton_MouseUp(object sender, MouseEventArgs e) => GraphTimeDispToolStripButton.Checked = Global.GraphXScaleDisplayTimeFlag;

        // 設定の保存・読み込み
        const string SetupFilter = "Settings (*.txt)|*.txt";

        void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Settings are saved to a text file chosen in the documents folder.
            using (var dialog = new SaveFileDialog { InitialDirectory = Global.PersonalFilePath, Filter = SetupFilter })
                if (dialog.ShowDialog() == DialogResult.OK) SaveSetup(dialog.FileName);
        }

        void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { InitialDirectory = Global.PersonalFilePath, Filter = SetupFilter })
                if (dialog.ShowDialog() == DialogResult.OK) LoadSetup(dialog.FileName);
        }

        void SaveSetup(string path)
        {
            // Boxed copy of the settings struct: FieldInfo.SetValue on the box changes that one
            // copy, which is then unboxed back; on an unboxed struct value it would change a
            // temporary copy.
            object setup = SetupParameter;
            for (int ch = 0; ch < 2; ch++)
            {
                var p = DisplayParameter[ch];
                // Keys become field names with Pri or Sec in front, such as PriFunction;
                // TrigDelayValue is stored in whole milliseconds.
                var values = new Dictionary<string, object>
                {
                    ["Function"] = p.FunctionIndex, ["FunctionOff"] = p.Function == SecFunctionOff, ["Range"] = p.RangeIndex, ["AutoRange"] = p.AutoRange,
                    ["Speed"] = p.SpeedIndex, ["AutoZero"] = p.AutoZeroIndex, ["InputR"] = p.InputRIndex, ["TrigDelayAuto"] = p.TrigAuto,
                    ["TrigDelayValue"] = Math.Round(p.TrigDelay * 1000), ["NullState"] = p.RelEnable, ["NullValue"] = p.RelValueBackup,
                    ["NullValueOnce"] = p.RelAuto, ["FilterEnable"] = p.FilterEnable, ["FilterType"] = p.FilterType, ["FilterCount"] = p.FilterCount
                };
                foreach (var value in values)
                {
                    var field = typeof(_SetupParameter_).GetField((ch == 0 ? "Pri" : "Sec") + value.Key);
                    // A key with no such field is skipped; values are converted to the field's
                    // type, so a bool field stays bool and an int field gets 0 or 1.
                    field?.SetValue(setup, Convert.ChangeType(value.Value, field.FieldType));
                }
            }
            SetupParameter = (_SetupParameter_)setup;
            // One Name=value line per field in the order GetFields returns, numbers in invariant
            // culture.
            File.WriteAllLines(path, typeof(_SetupParameter_).GetFields().Select(f => f.Name + "=" + Convert.ToString(f.GetValue(setup), CultureInfo.InvariantCulture)));
        }

        // The lines back, applied to the controls, whose handlers update the channels and the meter.
        void LoadSetup(string path)
        {
            // Parsed into a fresh boxed struct, so a bad file leaves SetupParameter untouched.
            object setup = new _SetupParameter_();
            var fields = typeof(_SetupParameter_).GetFields();
            try
            {
                // Split at the first '=' only, so a value may contain '='.
                var lines = File.ReadAllLines(path).Select(line => line.Split(new[] { '=' }, 2)).ToArray();
                // The line count must equal the field count; an unknown name, a missing '=' or a
                // value that does not convert also throws and ends in the catch.
                if (lines.Length != fields.Length) throw new FormatException();
                foreach (var line in lines)
                {
                    var field = typeof(_SetupParameter_).GetField(line[0]);
                    field.SetValue(setup, Convert.ChangeType(line[1], field.FieldType, CultureInfo.InvariantCulture));
                }
            }
            catch (Exception)
            {
                ShowError("Not a settings file: " + path);
                return;
            }
            // The loaded struct is stored first, so handlers that read SetupParameter see the
            // loaded limits and math mode.
            SetupParameter = (_SetupParameter_)setup;
            for (int ch = 0; ch < 2; ch++)
            {
                string side = ch == 0 ? "Pri" : "Sec";
                // Finds a designer field by name: side Pri and name FunctionComboBox give
                // PriFunctionComboBox.
                T Control<T>(string name) => (T)GetType().GetField(side + name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(this);
                // Reads a loaded field as a double, so flags stored as bool or int compare to 1.
                double Value(string name) => Convert.ToDouble(typeof(_SetupParameter_).GetField(side + name).GetValue(setup));
                // Function is set before Range: the function handler resets the range to AUTO and
                // rebuilds the list, and the loaded range then replaces that.
                foreach (string name in new[] { "Function", "Range", "Speed", "AutoZero", "InputR", "FilterType" }) Control<ComboBox>(name + "ComboBox").SelectedIndex = (int)Value(name);
                // Auto relative is cleared first so that RelativeValueLeave sets RelValue before
                // auto, restored from the file further down, turns it back to NaN; clearing also
                // makes that later true a real change that runs RelativeAuto.
                Control<CheckBox>("RelativeAutoCheckBox").Checked = false;
                Control<TextBox>("RelativeValueTextBox").Text = Value("NullValue").ToString(Eng);
                RelativeValueLeave(ch, Control<TextBox>("RelativeValueTextBox"));
                Control<CheckBox>("RelativeCheckBox").Checked = Value("NullState") == 1;
                Control<CheckBox>("RelativeAutoCheckBox").Checked = Value("NullValueOnce") == 1;
                Control<CheckBox>("FilterCheckBox").Checked = Value("FilterEnable") == 1;
                Control<NumericUpDown>("FilterCountNumericUpDown").Value = (decimal)Value("FilterCount");
                // The delay was saved in ms and goes back to seconds before TrigDelayLeave parses
                // and sends it.
                Control<TextBox>("TrigDelayTextBox").Text = (Value("TrigDelayValue") / 1000).ToString(Eng);
                TrigDelayLeave(ch, Control<TextBox>("TrigDelayTextBox"));
            }
            // Set after the delay text, so checking auto saves the loaded delay as the manual
            // backup.
            PriTrigAutoCheckBox.Checked = SetupParameter.PriTrigDelayAuto == 1;
            MathFunctionComboBox.SelectedIndex = SetupParameter.MathFunction;
            dBmRefOhmComboBox.SelectedIndex = SetupParameter.dBmRefIndex;
            LowLimitTextBox.Text = SetupParameter.CompLowValue.ToString(Eng);
            HighLimitTextBox.Text = SetupParameter.CompHighValue.ToString(Eng);
            // Refreshes the threshold label and readout with the loaded limits; setting the limit
            // boxes' text does not run their Leave checks.
            ValueDisplayModeToolStripComboBox_SelectedIndexChanged(this, EventArgs.Empty);
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close leads to OnFormClosed, which stops the run and releases the session.
            Close();
        }
    }
}
