using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Runtime.CompilerServices;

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
        /// Form load handler: hides debug labels, wires every control event, then sets display,
        /// logging, file-naming and graph defaults. Handlers are attached here rather than in the
        /// designer, so each one must be attached exactly once; attaching it again would make it
        /// run twice per event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Form1_Load(object sender, EventArgs e)
        {

            // メニューオプション表示
            if (Global.MenuOptionEnable == false)
            {
                // With the option menu off, data-log options are forced off as well, so later code
                // that checks DataLogOptionEnable never sees them turned on.
                optionToolStripMenuItem.Enabled = false;
                optionToolStripMenuItem.Visible = false;
                Global.DataLogOptionEnable = false;
            }

            // OSバージョン取得
            Global.WindowVersionString = GetOS();
            // The label is set even though the debug block below hides it, so showing the debug
            // labels again still shows the OS string.
            WindowVersionToolStripStatusLabel.Text = Global.WindowVersionString;

            // Stopwatch の周波数と高分解能の有無
            Stopwatch_Frequency = System.Diagnostics.Stopwatch.Frequency;
            // Stopwatch.Frequency is ticks per second. Converting elapsed ticks to seconds divides
            // by this value, e.g. 2500 ticks at 10,000,000 Hz is 0.00025 s.
            Stopwatch_IsHighResolution = System.Diagnostics.Stopwatch.IsHighResolution;
            // This is set to true regardless of Stopwatch.IsHighResolution, so the two flags can
            // disagree.
            Timer_IsHighResolution = true;
            GetTimeModeFlag = 0;

            // デバッグ情報表示切替
            Global.DebugInformationFlag = false;
            // DebugInformationFlag was set to false just above, so this block always runs and the
            // debug labels always start hidden.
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
                // Inside this block the flag is false, so the path and threshold labels are shown,
                // the opposite of the debug labels.
                PathToolStripStatusLabel.Visible = !Global.DebugInformationFlag;
                ThresholdToolStripStatusLabel.Visible = !Global.DebugInformationFlag;
            }
            // Both labels start empty so no stale text is shown before a path or threshold is set.
            PathToolStripStatusLabel.Text = "";
            ThresholdToolStripStatusLabel.Text = "";

            // The two timers are hooked up here; whether and when they start is decided elsewhere.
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
            // Restarts min/max tracking; the min/max display itself is switched on further down.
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
            // Delay text is checked by KeyPress as it is typed and again by Leave, which catches
            // pasted text that KeyPress never sees.
            PriTrigDelayTextBox.Leave += new System.EventHandler(this.PriTrigDelayTextBox_Leave);
            
            // 第二トリガー 遅延時間
            SecTrigDelayTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SecTrigDelayTextBox_KeyPress);
            // This follows the same KeyPress plus Leave pattern as the primary delay box.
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
            // Leave catches a value typed into the box and not yet committed, so it does not rely
            // on ValueChanged alone.
            PriFilterCountNumericUpDown.Leave += new System.EventHandler(this.PriFilterCountNumericUpDown_Leave);
            
            // 第二フィルタ　回数
            SecFilterCountNumericUpDown.ValueChanged += new System.EventHandler(this.SecFilterCountNumericUpDown_ValueChanged);
            // This follows the same ValueChanged plus Leave pattern as the primary filter count.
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
            // Cursor, zoom and pan events keep the cursor readouts and scale fields in step with
            // what the graph shows.
            waveformGraph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.waveformGraph1_AfterMoveCursor);
            // This fires when the user zooms the waveform graph.
            waveformGraph1.Zoom += new NationalInstruments.UI.ActionEventHandler(this.waveformGraph1_Zoom);
            // This fires when the user pans the waveform graph.
            waveformGraph1.Pan += new NationalInstruments.UI.ActionEventHandler(this.waveformGraph1_Pan);

            // 散布図XYグラフイベント
            scatterGraph1.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.scatterGraph1_AfterMoveCursor);
            // The scatter graph has one cursor, so only that cursor's event and zoom/pan are wired
            // here.
            scatterGraph1.Zoom += new NationalInstruments.UI.ActionEventHandler(this.scatterGraph1_Zoom);
            // This fires when the user pans the scatter graph.
            scatterGraph1.Pan += new NationalInstruments.UI.ActionEventHandler(this.scatterGraph1_Pan);

            // ディレクトリを決める
            Global.PersonalFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            
            // GDI+オブジェクト(Graphics)と System.Draw.Graphics Object
            DisplayGraph = DisplayPictureBox.CreateGraphics();
            
            // 表示モード Graph=0, Data=1, DataGraph=2
            Global.MeasureDisplayMode = 1;
            // Setting SelectedIndex here fires DispModeToolStripComboBox_SelectedIndexChanged,
            // because that handler was attached above. The index must be a valid item (0 to 2).
            DispModeToolStripComboBox.SelectedIndex = Global.MeasureDisplayMode;
            // ValueDisplayMode keeps whatever value it had before load, and it must be a valid
            // index for this combo box.
            ValueDisplayModeToolStripComboBox.SelectedIndex = Global.ValueDisplayMode;

            // タブコントロール
            DataLogTabPage.Parent = DispTabControl;
            // Setting Parent adds each tab page to DispTabControl in this order, which sets the
            // tab order.
            GraphTabPage.Parent = DispTabControl;
            // The histogram tab goes last.
            HistogramTabPage.Parent = DispTabControl;

            // 最古最新 GraphRecentBufferSizeNumericUpDown 
            GraphRecentBufferSizeNumericUpDown.Enabled = false;
            // The buffer-size boxes are filled before their Minimum and Maximum are set further
            // down. NumericUpDown throws if Value falls outside its current range, so this relies
            // on the designer's default range.
            GraphRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;
            // The histogram buffer starts disabled and the same size as the graph buffer.
            HistogramRecentBufferSizeNumericUpDown.Enabled = false;
            // This uses the same range caveat as the graph buffer box above.
            HistogramRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;

            // 時間軸
            Global.GraphXScaleDisplayTimeEnable = false;
            // Time display on the X axis starts off and its button is hidden, so the user cannot
            // switch it on from this window.
            Global.GraphXScaleDisplayTimeFlag = false;
            // The button is disabled as well as hidden, so it cannot be triggered while time
            // display is off.
            GraphTimeDispToolStripButton.Enabled = false;
            // The button stays out of sight until time display is allowed.
            GraphTimeDispToolStripButton.Visible = false;

            // End mode 2 goes with the manual radio button. Checking that button fires its
            // CheckedChanged handler, which is already attached.
            Global.DataLogEndMode = 2;
            // The manual end button starts checked.
            LogManualRadioButton.Checked = true;

            // ファイル名称初期状態
            if (Global.SaveFileNameMode < 2)   // (0:カウンタ番号, 1:収集時間, 2:指定)
            {
                // The file-name box can be edited only in mode 2 (user-specified). Counter and
                // time modes build the name themselves.
                SaveFileNameTextBox.Enabled = false;
            }

            // データ表示の有無
            if (Global.MeasureDisplayMode > 0)    // Graph=0, Data=1, DataGraph=2
            {
                // The page toolbar is needed only in the Data and DataGraph modes, which show a
                // reading table.
                LogViewToolStrip.Visible = true;
            }
            else
            {
                // Graph-only mode has no reading table, so the page toolbar is hidden.
                LogViewToolStrip.Visible = false;
            }

            // Index 0 must exist in the combo box. Setting it fires the page-size handler.
            LogViewPageMaxNumberToolStripComboBox.SelectedIndex = 0; // 最大表示データ数

            // 日付時刻表示形式の書式指定文字列を設定する
            LogStartDateDateTimePicker.Format = DateTimePickerFormat.Custom;
            // The picker text follows DateTimeFormat, so the parse below depends on that format
            // being readable by DateTime.Parse in the current culture.
            LogStartDateDateTimePicker.CustomFormat = DateTimeFormat;

            // If the parse fails, the error is shown and DataLogStartTime keeps its previous
            // value; loading carries on.
            try
            {
                // This parses the start time from the picker's formatted text.
                Global.DataLogStartTime = DateTime.Parse(LogStartDateDateTimePicker.Text);
            }
            catch (Exception ex)
            {
                // The exception message is shown with the program's error caption, then loading
                // continues.
                MessageBox.Show(ex.Message, Global.ErrorMessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // グラフ表示の最古最新値のミニマムマックス
            GraphRecentBufferSizeNumericUpDown.Minimum = 10;
            // A buffer of fewer than 10 points is never allowed. The upper bound is
            // GraphViewBufferMaxNumber, and Minimum must not exceed Maximum.
            GraphRecentBufferSizeNumericUpDown.Maximum = Global.GraphViewBufferMaxNumber;
            // The histogram buffer uses the same 10-point floor as the graph buffer.
            HistogramRecentBufferSizeNumericUpDown.Minimum = 10;
            // The histogram buffer also shares the graph's upper bound.
            HistogramRecentBufferSizeNumericUpDown.Maximum = Global.GraphViewBufferMaxNumber;

            // ヒストグラムビン数
            HistogramBinsNumericUpDown.Value = Global.HistogramBinsNumber;

            // Min-Max 機能
            Global.MinMaxDisplayFlag = true;
            // Checking the box fires DisplayMinMaxCheckBox_CheckedChanged, but only if the value
            // actually changes.
            DisplayMinMaxCheckBox.Checked = Global.MinMaxDisplayFlag;

            // データ表
            MeasureTable = GetTable();
            // Two separate tables come from GetTable. Only MeasureTable is bound to the grid.
            MeasureTableCol = GetTable();
            // The grid is bound through a BindingSource, so swapping in a new table later only
            // needs this DataSource to change.
            MeasureTableSource.DataSource = MeasureTable;

            // 測定表示
            if (Global.DataGridViewNoViewFlag == false)
            {
                // The grid is for display only, so users cannot edit it or add a blank new row.
                dataGridView1.ReadOnly = true;
                // With adding turned off, no empty "new row" appears at the bottom of the grid.
                dataGridView1.AllowUserToAddRows = false;
                // Header text is centred to match the cell alignment set below.
                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Columns[0] to [5] below exist only after this binding, and only if GetTable
                // makes at least six columns; otherwise indexing throws.
                dataGridView1.DataSource = MeasureTableSource;
                // Fixed widths in pixels. The narrow 30-pixel columns 3 and 5 sit next to the
                // 95-pixel columns 2 and 4.
                dataGridView1.Columns[0].Width = 55;
                dataGridView1.Columns[1].Width = 110;
                dataGridView1.Columns[2].Width = 95;
                dataGridView1.Columns[3].Width = 30;
                dataGridView1.Columns[4].Width = 95;
                dataGridView1.Columns[5].Width = 30;
                // Sorting is turned off so rows stay in the order the readings were taken.
                dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridView1.Columns[5].SortMode = DataGridViewColumnSortMode.NotSortable;
                // All cells are centred to match the headers.
                dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // A 5-pixel row header leaves only a thin strip before the data.
                dataGridView1.RowHeadersWidth = 5;
                // This forces a repaint so the new widths and alignment show at once.
                dataGridView1.Invalidate();
            }

            // Each cursor readout is drawn in the colour of its cursor, so users can tell which
            // reading goes with which cursor.
            PriCursorValueLabel.ForeColor = XCursor1.Color;
            // The second readout uses the second cursor's colour.
            SecCursorValueLabel.ForeColor = XCursor2.Color;

            // The cursor value boxes take the colour of their plot's line.
            PriCursorValueTextBox.ForeColor = PriWaveformPlot.LineColor;
            // The secondary box matches the secondary plot line.
            SecCursorValueTextBox.ForeColor = SecWaveformPlot.LineColor;

            // This runs after all handlers and defaults are in place, so the per-function view
            // update sees its final settings.
            AllFunctionDisplayChange(); // ファンクション切り替え（Veiw表示切替）

            // 設定ボタン不使用
            SetupGroupBox.Enabled = false;
            // The measure toolbar starts disabled as well.
            MeasureToolStrip.Enabled = false;
            // Instrument control starts disabled.
            InstrumentControl.Enabled = false;
            // The interval settings start disabled.
            IntervalPanel.Enabled = false;

            // グラフのX軸値に時刻を表示のチェック
            Global.GraphXScaleDisplayTimeFlag = false;
            if (Global.GraphXScaleDisplayTimeFlag)
            {
                // With time display on, X labels are shown as times in TimeFormat.
                waveformGraph1.XAxes[0].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.DateTime, TimeFormat);
            }
            else
            {
                // Otherwise X labels are plain numbers in NumericFormat.
                waveformGraph1.XAxes[0].MajorDivisions.LabelFormat = new FormatString(FormatStringMode.Numeric, NumericFormat);
            }

            // グラフインタラクションモードを設定する
            waveformGraph1.InteractionMode = GraphInteractionModes.None;
            // Cross markers are used on both waveform cursors.
            waveformGraph1.Cursors[0].PointStyle = PointStyle.Cross;
            waveformGraph1.Cursors[1].PointStyle = PointStyle.Cross;
            // The scatter graph also starts with no interaction mode.
            scatterGraph1.InteractionMode = GraphInteractionModes.None;
            scatterGraph1.Cursors[0].PointStyle = PointStyle.Cross;

            // The X range starts at 0. Its upper end is the buffer size for the current display
            // mode. With display mode 1 set above, this is GraphLogViewBufferSize.
            Global.GraphXScaleLowScale = 0;
            if (Global.MeasureDisplayMode == 0)   // Graph=0, Data=1, DataGraph=2
            {
                // Graph-only mode uses the graph buffer size as the upper X limit.
                Global.GraphXScaleHighScale = (double)Global.GraphViewBufferSize;
            }
            else
            {
                // Data and DataGraph modes use the log-view buffer size.
                Global.GraphXScaleHighScale = (double)Global.GraphLogViewBufferSize;
            }
            // Numbers are written with the EngCode culture, so the decimal mark does not change
            // with the user's locale and the Leave handlers can parse it back.
            GraphXScaleLowScaleTextBox.Text = Global.GraphXScaleLowScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));
            GraphXScaleHighScaleTextBox.Text = Global.GraphXScaleHighScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));

            // The Y axes start at -1 to 1. These values are shown only while auto scale is off.
            Global.GraphPriYScaleLowScale = -1.0;
            Global.GraphPriYScaleHighScale = 1.0;
            GraphPriYScaleLowScaleTextBox.Text = Global.GraphPriYScaleLowScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));
            GraphPriYScaleHighScaleTextBox.Text = Global.GraphPriYScaleHighScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));

            // The secondary Y axis starts with the same -1 to 1 range.
            Global.GraphSecYScaleLowScale = -1.0;
            Global.GraphSecYScaleHighScale = 1.0;
            GraphSecYScaleLowScaleTextBox.Text = Global.GraphSecYScaleLowScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));
            GraphSecYScaleHighScaleTextBox.Text = Global.GraphSecYScaleHighScale.ToString(Global.DecNumberFormat, new System.Globalization.CultureInfo(Global.EngCode));

            // This repeats the buffer-size choice made above for the X range. The Minimum of 10
            // now applies, so a buffer size under 10 would throw.
            if (Global.MeasureDisplayMode == 0)   // Graph=0, Data=1, DataGraph=2
            {
                // Graph-only mode uses the graph buffer size.
                GraphRecentBufferSizeNumericUpDown.Value = Global.GraphViewBufferSize;
                HistogramRecentBufferSizeNumericUpDown.Value = Global.GraphViewBufferSize;
            }
            else
            {
                // Other modes use the log-view buffer size.
                GraphRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;
                HistogramRecentBufferSizeNumericUpDown.Value = Global.GraphLogViewBufferSize;
            }

            // X軸・Y軸スケールを自動設定
            WaveformXAxis.Mode = AxisMode.AutoScaleLoose;
            // The primary Y axis also starts with loose auto scale.
            PriWaveformYAxis.Mode = AxisMode.AutoScaleLoose;
            // The secondary Y axis also starts with loose auto scale.
            SecWaveformYAxis.Mode = AxisMode.AutoScaleLoose;

            // Checking these boxes fires their auto-scale handlers. The manual range boxes are
            // disabled to match.
            GraphPriXScaleAutoCheckBox.Checked = true;
            GraphPriYScaleAutoCheckBox.Checked = true;
            // With auto scale on, the manual X range boxes cannot be edited.
            GraphXScaleLowScaleTextBox.Enabled = false;
            GraphXScaleHighScaleTextBox.Enabled = false;
            // With auto scale on, the manual primary Y range boxes cannot be edited.
            GraphPriYScaleLowScaleTextBox.Enabled = false;
            GraphPriYScaleHighScaleTextBox.Enabled = false;

            // The secondary Y axis gets the same treatment: auto scale on and its manual range
            // boxes disabled.
            GraphSecYScaleAutoCheckBox.Checked = true;
            GraphSecYScaleLowScaleTextBox.Enabled = false;
            GraphSecYScaleHighScaleTextBox.Enabled = false;

        }
            const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";
        const string TimeFormat = "HH:mm:ss";
        const string NumericFormat = "0";
        const int SecFunctionOff = 6;
        static readonly string[] FunctionUnit = { "V", "V", "A", "A", "Ohm", "Hz" };
        // Full scale of fixed range 0 and the number of fixed ranges, per function; FREQ has AUTO only.
        static readonly double[] RangeBase = { 0.1, 0.1, 0.01, 0.01, 100, 0 };
        static readonly int[] RangeCount = { 5, 5, 4, 4, 7, 0 };

        long Stopwatch_Frequency;
        bool Stopwatch_IsHighResolution;
        bool Timer_IsHighResolution;
        int GetTimeModeFlag;
        Graphics DisplayGraph;
        internal DataTable MeasureTable, MeasureTableCol;
        internal _DisplayParameter_[] DisplayParameter = new _DisplayParameter_[2];
        internal _SetupParameter_ SetupParameter;

        public Form1()
        {
            InitializeComponent();
        }

        string GetOS()
        {
            return Environment.OSVersion.ToString();
        }

        DataTable GetTable()
        {
            var table = new DataTable();
            foreach (string name in new[] { "No", "Time", "Primary", "Unit", "Secondary", "Unit2" }) table.Columns.Add(name);
            return table;
        }

        /// <summary>
        /// Fills each channel's range list for its function and enables only the controls that apply.
        /// </summary>
        void AllFunctionDisplayChange()
        {
            FunctionDisplayChange(0, PriRangeComboBox, PriAutoOnceButton, PriInputRComboBox);
            FunctionDisplayChange(1, SecRangeComboBox, SecAutoOnceButton, SecInputRComboBox);
        }

        void FunctionDisplayChange(int ch, ComboBox range, Button autoOnce, ComboBox inputR)
        {
            int f = DisplayParameter[ch].Function;
            bool on = f != SecFunctionOff;
            foreach (Control row in range.Parent.Parent.Controls) if (row != range.Parent) row.Enabled = on;
            if (on)
            {
                var items = new List<string> { "AUTO" };
                for (int k = 0; k < RangeCount[f]; k++) items.Add(SiScale(RangeBase[f] * Math.Pow(10, k), out string prefix).ToString("0") + prefix + FunctionUnit[f]);
                range.Items.Clear();
                range.Items.AddRange(items.ToArray());
                range.SelectedIndex = DisplayParameter[ch].RangeIndex;
            }
            range.Enabled = autoOnce.Enabled = on && f != 5;
            inputR.Enabled = on && f == 0;
        }

        /// <summary>
        /// The value in units of its SI prefix (m, k...), which is given out.
        /// </summary>
        static double SiScale(double value, out string prefix)
        {
            int e = value == 0 ? 0 : Math.Max(-4, Math.Min(4, (int)Math.Floor(Math.Log10(Math.Abs(value)) / 3)));
            prefix = "pnum kMGT".Substring(e + 4, 1).Trim();
            return value / Math.Pow(1000, e);
        }

        void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        void DispModeToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void DisplayMinMaxCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void DisplayPictureBox_Paint(object sender, PaintEventArgs e) { }
        void GraphPriXScaleAutoCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void GraphPriYScaleAutoCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void GraphPriYScaleHighScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void GraphPriYScaleHighScaleTextBox_Leave(object sender, EventArgs e) { }
        void GraphPriYScaleLowScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void GraphPriYScaleLowScaleTextBox_Leave(object sender, EventArgs e) { }
        void GraphRecentBufferSizeNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void GraphRecentRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void GraphSecYScaleAutoCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void GraphSecYScaleHighScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void GraphSecYScaleHighScaleTextBox_Leave(object sender, EventArgs e) { }
        void GraphSecYScaleLowScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void GraphSecYScaleLowScaleTextBox_Leave(object sender, EventArgs e) { }
        void GraphTimeDispToolStripButton_Click(object sender, EventArgs e) { }
        void GraphTimeDispToolStripButton_MouseUp(object sender, MouseEventArgs e) { }
        void GraphXScaleHighScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void GraphXScaleHighScaleTextBox_Leave(object sender, EventArgs e) { }
        void GraphXScaleLowScaleTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void GraphXScaleLowScaleTextBox_Leave(object sender, EventArgs e) { }
        void HighLimitTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void HighLimitTextBox_Leave(object sender, EventArgs e) { }
        void HisPanXToolStripButton_Click(object sender, EventArgs e) { }
        void HisPanXToolStripButton_MouseUp(object sender, MouseEventArgs e) { }
        void HisPriXCursorToolStripButton_Click(object sender, EventArgs e) { }
        void HisPriXCursorToolStripButton_MouseUp(object sender, MouseEventArgs e) { }
        void HisZoomOutToolStripButton_Click(object sender, EventArgs e) { }
        void HisZoomXToolStripButton_Click(object sender, EventArgs e) { }
        void HisZoomXToolStripButton_MouseUp(object sender, MouseEventArgs e) { }
        void HistogramBinsNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void HistogramRecentBufferSizeNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogAtTimeRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogCountNameRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogDurationHourNumericUpDown_Leave(object sender, EventArgs e) { }
        void LogDurationHourNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogDurationMinNumericUpDown_Leave(object sender, EventArgs e) { }
        void LogDurationMinNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogDurationRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogDurationSecNumericUpDown_Leave(object sender, EventArgs e) { }
        void LogDurationSecNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogExtTriggerRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogIMMRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogIntervalHourNumericUpDown_Leave(object sender, EventArgs e) { }
        void LogIntervalHourNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogIntervalMinNumericUpDown_Leave(object sender, EventArgs e) { }
        void LogIntervalMinNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogIntervalSecNumericUpDown_Leave(object sender, EventArgs e) { }
        void LogIntervalSecNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogManualNameRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogManualRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogOpenFileToolStripButton_Click(object sender, EventArgs e) { }
        void LogSampCountNumericUpDown_Leave(object sender, EventArgs e) { }
        void LogSampCountNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void LogSampCountRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogStartDateDateTimePicker_ValueChanged(object sender, EventArgs e) { }
        void LogTimeNameRadioButton_CheckedChanged(object sender, EventArgs e) { }
        void LogViewFirstPageToolStripButton_Click(object sender, EventArgs e) { }
        void LogViewLastPageToolStripButton_Click(object sender, EventArgs e) { }
        void LogViewNextPageToolStripButton_Click(object sender, EventArgs e) { }
        void LogViewPageMaxNumberToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void LogViewPageToolStripTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void LogViewPageToolStripTextBox_Leave(object sender, EventArgs e) { }
        void LogViewPrevPageToolStripButton_Click(object sender, EventArgs e) { }
        void LowLimitTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void LowLimitTextBox_Leave(object sender, EventArgs e) { }
        void MathFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void MinMaxReStartButton_Click(object sender, EventArgs e) { }
        void PanXToolStripButton_Click(object sender, EventArgs e) { }
        void PanXToolStripButton_MouseUp(object sender, MouseEventArgs e) { }
        void PriAutoOnceButton_Click(object sender, EventArgs e) { }
        void PriAutoZeroComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void PriFilterCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void PriFilterCountNumericUpDown_Leave(object sender, EventArgs e) { }
        void PriFilterCountNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void PriFilterTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void PriFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void PriInputRComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void PriRangeComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void PriRelativeAutoCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void PriRelativeCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void PriRelativeValueTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void PriRelativeValueTextBox_Leave(object sender, EventArgs e) { }
        void PriSpeedComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void PriTrigAutoCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void PriTrigDelayTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void PriTrigDelayTextBox_Leave(object sender, EventArgs e) { }
        void PriXCursorToolStripButton_Click(object sender, EventArgs e) { }
        void PriXCursorToolStripButton_MouseUp(object sender, MouseEventArgs e) { }
        void SaveFileNameTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void SaveFileNameTextBox_Leave(object sender, EventArgs e) { }
        void SaveFileNameTextBox_MouseEnter(object sender, EventArgs e) { }
        void SaveFileNameTextBox_TextChanged(object sender, EventArgs e) { }
        void SecAutoOnceButton_Click(object sender, EventArgs e) { }
        void SecAutoZeroComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void SecFilterCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void SecFilterCountNumericUpDown_Leave(object sender, EventArgs e) { }
        void SecFilterCountNumericUpDown_ValueChanged(object sender, EventArgs e) { }
        void SecFilterTypeComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void SecFunctionComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void SecInputRComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void SecRangeComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void SecRelativeAutoCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void SecRelativeCheckBox_CheckedChanged(object sender, EventArgs e) { }
        void SecRelativeValueTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void SecRelativeValueTextBox_Leave(object sender, EventArgs e) { }
        void SecSpeedComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void SecTrigDelayTextBox_KeyPress(object sender, KeyPressEventArgs e) { }
        void SecTrigDelayTextBox_Leave(object sender, EventArgs e) { }
        void ValueDisplayModeToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void ZoomOutToolStripButton_Click(object sender, EventArgs e) { }
        void ZoomXToolStripButton_Click(object sender, EventArgs e) { }
        void ZoomXToolStripButton_MouseUp(object sender, MouseEventArgs e) { }
        void connectToolStripMenuItem_Click(object sender, EventArgs e) { }
        void dBmRefOhmComboBox_SelectedIndexChanged(object sender, EventArgs e) { }
        void dataLogToolStripMenuItem_Click(object sender, EventArgs e) { }
        void loadToolStripMenuItem_Click(object sender, EventArgs e) { }
        void saveToolStripMenuItem_Click(object sender, EventArgs e) { }
        void scatterGraph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e) { }
        void scatterGraph1_Pan(object sender, ActionEventArgs e) { }
        void scatterGraph1_Zoom(object sender, ActionEventArgs e) { }
        void timer1_Tick(object sender, EventArgs e) { }
        void timer2_Tick(object sender, EventArgs e) { }
        void toolStripStartButton_Click(object sender, EventArgs e) { }
        void toolStripStopButton_Click(object sender, EventArgs e) { }
        void waveformGraph1_AfterMoveCursor(object sender, AfterMoveXYCursorEventArgs e) { }
        void waveformGraph1_Pan(object sender, ActionEventArgs e) { }
        void waveformGraph1_XAxisRangeChanged(object sender, XAxisEventArgs e) { }
        void waveformGraph1_Zoom(object sender, ActionEventArgs e) { }
    }
}
