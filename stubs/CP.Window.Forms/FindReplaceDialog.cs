// Stand-in for the CP.Window.Forms FindReplaceDialog: a Windows Forms Find/Replace form whose
// properties are read from and written to its own controls. Its buttons raise FindNext, Replace
// and ReplaceAll while the dialog stays open. Shown modally, closing it hides it, so it can be
// shown again.
using System;
using System.Windows.Forms;

namespace CP.Window.Forms
{
    public enum FindReplaceDialogType
    {
        Find,
        Replace
    }

    public enum FindDirection
    {
        Up,
        Down
    }

    public class FindReplaceDialog : Form
    {
        private Label lblFindWhat;
        private TextBox txtFindWhat;
        private Label lblReplaceWith;
        private TextBox txtReplaceWith;
        private CheckBox chkMatchCase;
        private CheckBox chkMatchWholeWord;
        private GroupBox grpDirection;
        private RadioButton rdoUp;
        private RadioButton rdoDown;
        private Button btnFindNext;
        private Button btnReplace;
        private Button btnReplaceAll;
        private Button btnClose;

        public event EventHandler FindNext;
        public event EventHandler Replace;
        public event EventHandler ReplaceAll;

        public FindReplaceDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Find hides the replace box and its two buttons, Replace shows them.
        /// </summary>
        public FindReplaceDialogType Type
        {
            set
            {
                bool replace = value == FindReplaceDialogType.Replace;
                lblReplaceWith.Visible = replace;
                txtReplaceWith.Visible = replace;
                btnReplace.Visible = replace;
                btnReplaceAll.Visible = replace;
                Text = replace ? "Replace" : "Find";
            }
        }

        public string FindWhat
        {
            get { return txtFindWhat.Text; }
            set { txtFindWhat.Text = value; }
        }

        public string ReplaceWith
        {
            get { return txtReplaceWith.Text; }
            set { txtReplaceWith.Text = value; }
        }

        public bool MatchCase
        {
            get { return chkMatchCase.Checked; }
            set { chkMatchCase.Checked = value; }
        }

        public bool MatchWholeWord
        {
            get { return chkMatchWholeWord.Checked; }
            set { chkMatchWholeWord.Checked = value; }
        }

        public FindDirection Direction
        {
            get { return rdoUp.Checked ? FindDirection.Up : FindDirection.Down; }
            set
            {
                rdoUp.Checked = value == FindDirection.Up;
                rdoDown.Checked = value == FindDirection.Down;
            }
        }

        public bool HideMatchCase
        {
            set { chkMatchCase.Visible = !value; }
        }

        public bool HideWholeWord
        {
            set { chkMatchWholeWord.Visible = !value; }
        }

        public bool HideUpDown
        {
            set { grpDirection.Visible = !value; }
        }

        public bool DisableMatchCase
        {
            set { chkMatchCase.Enabled = !value; }
        }

        public bool DisableWholeWord
        {
            set { chkMatchWholeWord.Enabled = !value; }
        }

        public bool DisableUpDown
        {
            set { grpDirection.Enabled = !value; }
        }

        public bool ShowHelp
        {
            set { HelpButton = value; }
        }

