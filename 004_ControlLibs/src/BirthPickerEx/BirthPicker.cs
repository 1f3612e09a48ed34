/*
 * Lets the user pick a birth date as year, month and day in lunar or solar reckoning, using three
 * cascading drop-down lists filled from ChineseDate item lists. BindDate fills the year list and
 * selects the stored year. That selection raises the year handler, which fills months and selects
 * one; that raises the month handler, which fills days and selects one, raising the day handler.
 * Each handler writes its choice back into the four fields, so fields and lists stay in step.
 * Toggling the lunar radio converts the stored date to the other calendar and then rebinds.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FuncUtility;

namespace ControlLibs.BirthPickerEx
{
    public partial class BirthPicker : UserControl
    {
        /// <summary>
        /// Year 1902 works as the "no date" marker: BindDate and the radio handler treat any year
        /// below 1903 as unset, and the list handlers only preselect a stored month or day when the
        /// year is above 1902.
        /// </summary>
        int _BirthYear = 1902;
        [Description("生日年份")]
        [DefaultValue(1902)]
        public int BirthYear { get { return _BirthYear; } set { _BirthYear = value; } }

        int _BirthMonth = 1;
        [Description("生日月份")]
        [DefaultValue(1)]
        public int BirthMonth { get { return _BirthMonth; } set { _BirthMonth = value; } }

        int _BirthDay = 1;
        [Description("生日所在月第几天")]
        [DefaultValue(1)]
        public int BirthDay { get { return _BirthDay; } set { _BirthDay = value; } }

        /// <summary>
        /// Picks both the calendar of the lists and the ChineseDate constructor: the three-argument
        /// form when true, the form with a trailing null when false.
        /// </summary>
        bool _BirthType = true;
        [Description("生日类型，true表示农历，false表示公历")]
        [DefaultValue(true)]
        public bool BirthType { get { return _BirthType;  } set { _BirthType = value; } }

        /// <summary>
        /// Rebuilt on every fill, so it only describes the list most recently filled.
        /// </summary>
        ChineseDate cd;
        /// <summary>
        /// Blank entry put at the top of each list; selecting it in any list clears the date and
        /// zeroes all three fields.
        /// </summary>
        ChineseDate.ItemInfo cdiNone = new ChineseDate.ItemInfo();

        public BirthPicker()
        {
            InitializeComponent();

            // Every handler tests Value 0 to spot this entry, so a real item with Value 0 would be
            // taken for the blank one.
            cdiNone.Value = 0;
            cdiNone.Name = "";
        }

        /// <summary>
        /// Joins the display names of the three selections with "-"; returns "" while any list has
        /// no selection.
        /// </summary>
        public string GetBirthText()
        {
            ChineseDate.ItemInfo x = (ChineseDate.ItemInfo)cboBirthYear.SelectedItem;
            ChineseDate.ItemInfo y = (ChineseDate.ItemInfo)cboBirthMonth.SelectedItem;
            ChineseDate.ItemInfo z = (ChineseDate.ItemInfo)cboBirthDay.SelectedItem;
            if (x == null || y == null || z == null)
            {
                return "";
            }
            return x.Name + "-" + y.Name + "-" + z.Name;
        }

        public string GetBirthTextShort()
        {
            ChineseDate.ItemInfo x = (ChineseDate.ItemInfo)cboBirthMonth.SelectedItem;
            ChineseDate.ItemInfo y = (ChineseDate.ItemInfo)cboBirthDay.SelectedItem;
            if (x == null || y == null)
            {
                return "";
            }
            return x.Name + "-" + y.Name;
        }

        /// <summary>
        /// Joins the numeric Values, unpadded: year 1990, month 5, day 10 gives "1990-5-10".
        /// Whether these are lunar or solar numbers follows BirthType.
        /// </summary>
        public string GetBirthValue()
        {
            ChineseDate.ItemInfo x = (ChineseDate.ItemInfo)cboBirthYear.SelectedItem;
            ChineseDate.ItemInfo y = (ChineseDate.ItemInfo)cboBirthMonth.SelectedItem;
            ChineseDate.ItemInfo z = (ChineseDate.ItemInfo)cboBirthDay.SelectedItem;
            if (x == null || y == null || z == null)
            {
                return "";
            }
            return x.Value.ToString() + "-" + y.Value.ToString() + "-" + z.Value.ToString();
        }

        /// <summary>
        /// Month-day form of GetBirthValue, e.g. "5-10".
        /// </summary>
        public string GetBirthValueShort()
        {
            ChineseDate.ItemInfo x = (ChineseDate.ItemInfo)cboBirthMonth.SelectedItem;
            ChineseDate.ItemInfo y = (ChineseDate.ItemInfo)cboBirthDay.SelectedItem;
            if (x == null || y == null)
            {
                return "";
            }
            return x.Value.ToString() + "-" + y.Value.ToString();
        }

        /// <summary>
        /// Lists are first filled on Load, so properties set before the control is shown decide the
        /// starting date.
        /// </summary>
        private void BirthPicker_Load(object sender, EventArgs e)
        {
            BindDate();
        }

        public void BindDate()
        {
            // Any year below 1903, including the zeros left by a blank selection, resets the date
            // to the 1902-01-01 marker, and the list handlers then fall back to the first month
            // and day.
            if (BirthYear < 1903 || BirthMonth < 1 || BirthDay < 1)
            {
                BirthYear = 1902;
                BirthMonth = 1;
                BirthDay = 1;
            }

            // Changing rdoLunarBirth here raises its CheckedChanged handler, which calls BindDate
            // again; when the radio already matches BirthType, no event fires.
            if (BirthType)
            {
                rdoLunarBirth.Checked = true;
                rdoSolarBirth.Checked = false;
                // Clearing all three lists first keeps entries from a previous year out until the
                // cascade refills them.
                cboBirthYear.Items.Clear();
                cboBirthMonth.Items.Clear();
                cboBirthDay.Items.Clear();
                cd = new ChineseDate(BirthYear, BirthMonth, BirthDay);
                ChineseDate.ItemInfo[] yearlist = cd.ChineseYearList;
                cboBirthYear.ValueMember = "Value";
                cboBirthYear.DisplayMember = "Name";
                // The blank entry goes first, so the years sit from index 1 on.
                cboBirthYear.Items.Add(cdiNone);
                for (int i = 0; i < yearlist.Length; i++)
                {
                    cboBirthYear.Items.Add(yearlist[i]);
                    // Selecting the matching year starts the month and day cascade; if no year
                    // matches, nothing is selected and the month and day lists stay empty.
                    if (yearlist[i].Value == cd.ChineseYear)
                    {
                        cboBirthYear.SelectedItem = yearlist[i];
                    }
                }
            }
            else
            {
                rdoLunarBirth.Checked = false;
                rdoSolarBirth.Checked = true;
                cboBirthYear.Items.Clear();
                cboBirthMonth.Items.Clear();
                cboBirthDay.Items.Clear();
                cd = new ChineseDate(BirthYear, BirthMonth, BirthDay, null);
                ChineseDate.ItemInfo[] yearlist = cd.SolarYearList;
                cboBirthYear.ValueMember = "Value";
                cboBirthYear.DisplayMember = "Name";
                cboBirthYear.Items.Add(cdiNone);
                for (int i = 0; i < yearlist.Length; i++)
                {
                    cboBirthYear.Items.Add(yearlist[i]);
                    // Same cascade as the lunar branch, matched on the solar year of the built
                    // date.
                    if (yearlist[i].Value == cd.SolarDate.Year)
                    {
                        cboBirthYear.SelectedItem = yearlist[i];
                    }
                }
            }
        }

        private void cboBirthYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChineseDate.ItemInfo x = (ChineseDate.ItemInfo)cboBirthYear.SelectedItem;
            // Blank year: empties the lower lists and zeroes the fields, which the next BindDate
            // or radio toggle turns back into the 1902 marker.
            if (x.Value == 0)
            {
                cboBirthMonth.SelectedItem =  cdiNone;
                cboBirthDay.SelectedItem = cdiNone;
                cboBirthMonth.Items.Clear();
                cboBirthDay.Items.Clear();
                BirthYear = 0;
                BirthMonth = 0;
                BirthDay = 0;
                return;
            }

            if (BirthType)
            {
                rdoLunarBirth.Checked = true;
                rdoSolarBirth.Checked = false;
                cboBirthMonth.Items.Clear();
                cboBirthDay.Items.Clear();
                // Uses the new year with the stored month and day, so the stored month can be
                // found again in the new list.
                cd = new ChineseDate(x.Value, BirthMonth, BirthDay);
                ChineseDate.ItemInfo[] monthlist = cd.ChineseMonthList;
                cboBirthMonth.ValueMember = "Value";
                cboBirthMonth.DisplayMember = "Name";
                cboBirthMonth.Items.Add(cdiNone);
                bool containsmonth = false;
                for (int i = 0; i < monthlist.Length; i++)
                {
                    cboBirthMonth.Items.Add(monthlist[i]);
                    // BirthYear still holds the old year here, so this asks whether a real date
                    // was stored before. Example: stored 1990-5-10 moving to 1991 reselects the
                    // month with Value 5 if 1991's list has one; otherwise the first month is
                    // chosen.
                    if (monthlist[i].Value == cd.ChineseMonth && BirthYear > 1902)
                    {
                        cboBirthMonth.SelectedItem = monthlist[i];
                        containsmonth = true;
                    }
                }
                if (!containsmonth) 
                {
                    // monthlist[0] is the first real month, not the blank entry, which was added
                    // to the combo only; selecting it raises the month handler.
                    cboBirthMonth.SelectedItem = monthlist[0];
                }
            }
            else
            {
                rdoLunarBirth.Checked = false;
                rdoSolarBirth.Checked = true;
                cboBirthMonth.Items.Clear();
                cboBirthDay.Items.Clear();
                cd = new ChineseDate(x.Value, BirthMonth, BirthDay, null);
                ChineseDate.ItemInfo[] monthlist = cd.SolarMonthList;
                cboBirthMonth.ValueMember = "Value";
                cboBirthMonth.DisplayMember = "Name";
                cboBirthMonth.Items.Add(cdiNone);
                bool containsmonth = false;
                for (int i = 0; i < monthlist.Length; i++)
                {
                    cboBirthMonth.Items.Add(monthlist[i]);
                    if (monthlist[i].Value == cd.SolarDate.Month && BirthYear > 1902)
                    {
                        cboBirthMonth.SelectedItem = monthlist[i];
                        containsmonth = true;
                    }
                }
                if (!containsmonth)
                {
                    cboBirthMonth.SelectedItem = monthlist[0];
                }
            }

            // Runs after the month and day handlers have finished, so the day read next is the one
            // the month handler just selected.
            BirthYear = x.Value;
            ChineseDate.ItemInfo y = (ChineseDate.ItemInfo)cboBirthMonth.SelectedItem;
            BirthMonth = y.Value;
            ChineseDate.ItemInfo z = (ChineseDate.ItemInfo)cboBirthDay.SelectedItem;
            BirthDay = z.Value;
        }

        private void cboBirthMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChineseDate.ItemInfo x = (ChineseDate.ItemInfo)cboBirthMonth.SelectedItem;
            // Blank month blanks the year list as well and zeroes the fields.
            if (x.Value == 0)
            {
                cboBirthYear.SelectedItem = cdiNone;
                cboBirthDay.SelectedItem = cdiNone;
                cboBirthDay.Items.Clear();
                BirthYear = 0;
                BirthMonth = 0;
                BirthDay = 0;
                return;
            }

            if (BirthType)
            {
                rdoLunarBirth.Checked = true;
                rdoSolarBirth.Checked = false;
                cboBirthDay.Items.Clear();
                // The year comes from its list: while the year handler cascades here, BirthYear
                // still holds the previous year.
                cd = new ChineseDate(((ChineseDate.ItemInfo)cboBirthYear.SelectedItem).Value, x.Value, BirthDay);
                ChineseDate.ItemInfo[] daylist = cd.ChineseDayList;
                cboBirthDay.ValueMember = "Value";
                cboBirthDay.DisplayMember = "Name";
                cboBirthDay.Items.Add(cdiNone);
                bool containsday = false;
                for (int i = 0; i < daylist.Length; i++)
                {
                    cboBirthDay.Items.Add(daylist[i]);
                    // As in the year handler, the > 1902 test uses the stored year, so an unset
                    // date falls back to the first day.
                    if (daylist[i].Value == cd.ChineseDay && BirthYear > 1902)
                    {
                        cboBirthDay.SelectedItem = daylist[i];
                        containsday = true;
                    }
                }
                // daylist[0] is the first real day; selecting it raises the day handler, which
                // stores it.
                if (!containsday)
                {
                    cboBirthDay.SelectedItem = daylist[0];
                }
            }
            else
            {
                rdoLunarBirth.Checked = false;
                rdoSolarBirth.Checked = true;
                cboBirthDay.Items.Clear();
                cd = new ChineseDate(((ChineseDate.ItemInfo)cboBirthYear.SelectedItem).Value, x.Value, BirthDay, null);
                ChineseDate.ItemInfo[] daylist = cd.SolarDayList;
                cboBirthDay.ValueMember = "Value";
                cboBirthDay.DisplayMember = "Name";
                cboBirthDay.Items.Add(cdiNone);
                bool containsday = false;
                for (int i = 0; i < daylist.Length; i++)
                {
                    cboBirthDay.Items.Add(daylist[i]);
                    if (daylist[i].Value == cd.SolarDate.Day && BirthYear > 1902)
                    {
                        cboBirthDay.SelectedItem = daylist[i];
                        containsday = true;
                    }
                }
                if (!containsday)
                {
                    cboBirthDay.SelectedItem = daylist[0];
                }
            }

            // During a year cascade the year handler reads these selections again after this
            // returns.
            BirthMonth = x.Value;
            ChineseDate.ItemInfo y = (ChineseDate.ItemInfo)cboBirthDay.SelectedItem;
            BirthDay = y.Value;
        }

        /// <summary>
        /// Keeps BirthDay in step with the day list; a blank day blanks the year and month lists
        /// too.
        /// </summary>
        private void cboBirthDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChineseDate.ItemInfo x = (ChineseDate.ItemInfo)cboBirthDay.SelectedItem;
            if (x.Value == 0)
            {
                cboBirthYear.SelectedItem = cdiNone;
                cboBirthMonth.SelectedItem = cdiNone;
                BirthYear = 0;
                BirthMonth = 0;
                BirthDay = 0;
                return;
            }

            BirthDay = x.Value;
        }

        /// <summary>
        /// rdoSolarBirth has no handler of its own, so checking it unchecks this radio and arrives
        /// in the else branch.
        /// </summary>
        private void rdoLunarBirth_CheckedChanged(object sender, EventArgs e)
        {
            // This local hides the field cd, so the field keeps the instance from the last list
            // fill until BindDate replaces it.
            ChineseDate cd;

            if (rdoLunarBirth.Checked)
            {
                // An unset or zeroed date becomes 1902-01-01 first, so the conversion never starts
                // from zero fields.
                if (BirthYear < 1903 || BirthMonth < 1 || BirthDay < 1)
                {
                    BirthYear = 1902;
                    BirthMonth = 1;
                    BirthDay = 1;
                }
                // The date is read in the calendar BirthType still names and its lunar parts are
                // copied out; BirthType flips only afterwards. Example: BirthType false with
                // 1990-6-15 builds the solar form and stores its ChineseYear, ChineseMonth and
                // ChineseDay.
                if (BirthType) { cd = new ChineseDate(BirthYear, BirthMonth, BirthDay); }
                else { cd = new ChineseDate(BirthYear, BirthMonth, BirthDay, null); }
                BirthYear = cd.ChineseYear;
                BirthMonth = cd.ChineseMonth;
                BirthDay = cd.ChineseDay;
                BirthType = true;
            }
            else
            {
                if (BirthYear < 1903 || BirthMonth < 1 || BirthDay < 1)
                {
                    BirthYear = 1902;
                    BirthMonth = 1;
                    BirthDay = 1;
                }
                // Mirror of the lunar branch: read in the current calendar, keep the solar parts.
                if (BirthType) { cd = new ChineseDate(BirthYear, BirthMonth, BirthDay); }
                else { cd = new ChineseDate(BirthYear, BirthMonth, BirthDay, null); }
                BirthYear = cd.SolarDate.Year;
                BirthMonth = cd.SolarDate.Month;
                BirthDay = cd.SolarDate.Day;
                BirthType = false;
            }
            // BindDate sets the radios to the state they already have, so this handler is not
            // raised again.
            BindDate();
        }
    }
}
