/*
 * Lets a user enter a date or leave it empty. A masked text box lies over a date picker and leaves
 * the picker's right 33 pixels uncovered. The box holds the typed digits and the picker holds a
 * DateTime. On validation the typed text is parsed and pushed into the picker, and a date chosen
 * in the calendar is formatted back into the box. _doNotChangeText skips that write-back for one
 * ValueChanged whenever this code sets the picker itself. An empty box means no date, but the
 * picker then holds the current time, so only Text or FormattedText shows that the value is empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace HipaaCustomControls
{
    [ToolboxBitmap(typeof(DateTimePicker))]
    public partial class DatePickerWithNull : UserControl
    {
        /// <summary>
        /// Set just before this code assigns dtpDate.Value; the ValueChanged it raises clears the
        /// flag and leaves the box untouched.
        /// </summary>
        private bool _doNotChangeText;
        /// <summary>
        /// Separators accepted in the culture's date pattern; each one becomes a "/" literal in the
        /// mask, and all of them are trimmed off Text.
        /// </summary>
        private readonly char[] _delimiters = {'/', ' ', '.', '-'};

        /// <summary>
        /// The culture's short date pattern with its separators removed; ToString(_pattern) yields
        /// digits only, which fill the mask's digit slots in order.
        /// </summary>
        private readonly string _pattern;
        private DateTimePicker dtpDate;
        private MaskedTextBox txtDate;

        public DatePickerWithNull()
        {
            InitializeComponent();
            base.Font = txtDate.Font;
            dtpDate.Format = DateTimePickerFormat.Short;
            _pattern = "";
            var mask = "";

            var pattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // Day and month are forced to two digits so the formatted digit count matches the
            // mask, e.g. "M/d/yyyy" becomes "MM/dd/yyyy", giving mask "00/00/0000" and _pattern
            // "MMddyyyy", so 5 Dec 2024 fills the box as 12/05/2024.
            if (!pattern.Contains("dd")) pattern = pattern.Replace("d", "dd");
            if (!pattern.Contains("MM")) pattern = pattern.Replace("M", "MM");
            
            foreach (var ch in pattern)
            {
                if (_delimiters.Contains(ch))
                {
                    mask += "/";
                }
                else
                {
                    _pattern += ch;
                    mask += "0";
                }
            }
            txtDate.Mask = mask;
        }

        /// <summary>
        /// Drops the time part; when the box is empty this is still today's date, not a missing
        /// value.
        /// </summary>
        public DateTime Value => dtpDate.Value.Date;

        public override string Text
        {
            // Trimming separators makes an empty mask read as "".
            get { return txtDate.Text.Trim(_delimiters); }
            set {
                // Digits with no separators are read as yyyyMMdd or yyMMdd and reordered to
                // month/day/year, e.g. "20240315" becomes "03/15/2024" and "240315" becomes
                // "03/15/24".
                if (!value.Contains("/") && !value.Contains("."))
                {
                    string dtValue;
                    if (value.Length == 8)
                    {
                        dtValue = value.Substring(4, 2) + "/" + value.Substring(value.Length - 2) + "/" + value.Substring(0, 4);
                    }
                    else if (value.Length == 6)
                    {
                        dtValue = value.Substring(2, 2) + "/" + value.Substring(value.Length - 2) + "/" + value.Substring(0, 2);
                    }
                    else
                    {
                        dtValue = value;
                    }
                    DateTime dt;
                    var usCulture = CultureInfo.CreateSpecificCulture("en-US");
                    // Parsed as US text because the reordered string is month/day/year whatever
                    // the current culture is.
                    if (DateTime.TryParse(dtValue, usCulture, DateTimeStyles.None, out dt))
                    {
                        SetValue(dt);
                    }
                    else
                    {
                        txtDate.Text = dtValue;
                    }
                }
                else
                {
                    txtDate.Text = value;
                }
                
                // Reparses the box with the current culture; text it cannot parse is cleared.
                txtDateCheck(); //after set the value we should do the format and fill with delimiters
                
            }
        }

        /// <summary>
        /// Gives "" for an empty box; otherwise the picker's date as yyyyMMdd, e.g. 20240315.
        /// </summary>
        public string FormattedText => txtDate.Text.Trim(_delimiters) == "" ? "" : dtpDate.Value.ToString("yyyyMMdd");

        public override Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                txtDate.Font = value;
                dtpDate.Font = value;
            }
        }
        /// <summary>
        /// Colours go to the box and the control only; the picker keeps its own.
        /// </summary>
        public override Color BackColor
        {
            get { return txtDate.BackColor; }
            set {
                txtDate.BackColor = value;
                base.BackColor = value;
            }
        }
        public override Color ForeColor
        {
            get { return txtDate.ForeColor; }
            set
            {
                txtDate.ForeColor = value;
                base.ForeColor = value;
            }
        }

        private void dtpDate_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the picker's right 33 pixels visible beside the box; a width of 33 or less
            // leaves the box size unchanged.
            if (dtpDate.Width > 33) txtDate.Size = new Size(dtpDate.Width - 33, dtpDate.Height);
        }
        
        private void txtDateCheck()
        {
            txtDateValidating(false);
        }
        
        /// <summary>
        /// Returns false only when the text cannot become a date, and then the box is cleared;
        /// showMessages chooses whether the user is told why.
        /// </summary>
        private bool txtDateValidating(bool showMessages)
        {
            if (txtDate.Text.Trim(_delimiters) == "")
            {
                _doNotChangeText = true;
                // Empty input still sets the picker to now, flagged so the box stays empty.
                dtpDate.Value = DateTime.Now;
                return true;
            }

            DateTime dt;
            // Uses the current culture, unlike the Text setter.
            if (!DateTime.TryParse(txtDate.Text, out dt))
            {
                if (showMessages) MessageBox.Show("Value " + txtDate.Text + " is not recognized as date.");
                txtDate.Text = "";
                return false;
            }

            try
            {
                _doNotChangeText = true;
                SetValue(dt);
            }
            catch (ArgumentOutOfRangeException)
            {
                _doNotChangeText = true;
                // The picker rejects dates outside its range, so the same month and day are
                // retried in the current year, e.g. 03/15/1600 becomes 15 March of this year.
                SetValue(new DateTime(DateTime.Now.Year, dt.Month, dt.Day, 0, 0, 0));
            }
            catch (Exception ex)
            {
                if (showMessages) MessageBox.Show(ex.Message, ex.GetType().ToString());
                txtDate.Text = "";
                return false;
            }

            // The picker raises ValueChanged only when its value changes, so an unchanged date
            // would leave the flag set and the next date picked in the calendar would not show.
            _doNotChangeText = false;
            return true;
        }

        private void txtDate_Validating(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the focus in the box until its text is a valid date or is cleared.
            e.Cancel = !txtDateValidating(true);
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            if (_doNotChangeText)
            {
                _doNotChangeText = false;
                return;
            }

            // Reached when the user picks a date in the calendar.
            txtDate.Text = dtpDate.Value.ToString(_pattern);
        }

        public void SetValue(DateTime value)
        {
            dtpDate.Value = value;
            // Writes the box from the picker's stored value, so the text matches what the picker
            // accepted.
            txtDate.Text = dtpDate.Value.ToString(_pattern);
        }
    }
}
