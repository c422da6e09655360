/*
 * Drives DatePickerWithNull inside a real, shown form. xUnit builds a fresh instance per test, so
 * each test gets its own form, picker and button, and disposes them afterward. The tests reach the
 * picker's inner MaskedTextBox and DateTimePicker by type, then check Text, FormattedText and
 * Value after typing, calendar picks or code assignments.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HipaaCustomControls.Tests
{
    public class DatePickerWithNullTests : IDisposable
    {
        private readonly Form _form = new Form();
        private readonly Button _button = new Button();
        private readonly DatePickerWithNull _picker;

        public DatePickerWithNullTests()
        {
            // Expected strings assume month/day/year order, so the culture is fixed before the
            // picker is built; the day-first test likewise changes culture before building its own
            // picker.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            _picker = new DatePickerWithNull();
            // The button only exists to take the focus from the picker; Top 40 keeps it below the
            // picker.
            _button.Top = 40;
            _form.Controls.Add(_picker);
            _form.Controls.Add(_button);
            // Focus only takes effect on a visible control, so the form is shown and pending
            // messages run first.
            _form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// Single throws when the picker has no MaskedTextBox or more than one, so a changed layout
        /// fails here.
        /// </summary>
        private MaskedTextBox Box => _picker.Controls.OfType<MaskedTextBox>().Single();

        private DateTimePicker Calendar => _picker.Controls.OfType<DateTimePicker>().Single();

        /// <summary>
        /// Types digits into the mask, then moves the focus on, which validates the box.
        /// </summary>
        private void TypeAndLeave(string digits)
        {
            Box.Focus();
            Application.DoEvents();
            // Only digits are given; the mask adds the slashes, so "03142024" shows as 03/14/2024.
            Box.Text = digits;
            // DoEvents lets the leave and validation messages run before the asserts read the
            // picker.
            _button.Focus();
            Application.DoEvents();
        }

        [Fact]
        public void TypedDateIsKeptWhenLeavingTheBox()
        {
            TypeAndLeave("03142024");

            Assert.Equal("03/14/2024", _picker.Text);
            Assert.Equal("20240314", _picker.FormattedText);
            Assert.Equal(new DateTime(2024, 3, 14), _picker.Value);
        }

        [Fact]
        public void TypedDateBeforeMinimumComesBackInCurrentYear()
        {
            // DateTimePicker cannot hold dates before 1753; the expected result keeps March 14 and
            // puts in the current year.
            TypeAndLeave("03141700");

            Assert.Equal(new DateTime(DateTime.Now.Year, 3, 14), _picker.Value);
            Assert.Equal("03/14/" + DateTime.Now.Year, _picker.Text);
        }

        [Fact]
        public void DatePickedInCalendarShowsInBox()
        {
            Calendar.Value = new DateTime(2024, 3, 14);

            Assert.Equal("03/14/2024", _picker.Text);
            Assert.Equal("20240314", _picker.FormattedText);
        }

        [Fact]
        public void DatePickedAfterUnchangedDateIsValidatedAgainShowsInBox()
        {
            TypeAndLeave("03142024");
            // The second pass validates an unchanged text; the later calendar pick must still
            // reach the box.
            TypeAndLeave("03142024");

            Calendar.Value = new DateTime(2025, 1, 2);

            Assert.Equal("01/02/2025", _picker.Text);
        }

        [Theory]
        [InlineData("20240314")]
        [InlineData("240314")]
        [InlineData("03/14/2024")]
        public void TextSetFromCodeIsReadAsDate(string text)
        {
            // The cases are year-first in eight digits, year-first in six digits, and slashed
            // month-first; each must read as 14 March 2024.
            _picker.Text = text;

            Assert.Equal("03/14/2024", _picker.Text);
            Assert.Equal("20240314", _picker.FormattedText);
            Assert.Equal(new DateTime(2024, 3, 14), _picker.Value);
        }

        [Fact]
        public void TextSetFromCodeIsReadDayFirstInDayFirstCulture()
        {
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            var picker = new DatePickerWithNull();
            _form.Controls.Add(picker);

            // Under en-GB this means 3 April, so FormattedText is 20240403.
            picker.Text = "03/04/2024";

            Assert.Equal("20240403", picker.FormattedText);
        }

        [Fact]
        public void SetValueShowsDate()
        {
            _picker.SetValue(new DateTime(2024, 3, 14));

            Assert.Equal("03/14/2024", _picker.Text);
            Assert.Equal("20240314", _picker.FormattedText);
        }

        [Theory]
        [InlineData("13/45/2024")]
        [InlineData("")]
        public void NonDateOrEmptyLeavesBoxEmpty(string text)
        {
            // Month 13 is not a date; both this and empty text must leave Text and FormattedText
            // empty.
            _picker.Text = text;

            Assert.Equal("", _picker.Text);
            Assert.Equal("", _picker.FormattedText);
        }
    }
}
