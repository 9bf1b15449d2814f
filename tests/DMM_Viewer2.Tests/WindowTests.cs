/*
 * Drives the viewer's main window through xUnit tests. Each test builds its own Form1 and shows
 * it, points Global.PersonalFilePath at a fresh temporary folder and resets two Global modes. It
 * then clicks menu items and buttons, sets controls, and calls private Form1 members by
 * reflection. The meter is reached over a TCP socket session opened through the VISA
 * ResourceManager: Connect publishes the resource name before clicking Connect, and Meter opens
 * its own short session. Timer handlers are fired by hand, so each reading is taken exactly where
 * a test asks for it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NationalInstruments.VisaNS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DMM_Viewer2.Tests
{
    // Each test gets the window made and shown as Main does it, and the meter's stand-in in-process.
    public class WindowTests : IDisposable
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// Static, so Start(0) runs once for the whole class. Its result becomes the port field,
        /// which ResourceManager.Open reads after splitting on "::" into exactly four parts
        /// beginning with TCPIP and ending with SOCKET.
        /// </summary>
        static readonly string Resource = "TCPIP0::127.0.0.1::" + DmmStandIn.Meter.Start(0) + "::SOCKET";
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets a new window, and Dispose
        /// releases it.
        /// </summary>
        readonly Form1 form = new Form1();

        public WindowTests()
        {
            // Showing the form raises its Load event, whose results the first test checks.
            form.Show();
            // A Guid-named folder starts empty, so log names and setup files left by other tests
            // are never seen. EachFileNameModeNamesTheLog relies on this when its DMM_0001.csv is
            // the only file present.
            Global.PersonalFilePath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // This runs after Show, so these two values replace whatever Load set.
            Global.DataLogStartMode = Global.SaveFileNameMode = 0;
        }

        public void Dispose() => form.Dispose();

        /// <summary>
        /// Only non-public instance methods are found, and Invoke's return value is handed back: a
        /// bool from Process, a string such as "LO" from Judgement.
        /// </summary>
        object Call(string name, params object[] args) => typeof(Form1).GetMethod(name, Private).Invoke(form, args);
        /// <summary>
        /// The null sender and EventArgs.Empty match the (object, EventArgs) handler signature.
        /// </summary>
        void Fire(string handler) => Call(handler, null, EventArgs.Empty);
        void Tick() => Fire("timer1_Tick");

        void Type(TextBox box, string text)
        {
            box.Text = text;
            // The form validates text on Leave, so the handler is located by name. The private
            // field holding this box gives its name, and "_Leave" is appended, e.g.
            // PriTrigDelayTextBox_Leave.
            Fire(typeof(Form1).GetFields(Private).First(f => f.GetValue(form) == box).Name + "_Leave");
        }

        double Process(string raw)
        {
            // Channel 0 is the primary. The bool Process returns is dropped here; the
            // repeat-filter test reads it through Call.
            Call("Process", 0, raw);
            return form.DisplayParameter[0].Value;
        }

        void Connect()
        {
            // FindResources reads the variable at call time and throws "No instrument found." when
            // it is unset or holds only separators.
            Environment.SetEnvironmentVariable("VISA_RESOURCES", Resource);
            form.connectToolStripMenuItem.PerformClick();
        }

        // A command to the stand-in, done once it answers the next query.
        static void Meter(string command)
        {
            // One WriteLine sends both lines, and Query reads a single answer line, failing with
            // an IOException if none arrives within the 2 s receive timeout. Disposing the session
            // closes its TcpClient.
            using (var session = ResourceManager.GetLocalManager().Open(Resource)) session.Query(command + "\n*IDN?");
        }

        // Runs the action while closing each message box it shows: exactly one, with the error caption.
        void ShowsError(Action action)
        {
            var captions = new System.Collections.Generic.List<string>();
            // A WinForms timer ticks only while a message loop runs, such as the one inside a
            // modal message box. The using block stops it before later forms appear.
            using (var closer = new Timer { Interval = 200 })
            {
                // ToList copies the forms first, because closing a box changes
                // Application.OpenForms during the loop.
                closer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != form).ToList().ForEach(box => { captions.Add(box.Text); box.Close(); });
                closer.Start();
                action();
            }
            // No box, two boxes or any other caption fails the test.
            Assert.Equal(new[] { "Error" }, captions);
        }

        [Fact]
        public void LoadRunsToItsEndWithTheTableInDataModeAndExitCloses()
        {
            Assert.Equal("No Time Primary Unit Secondary Unit2", string.Join(" ", form.dataGridView1.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
            Assert.Equal(1, Global.MeasureDisplayMode);
            form.exitToolStripMenuItem.PerformClick();
            // Exit is expected to close every form, the main window included.
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void ConnectReadsBothChannelsWithUnitsAfterTheNoInstrumentError()
        {
            Environment.SetEnvironmentVariable("VISA_RESOURCES", null);
            // With the variable cleared, the first Connect must report exactly one error; the
            // second then succeeds.
            ShowsError(form.connectToolStripMenuItem.PerformClick);
            Connect();
            Meter("SIM2 0.002");
            Tick();
            Assert.Equal("V", form.DisplayParameter[0].UnitString);
            Assert.Equal("mV", form.DisplayParameter[1].UnitString);
            Assert.InRange(double.Parse(form.DisplayParameter[1].ValueString), 1.9999, 2.0001);
        }

        [Fact]
        public void ChannelSettingsReachTheMeterAndBadDelayTextIsRefused()
        {
            Connect();
            Meter("SIM1 5");
            form.PriAutoOnceButton.PerformClick();
            Assert.Equal("10V", form.PriRangeComboBox.Text);
            form.PriRangeComboBox.SelectedIndex = 2;
            form.PriSpeedComboBox.SelectedIndex = 2;
            Tick();
            Assert.Equal("OL", form.DisplayParameter[0].ValueString);
            Assert.Equal(1000, form.timer1.Interval);
            // "1E" is refused with one error box, and the text goes back to "0".
            ShowsError(() => Type(form.PriTrigDelayTextBox, "1E"));
            Assert.Equal("0", form.PriTrigDelayTextBox.Text);
        }

        [Fact]
        public void MovingFilterAveragesTheLastCountAndRepeatWholeBlocks()
        {
            form.PriFilterCountNumericUpDown.Value = 2;
            form.PriFilterCheckBox.Checked = true;
            // With a moving count of 2: "1" gives 1 (one reading so far), "2" gives (1+2)/2 = 1.5,
            // "3" gives (2+3)/2 = 2.5.
            Assert.Equal(new[] { 1.0, 1.5, 2.5 }, new[] { "1", "2", "3" }.Select(Process));
            form.PriFilterTypeComboBox.SelectedIndex = 1;
            // In repeat mode Process returns true only when a block of 2 completes. The final 3.5
            // is (3+4)/2, so each block averages only its own readings.
            Assert.Equal(new object[] { false, true, false, true }, new[] { "1", "2", "3", "4" }.Select(raw => Call("Process", 0, raw)));
            Assert.Equal(3.5, form.DisplayParameter[0].Value);
        }

        [Fact]
        public void RelativeAutoTakesAReadingAndGivesTheManualValueBack()
        {
            Type(form.PriRelativeValueTextBox, "0.5");
            form.PriRelativeCheckBox.Checked = true;
            // The manual reference gives 1.5 − 0.5 = 1.0.
            Assert.Equal(1.0, Process("1.5"));
            form.PriRelativeAutoCheckBox.Checked = true;
            // Auto makes the first reading, 2, the reference: 2 → 0, then 3 − 2 = 1.
            Assert.Equal(new[] { 0.0, 1.0 }, new[] { "2", "3" }.Select(Process));
            form.PriRelativeAutoCheckBox.Checked = false;
            Assert.Equal("0.5", form.PriRelativeValueTextBox.Text);
            // With auto off the manual 0.5 is back: 3 − 0.5 = 2.5.
            Assert.Equal(2.5, Process("3"));
        }

        [Fact]
        public void DbmIsTakenAgainstTheChosenReference()
        {
            form.MathFunctionComboBox.SelectedIndex = 1;
            form.dBmRefOhmComboBox.SelectedIndex = 2;
            // Compared to 4 decimal places.
            Assert.Equal(0, Process("0.774597"), 4);
            Assert.Equal("dBm", form.DisplayParameter[0].UnitString);
        }

        [Fact]
        public void LimitsJudgeAndRefuseALowNotBelowTheHigh()
        {
            Type(form.LowLimitTextBox, "-1");
            Type(form.HighLimitTextBox, "2");
            // Both limits count as GO, so −1 and 2 pass. NaN is expected to be judged HI.
            Assert.Equal("LO GO GO HI HI", string.Join(" ", new[] { -1.1, -1, 2, 2.1, double.NaN }.Select(v => Call("Judgement", v))));
            // A low equal to the high is refused, and the box returns to "-1".
            ShowsError(() => Type(form.LowLimitTextBox, "2"));
            Assert.Equal("-1", form.LowLimitTextBox.Text);
        }

        [Fact]
        public void MinMaxFollowTheReadingsUntilRestart()
        {
            Connect();
            form.toolStripStartButton.PerformClick();
            foreach (string input in new[] { "1", "3", "2" })
            {
                Meter("SIM1 " + input);
                Tick();
            }
            // Readings 1, 3 and 2 give max − min = 3 − 1 = 2, with a tolerance for the round trip
            // through the meter.
            Assert.InRange(form.MaxValue - form.MinValue, 1.99, 2.01);
            form.MinMaxReStartButton.PerformClick();
            Tick();
            // After restart a single reading sets both ends.
            Assert.Equal(form.MinValue, form.MaxValue);
        }

        [Fact]
        public void ReadingsGoToTheTableInDataModeAndToTheGraphInGraphMode()
        {
            Connect();
            Tick();
            form.DispModeToolStripComboBox.SelectedIndex = 0;
            Tick();
            // The first tick lands in the table (data mode), the tick after the switch in the
            // graph, and the graph tab is then selected.
            Assert.Equal(1, form.MeasureTableCol.Rows.Count);
            Assert.Single(form.GraphData[0]);
            Assert.Same(form.GraphTabPage, form.DispTabControl.SelectedTab);
        }

        [Fact]
        public void PagesAreClampedAtBothEnds()
        {
            // The row array is wrapped in an outer object[] so params passes it as AddRow's one
            // argument instead of spreading it.
            for (int i = 1; i <= 250; i++) Call("AddRow", new object[] { new object[] { i, "0", "1", "V", "", "" } });
            // Only one page of 50 rows is held in MeasureTable.
            Assert.Equal(50, form.MeasureTable.Rows.Count);
            form.LogViewFirstPageToolStripButton.PerformClick();
            form.LogViewPrevPageToolStripButton.PerformClick();
            // Prev on the first page stays on page 1.
            Assert.Equal("1", form.MeasureTable.Rows[0][0]);
            form.LogViewPageToolStripTextBox.Text = "9";
            Fire("LogViewPageToolStripTextBox_Leave");
            form.LogViewPrevPageToolStripButton.PerformClick();
            Assert.Equal("101", form.MeasureTable.Rows[0][0]);
        }

        [Fact]
        public void OpenFileReadsADataLogAndRefusesAnotherFile()
        {
            string path = Path.Combine(Global.PersonalFilePath, "log.csv");
            // A header and one data row; the second write replaces the file with text that is not
            // a log.
            File.WriteAllLines(path, new[] { "No,Time,Primary,Unit,Secondary,Unit2", "1,2026/12/14 10:00:00,1.23456,V,500.000,mV" });
            Call("OpenLogFile", path);
            File.WriteAllText(path, "not,a,log");
            ShowsError(() => Call("OpenLogFile", path));
            // The refused file leaves the first log's secondary value in the table.
            Assert.Equal("500.000", form.MeasureTable.Rows[0][4]);
        }

        [Fact]
        public void EachFileNameModeNamesTheLog()
        {
            // An empty DMM_0001.csv already exists, so count mode is expected to pick
            // DMM_0002.csv.
            File.WriteAllText(Path.Combine(Global.PersonalFilePath, "DMM_0001.csv"), "");
            form.LogTimeNameRadioButton.Checked = true;
            Assert.Matches(@"^DMM_\d{8}_\d{6}\.csv$", (string)Call("LogFileName"));
            form.LogManualNameRadioButton.Checked = true;
            form.SaveFileNameTextBox.Text = "bench";
            // An empty manual name is refused, the name returns to "bench", and ".csv" is
            // appended.
            ShowsError(() => Type(form.SaveFileNameTextBox, ""));
            Assert.Equal("bench.csv", Call("LogFileName"));
            form.LogCountNameRadioButton.Checked = true;
            Assert.Equal("DMM_0002.csv", Call("LogFileName"));
        }

        // Starts with the log armed, gives timer2 up to 5 ticks after a reading, stops; the file's data rows.
        int LogRows()
        {
            form.toolStripStartButton.PerformClick();
            Tick();
            // The loop stops early once timer2 turns itself off, i.e. the log has ended.
            for (int i = 0; i < 5 && form.timer2.Enabled; i++) Fire("timer2_Tick");
            form.toolStripStopButton.PerformClick();
            // The status label holds the log path, and one line is the header.
            return File.ReadAllLines(form.PathToolStripStatusLabel.Text).Length - 1;
        }

        [Fact]
        public void TheLogEndsAtItsCountDurationOrStop()
        {
            Connect();
            form.dataLogToolStripMenuItem.PerformClick();
            form.LogIntervalSecNumericUpDown.Value = 0;
            form.LogSampCountNumericUpDown.Value = 2;
            form.LogSampCountRadioButton.Checked = true;
            Assert.Equal(2, LogRows());
            form.LogDurationMinNumericUpDown.Value = 0;
            form.LogDurationSecNumericUpDown.Value = 3;
            form.LogDurationRadioButton.Checked = true;
            Assert.Equal(3, LogRows());
            form.LogManualRadioButton.Checked = true;
            // Manual mode runs until Stop, so all five ticks are expected to add rows.
            Assert.Equal(5, LogRows());
        }

        [Fact]
        public void TheLogWaitsForItsStartTimeOrTheTriggerInput()
        {
            Connect();
            form.dataLogToolStripMenuItem.PerformClick();
            form.LogAtTimeRadioButton.Checked = true;
            form.LogStartDateDateTimePicker.Value = DateTime.Now.AddHours(1);
            form.toolStripStartButton.PerformClick();
            Fire("timer2_Tick");
            // An hour-ahead start time must not create a file yet.
            Assert.Equal("", form.PathToolStripStatusLabel.Text);
            form.LogExtTriggerRadioButton.Checked = true;
            Fire("timer2_Tick");
            Assert.Equal("", form.PathToolStripStatusLabel.Text);
            // The log starts only after the meter receives *TRG.
            Meter("*TRG");
            Fire("timer2_Tick");
            Assert.True(File.Exists(form.PathToolStripStatusLabel.Text));
        }

        [Fact]
        public void TheRecentWindowFeedsTheGraphAndTheHistogram()
        {
            form.GraphData[0].AddRange(new double[] { 5, 5, 1, 1, 1, 1, 2, 2, 2, 3, 3, 3 });
            // Twelve zeros give the secondary channel the same length as the primary.
            form.GraphData[1].AddRange(new double[12]);
            form.HistogramBinsNumericUpDown.Value = 2;
            form.GraphRecentBufferSizeNumericUpDown.Value = 10;
            form.GraphRecentRadioButton.Checked = true;
            // A recent window of 10 drops the first two samples (both 5), so x starts at index 2.
            Assert.Equal(2, form.PriWaveformPlot.XData.Min());
            // The last 10 values span 1..3. With 2 bins the centres are 1.5 and 2.5, and the
            // counts are four 1s, then three 2s plus three 3s = 6.
            Assert.Equal(new[] { 1.5, 2.5, 4, 6 }, form.HistogramPlot.XData.Concat(form.HistogramPlot.YData));
        }

        [Fact]
        public void AManualYRangeIsAppliedAndABadOneRefused()
        {
            form.GraphPriYScaleAutoCheckBox.Checked = false;
            Type(form.GraphPriYScaleLowScaleTextBox, "-2");
            // A high of −3, below the low of −2, is refused.
            ShowsError(() => Type(form.GraphPriYScaleHighScaleTextBox, "-3"));
            // The expected sum is written as −2 + 1: the new minimum plus an unchanged maximum.
            Assert.Equal(-2 + 1, form.PriWaveformYAxis.Range.Minimum + form.PriWaveformYAxis.Range.Maximum);
        }

        /// <summary>
        /// Calls Control's protected OnMouseDown/Up/Move on the graph, raising its mouse events
        /// without a real pointer; y is fixed at 50 and x is in client pixels.
        /// </summary>
        void Mouse(string what, int x) => typeof(Control).GetMethod("OnMouse" + what, Private).Invoke(form.waveformGraph1, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 50, 0) });

        [Fact]
        public void ZoomTurnsXAutoOffZoomOutUndoesItAndTheCursorReadsThePlot()
        {
            form.GraphData[0].AddRange(Enumerable.Range(0, 100).Select(i => (double)i));
            form.GraphData[1].AddRange(form.GraphData[0]);
            Call("PlotGraph");
            form.ZoomXToolStripButton.PerformClick();
            Mouse("Down", 100);
            Mouse("Up", 200);
            Assert.False(form.GraphPriXScaleAutoCheckBox.Checked);
            // The high box shows the zoomed maximum with three decimals.
            Assert.Equal(form.WaveformXAxis.Range.Maximum.ToString("0.000"), form.GraphXScaleHighScaleTextBox.Text);
            form.ZoomOutToolStripButton.PerformClick();
            Assert.True(form.GraphPriXScaleAutoCheckBox.Checked);
            Assert.Equal(100, form.WaveformXAxis.Range.Maximum);
            form.PriXCursorToolStripButton.PerformClick();
            Mouse("Down", 60);
            Mouse("Move", 150);
            // The cursor reading is its X position followed by the primary unit " V".
            Assert.Equal(form.XCursor1.XPosition + " V", form.PriCursorValueTextBox.Text);
        }

        [Fact]
        public void SettingsComeBackFromTheFileAndABadFileChangesNothing()
        {
            form.PriFunctionComboBox.SelectedIndex = 1;
            form.SecFunctionComboBox.SelectedIndex = 6;
            form.PriRelativeCheckBox.Checked = form.PriTrigAutoCheckBox.Checked = true;
            Type(form.PriRelativeValueTextBox, "0.5");
            Type(form.LowLimitTextBox, "-0.5");
            string saved = Path.Combine(Global.PersonalFilePath, "a.txt"), again = Path.Combine(Global.PersonalFilePath, "b.txt");
            Call("SaveSetup", saved);
            form.PriFunctionComboBox.SelectedIndex = form.SecFunctionComboBox.SelectedIndex = 0;
            Type(form.LowLimitTextBox, "0");
            Call("LoadSetup", saved);
            Assert.Equal("-0.5", form.LowLimitTextBox.Text);
            Call("SaveSetup", again);
            // Loading and then saving again reproduces the file word for word.
            Assert.Equal(File.ReadAllText(saved), File.ReadAllText(again));
            File.WriteAllText(again, "PriFunction=0");
            ShowsError(() => Call("LoadSetup", again));
            // The one-line file is refused as a whole, so even PriFunction keeps its value of 1.
            Assert.Equal(1, form.PriFunctionComboBox.SelectedIndex);
        }
    }
}
