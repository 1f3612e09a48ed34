/*
 * Checks ChineseDate's conversion between Chinese lunar and Gregorian dates, leap months included,
 * and the BirthPicker control that fills its year, month and day lists from it. The three-number
 * constructor takes a lunar date, and the four-argument form with null takes a solar one. Both
 * forms expose the converted fields and name/value lists for combo boxes. The picker tests set the
 * date through properties, show the control on a form, then drive its radio buttons and combo
 * boxes and read back the formatted values.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ControlLibs.BirthPickerEx;
using FuncUtility;
using Xunit;

namespace Tests
{
    public class BirthPickerTests
    {
        [Fact]
        public void LunarAndSolarDatesConvertBothWays()
        {
            ChineseDate lunar = new ChineseDate(2024, 1, 1);
            // The first day of the first lunar month of 2024 maps to 10 February 2024.
            Assert.Equal(new DateTime(2024, 2, 10), lunar.SolarDate);
            ChineseDate solar = new ChineseDate(2024, 2, 9, null);
            // The day before is the last day of lunar 2023; that year has a leap month, so its
            // last month is number 13, and the month list is indexed with ChineseMonth - 1.
            Assert.Equal(new[] { 2023, 13, 30 }, new[] { solar.ChineseYear, solar.ChineseMonth, solar.ChineseDay });
            Assert.Equal("腊月", solar.ChineseMonthList[solar.ChineseMonth - 1].Name);
            // That last month has thirty days, so the day list ends at day thirty.
            Assert.Equal("三十", solar.ChineseDayList.Last().Name);
            // A solar date in February 2024 gets the 29 days of a leap-year February.
            Assert.Equal(29, new ChineseDate(2024, 2, 29, null).SolarDayList.Length);
            // The solar year list starts at 1902 and the lunar year list ends at 2100.
            Assert.Equal(1902, lunar.SolarYearList[0].Value);
            Assert.Equal(2100, lunar.ChineseYearList.Last().Value);
        }

        [Fact]
        public void ALeapMonthIsListedAfterItsNamesake()
        {
            ChineseDate.ItemInfo[] months = new ChineseDate(2023, 1, 1).ChineseMonthList;
            // A year with a leap month lists 13 months.
            Assert.Equal(13, months.Length);
            // The leap month, named with the 闰 prefix, sits right after the month it repeats.
            Assert.Equal(new[] { "二月", "闰二月", "三月" }, months.Skip(1).Take(3).Select(m => m.Name));
            // Month numbers count the leap month as a month of its own: month 3 of 2023 is the
            // leap second month, which starts on 22 March 2023.
            Assert.Equal(new DateTime(2023, 3, 22), new ChineseDate(2023, 3, 1).SolarDate);
            // Month 13 asked of 2024 comes back as month 12.
            Assert.Equal(12, new ChineseDate(2024, 13, 30).ChineseMonth);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void PickerSwitchesCalendarsOnTheSameDayAndBlankClearsAll()
        {
            // The expected solar date is computed with .NET's own lunisolar calendar rather than
            // written out.
            DateTime solar = new ChineseLunisolarCalendar().ToDateTime(1985, 3, 7, 0, 0, 0, 0);
            string[] values = new string[4];
            int[] cleared = null;
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    // BirthType true stores the date as lunar, which is why the text form shows
                    // lunar month and day names.
                    BirthPicker picker = new BirthPicker { BirthType = true, BirthYear = 1985, BirthMonth = 3, BirthDay = 7 };
                    form.Controls.Add(picker);
                    form.Show();
                    values[0] = picker.GetBirthValue();
                    values[1] = picker.GetBirthText();
                    // Switching to solar converts the same day instead of keeping the numbers, so
                    // the value must match the calendar's conversion.
                    Find<RadioButton>(picker, "rdoSolarBirth").Checked = true;
                    values[2] = picker.GetBirthValue();
                    // Switching back gives the lunar numbers 3 and 7 again, shown without the year
                    // by GetBirthValueShort.
                    Find<RadioButton>(picker, "rdoLunarBirth").Checked = true;
                    values[3] = picker.GetBirthValueShort();
                    // Index 0 of the day list is a blank entry; picking it resets year, month and
                    // day to 0.
                    Find<ComboBox>(picker, "cboBirthDay").SelectedIndex = 0;
                    cleared = new[] { picker.BirthYear, picker.BirthMonth, picker.BirthDay };
                }
            });
            // Values are joined with hyphens and carry no zero padding.
            Assert.Equal("1985-3-7", values[0]);
            Assert.Equal("1985-三月-初七", values[1]);
            Assert.Equal(solar.Year + "-" + solar.Month + "-" + solar.Day, values[2]);
            Assert.Equal("3-7", values[3]);
            Assert.Equal(new[] { 0, 0, 0 }, cleared);
        }

        [Fact]
        public void AnotherYearListsItsOwnDaysAndTheDesignerKeepsSolar()
        {
            int[] days = new int[2];
            bool serialized = false;
            Ui.Run(() =>
            {
                using (Form form = new Form())
                {
                    // BirthType false is solar, and February 2023 has 28 days.
                    BirthPicker picker = new BirthPicker { BirthType = false, BirthYear = 2023, BirthMonth = 2, BirthDay = 10 };
                    form.Controls.Add(picker);
                    form.Show();
                    ComboBox year = Find<ComboBox>(picker, "cboBirthYear"), day = Find<ComboBox>(picker, "cboBirthDay");
                    // Minus one leaves out the blank first item.
                    days[0] = day.Items.Count - 1;
                    // Choosing 2024 by its list item refills the day list for February of a leap
                    // year.
                    year.SelectedItem = year.Items.Cast<ChineseDate.ItemInfo>().Single(y => y.Value == 2024);
                    days[1] = day.Items.Count - 1;
                    // ShouldSerializeValue is true for BirthType false, so designer code writes
                    // the solar setting out explicitly.
                    serialized = TypeDescriptor.GetProperties(picker)["BirthType"].ShouldSerializeValue(picker);
                }
            });
            Assert.Equal(new[] { 28, 29 }, days);
            Assert.True(serialized);
        }
    }
}
