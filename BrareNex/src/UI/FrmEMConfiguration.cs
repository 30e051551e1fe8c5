/*
 * Lets the user choose one ticker's tick, minute or day data file and a control date, and passes
 * the choice back through static fields. The constructor fills the three lists from tickers whose
 * files exist and tags each tab with its data cycle. Tab changes and list selection changes both
 * call OnSelectedItemChanged, which enables the date picker and limits it to the chosen row's
 * first and last dates. Create sets DCBase, Ticker and DTControlPoint and returns OK only when the
 * list on the selected tab has a selection, and callers read the statics afterwards.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Melsator.Finance;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;

using BrareNex.Collections;

using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace BrareNex.UI
{
    public partial class FrmEMConfiguration : Form
    {
        /// <summary>
        /// These are static, so they outlive the dialog and keep their earlier values when the user
        /// cancels.
        /// </summary>
        public static DataCycleBase DCBase = DataCycleBase.TICK;
        public static DateTime DTControlPoint = DateTime.MaxValue;
        public static TickerWrapper Ticker = null;

        public FrmEMConfiguration()
        {
            InitializeComponent();
            LoadDataLists();

            // tpcLists_SelectionChanged and OnSelectedItemChanged cast these tags back to
            // DataCycleBase to find the current list and date format.
            tpTicks.Tag = DataCycleBase.TICK;
            tpMinutes.Tag = DataCycleBase.MINUTE;
            tpDays.Tag = DataCycleBase.DAY;
        }

        private void LoadDataLists()
        {
            // Only TickerWrapper entries are listed. One ticker can appear in all three lists if
            // all three of its files exist.
            for (int iIndex = 0; iIndex < MainForm.Instance.TickersCollection.Tickers.Count; iIndex++)
            {
                BaseWrapper twBase = MainForm.Instance.TickersCollection.Tickers[iIndex];
                if (twBase is TickerWrapper)
                {
                    TickerWrapper twTicker = ((TickerWrapper) twBase);

                    if (File.Exists(twTicker.TickFileName))
                    {
                        ListViewItem lvItem = new ListViewItem(twTicker.TickerNameTag);
                        // Start and end dates are stored as text in sub-items 1 and 2.
                        // OnSelectedItemChanged parses them back with DateTime.Parse, so these
                        // formats must stay parseable.
                        lvItem.SubItems.Add(Aux.FirstHistDate(twTicker.TickFileName).ToString("yyyy/MM/dd HH:mm:ss"));
                        lvItem.SubItems.Add(Aux.LastTickDate(twTicker.TickFileName).ToString("yyyy/MM/dd HH:mm:ss"));
                        lvItem.Tag = twTicker;

                        lvTicks.Items.Add(lvItem);
                    }

                    if (File.Exists(twTicker.MinuteFileName))
                    {
                        ListViewItem lvItem = new ListViewItem(twTicker.TickerNameTag);
                        lvItem.SubItems.Add(Aux.FirstHistDate(twTicker.MinuteFileName).ToString("yyyy/MM/dd HH:mm"));
                        lvItem.SubItems.Add(Aux.LastBarDate(twTicker.MinuteFileName).ToString("yyyy/MM/dd HH:mm"));
                        lvItem.Tag = twTicker;

                        lvMinutes.Items.Add(lvItem);
                    }

                    if (File.Exists(twTicker.DayFileName))
                    {
                        ListViewItem lvItem = new ListViewItem(twTicker.TickerNameTag);
                        lvItem.SubItems.Add(Aux.FirstHistDate(twTicker.DayFileName).ToString("yyyy/MM/dd"));
                        lvItem.SubItems.Add(Aux.LastBarDate(twTicker.DayFileName).ToString("yyyy/MM/dd"));
                        lvItem.Tag = twTicker;

                        lvDays.Items.Add(lvItem);

                    }
                }
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btCreate_Click(object sender, EventArgs e)
        {
            // Starts as Cancel, and only a branch that finds a selection switches it to OK. The
            // check below relies on this.
            DialogResult = DialogResult.Cancel;

            // Only the selected tab's list counts, so a selection left on another tab is ignored.
            if (tpTicks.Selected && lvTicks.SelectedItems != null && lvTicks.SelectedItems.Count > 0)
            {
                DCBase = DataCycleBase.TICK;
                Ticker = (TickerWrapper)lvTicks.SelectedItems[0].Tag;
                DialogResult = DialogResult.OK;
            }
            else if (tpDays.Selected && lvDays.SelectedItems != null && lvDays.SelectedItems.Count > 0)
            {
                DCBase = DataCycleBase.DAY;
                Ticker = (TickerWrapper)lvDays.SelectedItems[0].Tag;
                DialogResult = DialogResult.OK;
            }
            else if (tpMinutes.Selected && lvMinutes.SelectedItems != null && lvMinutes.SelectedItems.Count > 0)
            {
                DCBase = DataCycleBase.MINUTE;
                Ticker = (TickerWrapper)lvMinutes.SelectedItems[0].Tag;
                DialogResult = DialogResult.OK;
            }

            // Nothing is written to the statics here, so the user can pick a row and press Create
            // again.
            if (DialogResult != DialogResult.OK)
            {
                MessageBox.Show(this, "There are no one data source selected from list (Tickers, Minutes, Days).", "Create Emulator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The picker value is read only after a source has been chosen.
            DTControlPoint = dtpControlPoint.Value;

            lvTicks.Clear(); lvMinutes.Clear(); lvDays.Clear();
            Close();
        }

        private void tpcLists_SelectionChanged(TabControl sender, TabPage oldPage, TabPage newPage)
        {
            // Pages without a tag are ignored, for example before the constructor has assigned the
            // tags.
            if(newPage.Tag == null)
                return;

            // The tick and minute formats show minutes. The day format shows the date only.
            if ((DataCycleBase) newPage.Tag == DataCycleBase.TICK)
            {
                dtpControlPoint.CustomFormat = "yyyy/MM/dd HH:mm";
            }
            else if ((DataCycleBase) newPage.Tag == DataCycleBase.MINUTE)
            {
                dtpControlPoint.CustomFormat = "yyyy/MM/dd HH:mm";
            }
            else if ((DataCycleBase) newPage.Tag == DataCycleBase.DAY)
            {
                dtpControlPoint.CustomFormat = "yyyy/MM/dd";
            }

            OnSelectedItemChanged();
        }

        private void OnSelectedItemChanged()
        {
            ListView lvCurrent = null;
            // Any tag other than TICK or MINUTE falls through to the day list.
            if ((DataCycleBase) tpcLists.SelectedTab.Tag == DataCycleBase.TICK)
            {
                lvCurrent = lvTicks;
            }
            else if ((DataCycleBase) tpcLists.SelectedTab.Tag == DataCycleBase.MINUTE)
            {
                lvCurrent = lvMinutes;
            }
            else
            {
                lvCurrent = lvDays;
            }

            if (lvCurrent.SelectedItems != null && lvCurrent.SelectedItems.Count > 0)
            {
                dtpControlPoint.Enabled = true;
                // MaxDate is raised to its limit first because DateTimePicker rejects a MinDate
                // above the current MaxDate. Suppose the previous row ended before the new row
                // starts: setting MinDate first would then exceed the old MaxDate.
                dtpControlPoint.MaxDate = DateTimePicker.MaximumDateTime;
                // The picker moves its Value into the new range when needed, so the control date
                // always lies inside the selected file's span.
                dtpControlPoint.MinDate = DateTime.Parse(lvCurrent.SelectedItems[0].SubItems[1].Text);
                dtpControlPoint.MaxDate = DateTime.Parse(lvCurrent.SelectedItems[0].SubItems[2].Text);
            }
            else
            {
                // With no row selected, the date stays locked and no control point can be picked.
                dtpControlPoint.Enabled = false;
            }
        }

        private void lvSelectedIndexChanged(object sender, EventArgs e)
        {
            // All three list views share this handler, so a selection change on any list re-bounds
            // the picker.
            OnSelectedItemChanged();
        }
    }
}
