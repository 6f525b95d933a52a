using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using PelvoLia.StringTable2;
using PelvoLia.TabPanel;
using SkinDesign.PelvoLia.Form;
using SkinDesign.PelvoLia.ProgressBar;
using SkinDesign.PelvoLia.ScrollBar;
using Xunit;

namespace ProbitBench.Tests
{
    public class PelvoLiaTests
    {
        [Fact]
        public void ProgressBarKeepsPositionInsideItsRange()
        {
            using (cProgressBar bar = new cProgressBar())
            {
                bar.Min = 10;
                bar.Max = 20;
                bar.Position = 25;
                Assert.Equal(20, bar.Position);
                bar.Position = 5;
                Assert.Equal(10, bar.Position);
                // A bound that would cross the other one is ignored.
                bar.Max = 10;
                Assert.Equal(20, bar.Max);
                bar.Position = 18;
                bar.Max = 15;
                Assert.Equal(15, bar.Position);
            }
        }

        [Fact]
        public void ProgressBarAnimationDrawsItsSweep()
        {
            using (cProgressBar bar = new cProgressBar())
            using (Bitmap still = new Bitmap(200, 20))
            using (Bitmap animated = new Bitmap(200, 20))
            {
                bar.Size = new Size(200, 20);
                bar.DrawToBitmap(still, new Rectangle(0, 0, 200, 20));
                bar.ShowProgressAnimation = true;
                // 20 timer ticks of 4 pixels move the sweep from x = 2 to x = 82
                MethodInfo tick = typeof(cProgressBar).GetMethod("InProgress_Tick", BindingFlags.NonPublic | BindingFlags.Instance);
                for (int i = 0; i < 20; i++)
                {
                    tick.Invoke(bar, new object[] { null, EventArgs.Empty });
                }
                Assert.True(bar.IsAnimationRunning);
                bar.DrawToBitmap(animated, new Rectangle(0, 0, 200, 20));
                Assert.NotEqual(still.GetPixel(82, 10), animated.GetPixel(82, 10));
                Assert.Equal(still.GetPixel(150, 10), animated.GetPixel(150, 10));
            }
        }

        [Fact]
        public void ScrollBarClampsValueAndReportsOnlyChanges()
        {
            using (cScrollBar bar = new cScrollBar())
            {
                int changes = 0;
                bar.Minimum = 0;
                bar.Maximum = 100;
                bar.ValueChanged += (s, e) => changes++;
                bar.Value = 150;
                Assert.Equal(100, bar.Value);
                bar.Value = 100;
                Assert.Equal(1, changes);
                bar.Maximum = 40;
                Assert.Equal(40, bar.Value);
                Assert.Equal(2, changes);
                bar.Value = -3;
                Assert.Equal(0, bar.Value);
            }
        }

        [Fact]
        public void StringTable2KeepsFirstRowAtTopAfterClearingPushedOutRows()
        {
            using (cStringTable2 table = new cStringTable2())
            {
                table.InitGrid(3);
                for (int id = 0; id < 5; id++)
                {
                    table.AddRow(new cStringTable2.cRow(null, null, null, null, id));
                }
                int first_row_id;
                table.ClearRowsUpToRowID(3, out first_row_id);
                cStringTable2.cRow row;
                Assert.True(table.GetRow(0, out row));
                Assert.Equal(3, row.m_row_id);
                Assert.Equal(0, row.m_start_pos);
            }
        }

        [Fact]
        public void TabPanelHidingActiveTabSelectsVisibleTab()
        {
            using (cTabPanel panel = new cTabPanel())
            {
                panel.AddTab(0, "A", new Panel(), true);
                panel.AddTab(1, "B", new Panel(), true);
                panel.AddTab(2, "C", new Panel(), true);
                panel.SetTabVisibility(1, false);
                panel.SetTabVisibility(2, false);
                Assert.Equal(0, panel.ActiveTab);
            }
        }

        [Fact]
        public void FormWithoutSkinFrameSizesLikePlainForm()
        {
            using (cForm form = new cForm())
            using (Form plain = new Form())
            {
                form.NCAreaPaintEnable = false;
                form.ClientSize = new Size(300, 200);
                plain.ClientSize = new Size(300, 200);
                Assert.Equal(plain.Size, form.Size);
            }
        }
    }
}
