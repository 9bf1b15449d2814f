using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;

namespace DMM_Viewer2
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            timer1 = new Timer(components) { Interval = 100 };
            timer2 = new Timer(components) { Interval = 1000 };
            MeasureTableSource = new BindingSource(components);

            // メニュー
            connectToolStripMenuItem = new ToolStripMenuItem("Connect");
            saveToolStripMenuItem = new ToolStripMenuItem("Save...");
            loadToolStripMenuItem = new ToolStripMenuItem("Load...");
            exitToolStripMenuItem = new ToolStripMenuItem("Exit");
            dataLogToolStripMenuItem = new ToolStripMenuItem("Data Log");
            optionToolStripMenuItem = new ToolStripMenuItem("Option", null, dataLogToolStripMenuItem);
            var menuStrip1 = new MenuStrip();
            menuStrip1.Items.Add(new ToolStripMenuItem("File", null, connectToolStripMenuItem, saveToolStripMenuItem, loadToolStripMenuItem, exitToolStripMenuItem));
            menuStrip1.Items.Add(optionToolStripMenuItem);

            // 計測ツールバー
            toolStripStartButton = StripButton("Start");
            toolStripStopButton = StripButton("Stop");
            DispModeToolStripComboBox = StripCombo("Graph", "Data", "Data+Graph");
            ValueDisplayModeToolStripComboBox = StripCombo("Value", "Limit");
            MeasureToolStrip = Strip(toolStripStartButton, toolStripStopButton, new ToolStripSeparator(), DispModeToolStripComboBox, ValueDisplayModeToolStripComboBox);

            // ステータスバー
            PathToolStripStatusLabel = new ToolStripStatusLabel();
            ThresholdToolStripStatusLabel = new ToolStripStatusLabel();
            TestToolStripStatusLabel = new ToolStripStatusLabel("Test");
            DebugToolStripStatusLabel = new ToolStripStatusLabel("Debug");
            Debug1ToolStripStatusLabel = new ToolStripStatusLabel();
            Debug2ToolStripStatusLabel = new ToolStripStatusLabel();
            Debug3ToolStripStatusLabel = new ToolStripStatusLabel();
            Debug4ToolStripStatusLabel = new ToolStripStatusLabel();
            HiResToolStripStatusLabel = new ToolStripStatusLabel();
            WindowVersionToolStripStatusLabel = new ToolStripStatusLabel();
            var statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] { PathToolStripStatusLabel, ThresholdToolStripStatusLabel, TestToolStripStatusLabel, DebugToolStripStatusLabel, Debug1ToolStripStatusLabel, Debug2ToolStripStatusLabel, Debug3ToolStripStatusLabel, Debug4ToolStripStatusLabel, HiResToolStripStatusLabel, WindowVersionToolStripStatusLabel });

            // 計測表示
            DisplayPictureBox = new PictureBox { Dock = DockStyle.Top, Height = 140, BackColor = Color.Black };
            DisplayMinMaxCheckBox = Named<CheckBox>("Min/Max");
            MinMaxReStartButton = Named<Button>("Restart Min/Max");
            SetupGroupBox = new GroupBox { Text = "Setup", Dock = DockStyle.Bottom, Height = 24 };

            // 第一・第二チャンネル
            PriFunctionComboBox = Combo("DCV", "ACV", "DCI", "ACI", "OHM", "FREQ");
            SecFunctionComboBox = Combo("DCV", "ACV", "DCI", "ACI", "OHM", "FREQ", "OFF");
            PriRangeComboBox = Combo();
            SecRangeComboBox = Combo();
            PriAutoOnceButton = Named<Button>("Auto once");
            SecAutoOnceButton = Named<Button>("Auto once");
            PriSpeedComboBox = Combo("FAST", "MED", "SLOW");
            SecSpeedComboBox = Combo("FAST", "MED", "SLOW");
            PriAutoZeroComboBox = Combo("ON", "OFF");
            SecAutoZeroComboBox = Combo("ON", "OFF");
            PriInputRComboBox = Combo("10M", ">10G");
            SecInputRComboBox = Combo("10M", ">10G");
            PriRelativeCheckBox = Named<CheckBox>("Relative");
            SecRelativeCheckBox = Named<CheckBox>("Relative");
            PriRelativeValueTextBox = Box("0");
            SecRelativeValueTextBox = Box("0");
            PriRelativeAutoCheckBox = Named<CheckBox>("Auto");
            SecRelativeAutoCheckBox = Named<CheckBox>("Auto");
            PriTrigDelayTextBox = Box("0");
            SecTrigDelayTextBox = Box("0");
            PriTrigAutoCheckBox = Named<CheckBox>("Auto");
            PriFilterCheckBox = Named<CheckBox>("Filter");
            SecFilterCheckBox = Named<CheckBox>("Filter");
            PriFilterTypeComboBox = Combo("MOVING", "REPEAT");
            SecFilterTypeComboBox = Combo("MOVING", "REPEAT");
            PriFilterCountNumericUpDown = Number(2, 100, 10);
            SecFilterCountNumericUpDown = Number(2, 100, 10);
            MathFunctionComboBox = Combo("OFF", "dBm");
            dBmRefOhmComboBox = Combo("50", "75", "600");
            LowLimitTextBox = Box("0");
            HighLimitTextBox = Box("1");

            InstrumentControl = new TabControl { Dock = DockStyle.Fill };
            InstrumentControl.TabPages.Add(Page("Primary",
                Row(PriFunctionComboBox, PriRangeComboBox, PriAutoOnceButton),
                Row(PriSpeedComboBox, Named<Label>("Auto zero"), PriAutoZeroComboBox, Named<Label>("Input R"), PriInputRComboBox),
                Row(PriRelativeCheckBox, PriRelativeValueTextBox, PriRelativeAutoCheckBox),
                Row(Named<Label>("Trigger delay (s)"), PriTrigDelayTextBox, PriTrigAutoCheckBox),
                Row(PriFilterCheckBox, PriFilterTypeComboBox, Named<Label>("Count"), PriFilterCountNumericUpDown)));
            InstrumentControl.TabPages.Add(Page("Secondary",
                Row(SecFunctionComboBox, SecRangeComboBox, SecAutoOnceButton),
                Row(SecSpeedComboBox, Named<Label>("Auto zero"), SecAutoZeroComboBox, Named<Label>("Input R"), SecInputRComboBox),
                Row(SecRelativeCheckBox, SecRelativeValueTextBox, SecRelativeAutoCheckBox),
                Row(Named<Label>("Trigger delay (s)"), SecTrigDelayTextBox),
                Row(SecFilterCheckBox, SecFilterTypeComboBox, Named<Label>("Count"), SecFilterCountNumericUpDown)));
            InstrumentControl.TabPages.Add(Page("Math",
                Row(Named<Label>("Math"), MathFunctionComboBox, Named<Label>("dBm ref (Ohm)"), dBmRefOhmComboBox),
                Row(Named<Label>("Low limit"), LowLimitTextBox, Named<Label>("High limit"), HighLimitTextBox)));

            var leftPanel = new Panel { Dock = DockStyle.Left, Width = 400 };
            leftPanel.Controls.AddRange(new Control[] { InstrumentControl, SetupGroupBox, Row(DisplayMinMaxCheckBox, MinMaxReStartButton), DisplayPictureBox });

            // データログ
            LogIntervalHourNumericUpDown = Number(0, 99, 0);
            LogIntervalMinNumericUpDown = Number(0, 59, 0);
            LogIntervalSecNumericUpDown = Number(0, 59, 1);
            LogSampCountRadioButton = Named<RadioButton>("Count");
            LogSampCountNumericUpDown = Number(1, 1000000, 10);
            LogDurationRadioButton = Named<RadioButton>("Duration (h:m:s)");
            LogDurationHourNumericUpDown = Number(0, 99, 0);
            LogDurationMinNumericUpDown = Number(0, 59, 1);
            LogDurationSecNumericUpDown = Number(0, 59, 0);
            LogManualRadioButton = Named<RadioButton>("Manual (Stop)");
            LogIMMRadioButton = Named<RadioButton>("Now");
            LogIMMRadioButton.Checked = true;
            LogAtTimeRadioButton = Named<RadioButton>("At");
            LogStartDateDateTimePicker = new DateTimePicker { Width = 150, Enabled = false };
            LogExtTriggerRadioButton = Named<RadioButton>("Trigger input");
            LogCountNameRadioButton = Named<RadioButton>("DMM_0001");
            LogCountNameRadioButton.Checked = true;
            LogTimeNameRadioButton = Named<RadioButton>("Start time");
            LogManualNameRadioButton = Named<RadioButton>("Name");
            SaveFileNameTextBox = Box(Global.SaveFileName);
            IntervalPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 168 };
            IntervalPanel.Controls.AddRange(new Control[] {
                Group("Interval (h:m:s)", 230, LogIntervalHourNumericUpDown, LogIntervalMinNumericUpDown, LogIntervalSecNumericUpDown),
                Group("File name", 460, LogCountNameRadioButton, LogTimeNameRadioButton, LogManualNameRadioButton, SaveFileNameTextBox),
                Group("Start", 420, LogIMMRadioButton, LogAtTimeRadioButton, LogStartDateDateTimePicker, LogExtTriggerRadioButton),
                Group("End", 640, LogSampCountRadioButton, LogSampCountNumericUpDown, LogDurationRadioButton, LogDurationHourNumericUpDown, LogDurationMinNumericUpDown, LogDurationSecNumericUpDown, LogManualRadioButton) });

            LogViewFirstPageToolStripButton = StripButton("|<");
            LogViewPrevPageToolStripButton = StripButton("<");
            LogViewPageToolStripTextBox = new ToolStripTextBox { Text = "1", Width = 50 };
            LogViewNextPageToolStripButton = StripButton(">");
            LogViewLastPageToolStripButton = StripButton(">|");
            LogViewPageMaxNumberToolStripComboBox = StripCombo("100", "500", "1000");
            LogOpenFileToolStripButton = StripButton("Open...");
            LogViewToolStrip = Strip(LogViewFirstPageToolStripButton, LogViewPrevPageToolStripButton, LogViewPageToolStripTextBox, LogViewNextPageToolStripButton, LogViewLastPageToolStripButton, LogViewPageMaxNumberToolStripComboBox, new ToolStripSeparator(), LogOpenFileToolStripButton);
            dataGridView1 = new DataGridView { Dock = DockStyle.Fill };
            DataLogTabPage = new TabPage("Data");
            DataLogTabPage.Controls.AddRange(new Control[] { dataGridView1, LogViewToolStrip, IntervalPanel });

            // グラフ
            WaveformXAxis = new XAxis();
            PriWaveformYAxis = new YAxis();
            SecWaveformYAxis = new YAxis();
            PriWaveformPlot = new WaveformPlot { XAxis = WaveformXAxis, YAxis = PriWaveformYAxis, LineColor = Color.Yellow };
            SecWaveformPlot = new WaveformPlot { XAxis = WaveformXAxis, YAxis = SecWaveformYAxis, LineColor = Color.Cyan };
            XCursor1 = new XYCursor { Plot = PriWaveformPlot, Color = Color.Red };
            XCursor2 = new XYCursor { Plot = SecWaveformPlot, Color = Color.Magenta };
            waveformGraph1 = new WaveformGraph { Dock = DockStyle.Fill };
            waveformGraph1.XAxes.Add(WaveformXAxis);
            waveformGraph1.YAxes.Add(PriWaveformYAxis);
            waveformGraph1.YAxes.Add(SecWaveformYAxis);
            waveformGraph1.Plots.Add(PriWaveformPlot);
            waveformGraph1.Plots.Add(SecWaveformPlot);
            waveformGraph1.Cursors.Add(XCursor1);
            waveformGraph1.Cursors.Add(XCursor2);
            PriXCursorToolStripButton = StripButton("Cursor");
            PanXToolStripButton = StripButton("Pan");
            ZoomXToolStripButton = StripButton("Zoom");
            ZoomOutToolStripButton = StripButton("Zoom out");
            GraphTimeDispToolStripButton = StripButton("Time");
            GraphAllRadioButton = Named<RadioButton>("All");
            GraphAllRadioButton.Checked = true;
            GraphRecentRadioButton = Named<RadioButton>("Recent");
            GraphRecentBufferSizeNumericUpDown = Number(0, 100, 0);
            GraphPriXScaleAutoCheckBox = Named<CheckBox>("Auto");
            GraphXScaleLowScaleTextBox = Box("");
            GraphXScaleHighScaleTextBox = Box("");
            GraphPriYScaleAutoCheckBox = Named<CheckBox>("Auto");
            GraphPriYScaleLowScaleTextBox = Box("");
            GraphPriYScaleHighScaleTextBox = Box("");
            GraphSecYScaleAutoCheckBox = Named<CheckBox>("Auto");
            GraphSecYScaleLowScaleTextBox = Box("");
            GraphSecYScaleHighScaleTextBox = Box("");
            PriCursorValueLabel = Named<Label>("X1");
            PriCursorValueTextBox = Box("");
            SecCursorValueLabel = Named<Label>("X2");
            SecCursorValueTextBox = Box("");
            var graphBoxes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 116 };
            graphBoxes.Controls.AddRange(new Control[] {
                Group("Points", 240, GraphAllRadioButton, GraphRecentRadioButton, GraphRecentBufferSizeNumericUpDown),
                Group("X low, high", 240, GraphPriXScaleAutoCheckBox, GraphXScaleLowScaleTextBox, GraphXScaleHighScaleTextBox),
                Group("Primary Y low, high", 240, GraphPriYScaleAutoCheckBox, GraphPriYScaleLowScaleTextBox, GraphPriYScaleHighScaleTextBox),
                Group("Secondary Y low, high", 240, GraphSecYScaleAutoCheckBox, GraphSecYScaleLowScaleTextBox, GraphSecYScaleHighScaleTextBox),
                Group("Cursors", 360, PriCursorValueLabel, PriCursorValueTextBox, SecCursorValueLabel, SecCursorValueTextBox) });
            GraphTabPage = new TabPage("Graph");
            GraphTabPage.Controls.AddRange(new Control[] { waveformGraph1, graphBoxes, Strip(PriXCursorToolStripButton, PanXToolStripButton, ZoomXToolStripButton, ZoomOutToolStripButton, GraphTimeDispToolStripButton) });

            // ヒストグラム
            HistogramXAxis = new XAxis();
            HistogramYAxis = new YAxis();
            HistogramPlot = new ScatterPlot { XAxis = HistogramXAxis, YAxis = HistogramYAxis, LineColor = Color.Yellow };
            HistogramCursor = new XYCursor { Plot = HistogramPlot, Color = Color.Red };
            scatterGraph1 = new ScatterGraph { Dock = DockStyle.Fill };
            scatterGraph1.XAxes.Add(HistogramXAxis);
            scatterGraph1.YAxes.Add(HistogramYAxis);
            scatterGraph1.Plots.Add(HistogramPlot);
            scatterGraph1.Cursors.Add(HistogramCursor);
            HisPriXCursorToolStripButton = StripButton("Cursor");
            HisPanXToolStripButton = StripButton("Pan");
            HisZoomXToolStripButton = StripButton("Zoom");
            HisZoomOutToolStripButton = StripButton("Zoom out");
            ZoomOutToolStripButton.Enabled = HisZoomOutToolStripButton.Enabled = false;
            HistogramRecentBufferSizeNumericUpDown = Number(0, 100, 0);
            HistogramBinsNumericUpDown = Number(2, 100, 10);
            HisCursorValueLabel = Named<Label>("X");
            var histogramBoxes = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 58 };
            histogramBoxes.Controls.AddRange(new Control[] {
                Group("Points, bins", 240, HistogramRecentBufferSizeNumericUpDown, HistogramBinsNumericUpDown),
                Group("Cursor", 300, HisCursorValueLabel) });
            HistogramTabPage = new TabPage("Histogram");
            HistogramTabPage.Controls.AddRange(new Control[] { scatterGraph1, histogramBoxes, Strip(HisPriXCursorToolStripButton, HisPanXToolStripButton, HisZoomXToolStripButton, HisZoomOutToolStripButton) });

            DispTabControl = new TabControl { Dock = DockStyle.Fill };

            // Form1
            Text = "DMM_Viewer2";
            ClientSize = new Size(1180, 720);
            MainMenuStrip = menuStrip1;
            Controls.AddRange(new Control[] { DispTabControl, leftPanel, statusStrip1, MeasureToolStrip, menuStrip1 });
            Load += new System.EventHandler(Form1_Load);
        }

        static T Named<T>(string text) where T : Control, new()
        {
            return new T { Text = text, AutoSize = true, Margin = new Padding(3, typeof(T) == typeof(Label) ? 7 : 3, 3, 3) };
        }

        static ComboBox Combo(params string[] items)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            comboBox.Items.AddRange(items);
            if (items.Length > 0) comboBox.SelectedIndex = 0;
            return comboBox;
        }

        static ToolStripComboBox StripCombo(params string[] items)
        {
            var comboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            comboBox.Items.AddRange(items);
            return comboBox;
        }

        static ToolStrip Strip(params ToolStripItem[] items)
        {
            var strip = new ToolStrip();
            strip.Items.AddRange(items);
            return strip;
        }

        static ToolStripButton StripButton(string text)
        {
            return new ToolStripButton(text) { DisplayStyle = ToolStripItemDisplayStyle.Text };
        }

        static TextBox Box(string text)
        {
            return new TextBox { Text = text, Width = 70 };
        }

        static NumericUpDown Number(int minimum, int maximum, int value)
        {
            return new NumericUpDown { Minimum = minimum, Maximum = maximum, Value = value, Width = 60 };
        }

        static FlowLayoutPanel Row(params Control[] controls)
        {
            var row = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }

        static TabPage Page(string text, params Control[] rows)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            flow.Controls.AddRange(rows);
            var page = new TabPage(text);
            page.Controls.Add(flow);
            return page;
        }

        static GroupBox Group(string text, int width, params Control[] controls)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
            flow.Controls.AddRange(controls);
            var group = new GroupBox { Text = text, Width = width, Height = 50 };
            group.Controls.Add(flow);
            return group;
        }

        internal Timer timer1, timer2;
        internal BindingSource MeasureTableSource;
        internal ToolStripMenuItem connectToolStripMenuItem, saveToolStripMenuItem, loadToolStripMenuItem, exitToolStripMenuItem, optionToolStripMenuItem, dataLogToolStripMenuItem;
        internal ToolStrip MeasureToolStrip, LogViewToolStrip;
        internal ToolStripButton toolStripStartButton, toolStripStopButton;
        internal ToolStripButton LogViewFirstPageToolStripButton, LogViewPrevPageToolStripButton, LogViewNextPageToolStripButton, LogViewLastPageToolStripButton, LogOpenFileToolStripButton;
        internal ToolStripButton PriXCursorToolStripButton, PanXToolStripButton, ZoomXToolStripButton, ZoomOutToolStripButton, GraphTimeDispToolStripButton;
        internal ToolStripButton HisPriXCursorToolStripButton, HisPanXToolStripButton, HisZoomXToolStripButton, HisZoomOutToolStripButton;
        internal ToolStripComboBox DispModeToolStripComboBox, ValueDisplayModeToolStripComboBox, LogViewPageMaxNumberToolStripComboBox;
        internal ToolStripTextBox LogViewPageToolStripTextBox;
        internal ToolStripStatusLabel PathToolStripStatusLabel, ThresholdToolStripStatusLabel, TestToolStripStatusLabel, DebugToolStripStatusLabel, Debug1ToolStripStatusLabel, Debug2ToolStripStatusLabel, Debug3ToolStripStatusLabel, Debug4ToolStripStatusLabel, HiResToolStripStatusLabel, WindowVersionToolStripStatusLabel;
        internal PictureBox DisplayPictureBox;
        internal TabControl InstrumentControl, DispTabControl;
        internal TabPage DataLogTabPage, GraphTabPage, HistogramTabPage;
        internal GroupBox SetupGroupBox;
        internal FlowLayoutPanel IntervalPanel;
        internal ComboBox PriFunctionComboBox, PriRangeComboBox, PriSpeedComboBox, PriAutoZeroComboBox, PriInputRComboBox, PriFilterTypeComboBox;
        internal ComboBox SecFunctionComboBox, SecRangeComboBox, SecSpeedComboBox, SecAutoZeroComboBox, SecInputRComboBox, SecFilterTypeComboBox;
        internal ComboBox MathFunctionComboBox, dBmRefOhmComboBox;
        internal Button MinMaxReStartButton, PriAutoOnceButton, SecAutoOnceButton;
        internal CheckBox DisplayMinMaxCheckBox, PriRelativeCheckBox, SecRelativeCheckBox, PriRelativeAutoCheckBox, SecRelativeAutoCheckBox, PriTrigAutoCheckBox, PriFilterCheckBox, SecFilterCheckBox;
        internal CheckBox GraphPriXScaleAutoCheckBox, GraphPriYScaleAutoCheckBox, GraphSecYScaleAutoCheckBox;
        internal TextBox PriRelativeValueTextBox, SecRelativeValueTextBox, PriTrigDelayTextBox, SecTrigDelayTextBox, LowLimitTextBox, HighLimitTextBox, SaveFileNameTextBox;
        internal TextBox GraphXScaleLowScaleTextBox, GraphXScaleHighScaleTextBox, GraphPriYScaleLowScaleTextBox, GraphPriYScaleHighScaleTextBox, GraphSecYScaleLowScaleTextBox, GraphSecYScaleHighScaleTextBox, PriCursorValueTextBox, SecCursorValueTextBox;
        internal NumericUpDown LogIntervalHourNumericUpDown, LogIntervalMinNumericUpDown, LogIntervalSecNumericUpDown, LogSampCountNumericUpDown, LogDurationHourNumericUpDown, LogDurationMinNumericUpDown, LogDurationSecNumericUpDown;
        internal NumericUpDown PriFilterCountNumericUpDown, SecFilterCountNumericUpDown, GraphRecentBufferSizeNumericUpDown, HistogramRecentBufferSizeNumericUpDown, HistogramBinsNumericUpDown;
        internal RadioButton LogCountNameRadioButton, LogTimeNameRadioButton, LogManualNameRadioButton, LogIMMRadioButton, LogAtTimeRadioButton, LogExtTriggerRadioButton, LogSampCountRadioButton, LogDurationRadioButton, LogManualRadioButton;
        internal RadioButton GraphAllRadioButton, GraphRecentRadioButton;
        internal DateTimePicker LogStartDateDateTimePicker;
        internal DataGridView dataGridView1;
        internal Label PriCursorValueLabel, SecCursorValueLabel, HisCursorValueLabel;
        internal WaveformGraph waveformGraph1;
        internal ScatterGraph scatterGraph1;
        internal WaveformPlot PriWaveformPlot, SecWaveformPlot;
        internal ScatterPlot HistogramPlot;
        internal XAxis WaveformXAxis, HistogramXAxis;
        internal YAxis PriWaveformYAxis, SecWaveformYAxis, HistogramYAxis;
        internal XYCursor XCursor1, XCursor2, HistogramCursor;
    }
}
