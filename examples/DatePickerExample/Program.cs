/*
 * Starts a one-window Windows Forms app for trying the date picker by hand. Main passes its
 * arguments to the form, which builds its controls in InitializeComponent before applying the
 * first argument, and each click then reports the picker's state.
 */
using System;
using System.Windows.Forms;

namespace HipaaCustomControls
{
    /// <summary>
    /// Shows a DatePickerWithNull; the button writes its Text and FormattedText to standard output.
    /// A command-line argument, when given, is first set as the picker's Text.
    /// </summary>
    public class ExampleForm : Form
    {
        private DatePickerWithNull datePicker;
        private Button btnShow;

        public ExampleForm(string[] args)
        {
            InitializeComponent();
            if (args.Length > 0) datePicker.Text = args[0];
        }

        /// <summary>
        /// Windows Forms controls expect the UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm(args));
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Console.WriteLine("Text: " + datePicker.Text + ", FormattedText: " + datePicker.FormattedText);
        }

        private void InitializeComponent()
        {
            this.datePicker = new HipaaCustomControls.DatePickerWithNull();
            this.btnShow = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // datePicker
            // 
            this.datePicker.Location = new System.Drawing.Point(12, 12);
            this.datePicker.Size = new System.Drawing.Size(130, 22);
            // 
            // btnShow
            // 
            this.btnShow.Location = new System.Drawing.Point(150, 11);
            this.btnShow.Size = new System.Drawing.Size(75, 23);
            this.btnShow.Text = "Show";
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // ExampleForm
            // 
            this.ClientSize = new System.Drawing.Size(240, 48);
            this.Controls.Add(this.datePicker);
            this.Controls.Add(this.btnShow);
            this.Text = "DatePickerWithNull";
            this.ResumeLayout(false);
        }
    }
}
