/*
 * Drives the program's main window from tests. The constructor registers the back-office data,
 * opens the window, and pumps the message loop until the fund page has loaded three funds and two
 * covers. Private fields of the page are read by reflection, and clicks and row focus are
 * simulated. Dialogs are answered by a timer that polls the open forms. Wait and Settle keep the
 * UI thread pumping with Application.DoEvents so that queued work can run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using O.BizControl.GridControls;
using O.Menu.Manage.FundManage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FundManage.Tests
{
    /// <summary>
    /// The program's main window with the 资金补仓 page, on fresh back-office data, loaded.
    /// </summary>
    sealed class Screen : IDisposable
    {
        public readonly Form Main;
        public readonly FundManageViewPanel Panel;
        public readonly List<string> Messages = new List<string>();

        public Screen()
        {
            Register();
            Main = Program.CreateMainWindow();
            Main.Show();
            // The page only appears under the window's first child after Show, so it must be
            // waited for before the cast below.
            Wait(() => Main.Controls[0].Controls.Count > 0);
            Panel = (FundManageViewPanel)Main.Controls[0].Controls[0];
            // The page counts as ready only once both lists hold the counts that the fresh data
            // yields; data with other counts makes every test time out.
            Wait(() => Funds.Count == 3 && Covers.Count == 2);
        }

        public static void Register()
        {
            Program.Register(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backoffice.xml"));
        }

        public List<StructFundInfoEntity> Funds => Field<List<StructFundInfoEntity>>("_fundInfo");
        public List<CoverCurrentInfoEntity> Covers => Field<List<CoverCurrentInfoEntity>>("_coverCurrentInfo");
        public OGridView FundView => Field<OGridView>("gvFundInfo");
        public OGridView CoverView => Field<OGridView>("gvCoverInfo");

        public T Field<T>(string name) => Get<T>(Panel, name);

        /// <summary>
        /// A name that doesn't match a non-public instance field makes GetField return null, and
        /// GetValue then throws.
        /// </summary>
        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Single throws unless exactly one DataGridView is a direct child.
        /// </summary>
        public static DataGridView Grid(Control gridControl) => gridControl.Controls.OfType<DataGridView>().Single();

        /// <summary>
        /// Clicks a row of a grid as the user does.
        /// </summary>
        public void Focus(string gridControl, int row)
        {
            DataGridView grid = Grid(Field<OGridControl>(gridControl));
            grid.CurrentCell = grid.Rows[row].Cells[0];
        }

        public void Click(string button) => Field<Button>(button).PerformClick();

        /// <summary>
        /// Once a form of type T shows (a dialog opened by what the test does next), acts on it.
        /// </summary>
        public static void OnShown<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                // Forms whose DialogResult is already set are closing, so they are skipped.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
                if (form == null) return;
                // The timer is disposed before act runs, so a modal dialog opened by act is not
                // handled again on later ticks.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message boxes in turn, keeping their texts.
        /// </summary>
        public void Answer(params DialogResult[] results) => OnShown<OMsgBox>(box =>
        {
            Messages.Add(box.Controls.OfType<OLabel>().Single().Text);
            // The next answer is armed before this box closes. With Yes, No, the first box gets
            // Yes and the box it leads to gets No.
            if (results.Length > 1) Answer(results.Skip(1).ToArray());
            box.DialogResult = results[0];
        });

        public static void Wait(Func<bool> until)
        {
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!until())
            {
                // Each condition gets ten seconds before the test fails.
                Assert.True(DateTime.Now < deadline, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Lets running queries finish.
        /// </summary>
        public static void Settle()
        {
            DateTime end = DateTime.Now.AddMilliseconds(300);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            // Pumps so that running queries can finish before the window is disposed.
            Settle();
            Main.Dispose();
        }
    }
}
