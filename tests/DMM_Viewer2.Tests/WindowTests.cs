using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DMM_Viewer2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DMM_Viewer2.Tests
{
    /// <summary>
    /// Each test gets the window made and shown as Main does it (Show runs Form1_Load).
    /// </summary>
    public class WindowTests : IDisposable
    {
        protected readonly Form1 form = new Form1();

        public WindowTests()
        {
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
        }

        /// <summary>Calls one of Form1's private handlers or methods.</summary>
        protected object Call(string name, params object[] args)
        {
            return typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
        }

        /// <summary>Runs the action, closing each message box it shows; returns their captions.</summary>
        protected string[] ClosingBoxes(Action action)
        {
            var captions = new System.Collections.Generic.List<string>();
            using (var closer = new Timer { Interval = 200 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        captions.Add(box.Text);
                        box.Close();
                    }
                };
                closer.Start();
                action();
            }
            return captions.ToArray();
        }

        [Fact]
        public void LoadRunsToItsEndWithTheTableInDataMode()
        {
            Assert.Equal(new[] { form }, Application.OpenForms.Cast<Form>());
            Assert.Equal(new[] { "No", "Time", "Primary", "Unit", "Secondary", "Unit2" }, form.dataGridView1.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            Assert.Equal(1, Global.MeasureDisplayMode);
            Assert.Equal(1, form.DispModeToolStripComboBox.SelectedIndex);
            Assert.Equal(3, form.DispTabControl.TabCount);
            Assert.False(form.MeasureToolStrip.Enabled);
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            form.exitToolStripMenuItem.PerformClick();
            Assert.True(form.IsDisposed || !form.Visible);
        }
    }
}