        /// <summary>
        /// The three action buttons act only while there is text to find.
        /// </summary>
        private void txtFindWhat_TextChanged(object sender, EventArgs e)
        {
            btnFindNext.Enabled = txtFindWhat.TextLength > 0;
            btnReplace.Enabled = txtFindWhat.TextLength > 0;
            btnReplaceAll.Enabled = txtFindWhat.TextLength > 0;
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            FindNext?.Invoke(this, EventArgs.Empty);
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            Replace?.Invoke(this, EventArgs.Empty);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            ReplaceAll?.Invoke(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.txtFindWhat = new System.Windows.Forms.TextBox();
            this.lblReplaceWith = new System.Windows.Forms.Label();
            this.txtReplaceWith = new System.Windows.Forms.TextBox();
            this.chkMatchCase = new System.Windows.Forms.CheckBox();
            this.chkMatchWholeWord = new System.Windows.Forms.CheckBox();
            this.grpDirection = new System.Windows.Forms.GroupBox();
            this.rdoUp = new System.Windows.Forms.RadioButton();
            this.rdoDown = new System.Windows.Forms.RadioButton();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnReplaceAll = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.grpDirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFindWhat
            // 
            this.lblFindWhat.AutoSize = true;
            this.lblFindWhat.Location = new System.Drawing.Point(12, 15);
            this.lblFindWhat.Text = "Find what:";
            // 
            // txtFindWhat
            // 
            this.txtFindWhat.Location = new System.Drawing.Point(95, 12);
            this.txtFindWhat.Size = new System.Drawing.Size(220, 20);
            this.txtFindWhat.TextChanged += new System.EventHandler(this.txtFindWhat_TextChanged);
            // 
            // lblReplaceWith
            // 
            this.lblReplaceWith.AutoSize = true;
            this.lblReplaceWith.Location = new System.Drawing.Point(12, 41);
            this.lblReplaceWith.Text = "Replace with:";
            // 
            // txtReplaceWith
            // 
            this.txtReplaceWith.Location = new System.Drawing.Point(95, 38);
            this.txtReplaceWith.Size = new System.Drawing.Size(220, 20);
            // 
            // chkMatchCase
            // 
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new System.Drawing.Point(12, 72);
            this.chkMatchCase.Text = "Match case";
            // 
            // chkMatchWholeWord
            // 
            this.chkMatchWholeWord.AutoSize = true;
            this.chkMatchWholeWord.Location = new System.Drawing.Point(12, 95);
            this.chkMatchWholeWord.Text = "Match whole word";
            // 
            // grpDirection
            // 
            this.grpDirection.Controls.Add(this.rdoUp);
            this.grpDirection.Controls.Add(this.rdoDown);
            this.grpDirection.Location = new System.Drawing.Point(160, 66);
            this.grpDirection.Size = new System.Drawing.Size(155, 48);
            this.grpDirection.Text = "Direction";
            // 
            // rdoUp
            // 
            this.rdoUp.AutoSize = true;
            this.rdoUp.Location = new System.Drawing.Point(10, 20);
            this.rdoUp.Text = "Up";
            // 
            // rdoDown
            // 
            this.rdoDown.AutoSize = true;
            this.rdoDown.Checked = true;
            this.rdoDown.Location = new System.Drawing.Point(70, 20);
            this.rdoDown.Text = "Down";
            // 
            // btnFindNext
            // 
            this.btnFindNext.Enabled = false;
            this.btnFindNext.Location = new System.Drawing.Point(330, 10);
            this.btnFindNext.Size = new System.Drawing.Size(85, 23);
            this.btnFindNext.Text = "Find Next";
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // btnReplace
            // 
            this.btnReplace.Enabled = false;
            this.btnReplace.Location = new System.Drawing.Point(330, 39);
            this.btnReplace.Size = new System.Drawing.Size(85, 23);
            this.btnReplace.Text = "Replace";
            this.btnReplace.Click += new System.EventHandler(this.btnReplace_Click);
            // 
            // btnReplaceAll
            // 
            this.btnReplaceAll.Enabled = false;
            this.btnReplaceAll.Location = new System.Drawing.Point(330, 68);
            this.btnReplaceAll.Size = new System.Drawing.Size(85, 23);
            this.btnReplaceAll.Text = "Replace All";
            this.btnReplaceAll.Click += new System.EventHandler(this.btnReplaceAll_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(330, 97);
            this.btnClose.Size = new System.Drawing.Size(85, 23);
            this.btnClose.Text = "Close";
            // 
            // FindReplaceDialog
            // 
            this.AcceptButton = this.btnFindNext;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(427, 130);
            this.Controls.Add(this.lblFindWhat);
            this.Controls.Add(this.txtFindWhat);
            this.Controls.Add(this.lblReplaceWith);
            this.Controls.Add(this.txtReplaceWith);
            this.Controls.Add(this.chkMatchCase);
            this.Controls.Add(this.chkMatchWholeWord);
            this.Controls.Add(this.grpDirection);
            this.Controls.Add(this.btnFindNext);
            this.Controls.Add(this.btnReplace);
            this.Controls.Add(this.btnReplaceAll);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find";
            this.grpDirection.ResumeLayout(false);
            this.grpDirection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
