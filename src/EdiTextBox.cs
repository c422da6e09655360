/*
 * Hosts an AvalonEdit TextEditor, a WPF control, inside a Windows Forms user control through the
 * ElementHost that the designer part places in a panel, and adds find, replace, go-to-line and a
 * context menu. A single FindReplaceDialog is configured once, and its FindNext, Replace and
 * ReplaceAll events lead to Search and _findReplace_ReplaceAll, which read the dialog's current
 * options on every call. Ctrl+F, Ctrl+H and F3 are handled both by the editor's own KeyDown and by
 * OnKeyDown, which a host can attach to Windows Forms key events. Text, files, clipboard and undo
 * calls go straight to the editor.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CP.Window.Forms;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.Forms.MessageBox;

namespace HipaaCustomControls
{
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TextBox))]
    public partial class EdiTextBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// One dialog serves every search, so its search text, options and direction carry over
        /// between openings and F3 can repeat the last search.
        /// </summary>
        private readonly FindReplaceDialog _findReplace;
        /// <summary>
        /// Its items are read by position in _contextMenu_Opened, so the order built in
        /// CreateContextMenu must stay as it is.
        /// </summary>
        private ContextMenu _contextMenu;
        private readonly TextEditor _textEditor;

        /// <summary>
        /// A public delegate field, not an event, so callers add handlers with +=; it is raised for
        /// each change to the editor's text.
        /// </summary>
        public EventHandler TextChanged;
        /// <summary>
        /// Copying to a local first means a handler removed between the null check and the call
        /// cannot cause a null invocation.
        /// </summary>
        public void InvokeTextChanged(EventArgs e) {var handler = TextChanged; if (handler != null) handler(this, e); }

        /// <summary>
        /// The border is drawn by panel1, which wraps the ElementHost.
        /// </summary>
        public System.Windows.Forms.BorderStyle BorderStyle
        {
            get { return panel1.BorderStyle; }
            set { panel1.BorderStyle = value; }
        }

        public string Text
        {
            get { return _textEditor.Text; }
            set { _textEditor.Text = value; }
        }

        /// <summary>
        /// In WPF device-independent units, not points.
        /// </summary>
        public double FontSize
        {
            get { return _textEditor.FontSize; }
            set { _textEditor.FontSize = value; }
        }
        public EdiTextBox()
        {
            InitializeComponent();

            _findReplace = new FindReplaceDialog();
            _findReplace_SetProperties();

            _textEditor = new TextEditor();
            _textEditor.ShowLineNumbers = true;//show line numbers
            _textEditor.TextChanged += new EventHandler(textEditor_TextChanged);
            _textEditor.KeyDown += new KeyEventHandler(_textEditor_KeyDown);
            _textEditor.WordWrap = true;
            // The highlighting is looked up by name in AvalonEdit's registry; if no definition has
            // that name, the text is shown without colouring.
            _textEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("Edi275");
            // Must come after the editor is created, because the menu is attached to _textEditor.
            CreateContextMenu();
            elementHost.Child = _textEditor;
        }

        public void SetColorSchema(string colorSchema)
        {
            _textEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(colorSchema);
        }

        /// <summary>
        /// Gives the same shortcuts as _textEditor_KeyDown for a host that forwards its Windows
        /// Forms KeyDown here.
        /// </summary>
        public void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F && e.Control)
            {
                _findReplace.Type = FindReplaceDialogType.Find;
                _findReplace.ShowDialog(this);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.H && e.Control)
            {
                _findReplace.Type = FindReplaceDialogType.Replace;
                _findReplace.ShowDialog(this);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.F3)
            {
                // F3 repeats the last search in the dialog's direction; a blank or whitespace-only
                // search text opens the dialog instead.
                if (_findReplace.FindWhat.Trim() != "")
                {
                    _findReplace_FindNext(null, null);
                }
                else
                {
                    _findReplace.Type = FindReplaceDialogType.Find;
                    _findReplace.ShowDialog(this);
                    e.Handled = true;
                }
            }
        }

        public void LoadFile(string path)
        {
            _textEditor.Load(path);
        }

        public void SaveFile(string path)
        {
            _textEditor.Save(path);
        }

        private void _findReplace_SetProperties()
        {
            _findReplace.Direction = FindDirection.Down;
            _findReplace.DisableMatchCase = false;
            _findReplace.DisableUpDown = false;
            _findReplace.DisableWholeWord = false;
            _findReplace.FindWhat = "";
            _findReplace.HideMatchCase = false;
            _findReplace.HideUpDown = false;
            // The whole-word option is hidden, and Search never reads MatchWholeWord.
            _findReplace.HideWholeWord = true;
            _findReplace.MatchCase = false;
            _findReplace.MatchWholeWord = false;
            _findReplace.ReplaceWith = "";
            _findReplace.ShowHelp = false;

            // Wired once here; the dialog raises these events while it is open.
            _findReplace.FindNext += new EventHandler(_findReplace_FindNext);
            _findReplace.Replace += new EventHandler(_findReplace_Replace);
            _findReplace.ReplaceAll += new EventHandler(_findReplace_ReplaceAll);
        }

        /// <summary>
        /// Rebuilds the text in a single pass and then swaps it into the document as one change.
        /// For example, with "abcab", search "ab" and replacement "X": the match at 0 appends "X"
        /// and moves cursor to 2; the match at 3 appends "c" and "X" and moves cursor to 5; the
        /// empty tail is added, giving "XcX" and a count of 2.
        /// </summary>
        private void _findReplace_ReplaceAll(object sender, EventArgs e)
        {
            int replaced = 0;
            StringComparison sTextCompare = _findReplace.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            int textLength = _textEditor.Text.Length;
            var stringBuilder = new StringBuilder(textLength);
            int cursor = 0;
            int searchLength = _findReplace.FindWhat.Length;

            int loc = _textEditor.Text.IndexOf(_findReplace.FindWhat, sTextCompare);

            while (loc > -1)
            {
                replaced++;
                stringBuilder.Append(_textEditor.Text, cursor, loc - cursor);
                stringBuilder.Append(_findReplace.ReplaceWith);
                cursor = loc + searchLength;
                // The search resumes after the old match in the original text, so replacement text
                // is never searched again.
                loc = _textEditor.Text.IndexOf(_findReplace.FindWhat, cursor, sTextCompare);
            }

            stringBuilder.Append(_textEditor.Text, cursor, textLength - cursor);

            _textEditor.Document.Replace(0, _textEditor.Document.TextLength, stringBuilder.ToString());
            MessageBox.Show(replaced + " occurrences were replaced", "Replace All");
        }

        /// <summary>
        /// Unless the selection is a match, the first press only selects the next match, so the
        /// user sees it before a later press overwrites it.
        /// </summary>
        private void _findReplace_Replace(object sender, EventArgs e)
        {
            if (_textEditor.SelectionLength > 0 && string.Equals(_textEditor.SelectedText, _findReplace.FindWhat, _findReplace.MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase))
            {
                _textEditor.SelectedText = _findReplace.ReplaceWith;
                Search(false);
            }
            else
            {
                Search(false);
            }
        }

        private void _findReplace_FindNext(object sender, EventArgs e)
        {
            Search(false);
        }

        /// <summary>
        /// Selects the next match and scrolls to it, wrapping around the document, and returns true
        /// if it found one. replaceAll only suppresses the not-found message; every caller in this
        /// class passes false.
        /// </summary>
        private bool Search(bool replaceAll)
        {
            int start = _textEditor.SelectionStart;
            int length = _textEditor.SelectionLength;

            if (_findReplace.Direction == FindDirection.Down)
            {
                // Searching from the end of the selection skips the current match. In "ab ab" with
                // 0-2 selected the search finds 3; from 3-5 it finds nothing, so the wrap from 0
                // selects 0 again.
                int searchStart = start + length;

                int index = _findReplace.MatchCase ? _textEditor.Text.IndexOf(_findReplace.FindWhat, searchStart) : _textEditor.Text.IndexOf(_findReplace.FindWhat, searchStart, StringComparison.CurrentCultureIgnoreCase);

                if (index > -1)
                {
                    _textEditor.Select(index, _findReplace.FindWhat.Length);
                    TextLocation tl = _textEditor.Document.GetLocation(index);
                    _textEditor.ScrollTo(tl.Line, tl.Column);
                    return true;
                }
                // Wraps to the top of the text.
                index = _findReplace.MatchCase ? _textEditor.Text.IndexOf(_findReplace.FindWhat, 0) : _textEditor.Text.IndexOf(_findReplace.FindWhat, 0, StringComparison.CurrentCultureIgnoreCase);
                if (index > -1)
                {
                    _textEditor.Select(index, _findReplace.FindWhat.Length);
                    TextLocation tl = _textEditor.Document.GetLocation(index);
                    _textEditor.ScrollTo(tl.Line, tl.Column);
                    return true;
                }
                if (!replaceAll) MessageBox.Show("Could not find " + _findReplace.FindWhat);
            }
            else
            {
                // The match must end before the selection, so a one-character match is not found again.
                int searchStart = start - 1;
                // A start of 0 gives -1 here, so the search goes straight to the wrap from the
                // end.
                int index = searchStart < 0 ? -1 : _findReplace.MatchCase ? _textEditor.Text.LastIndexOf(_findReplace.FindWhat, searchStart, StringComparison.CurrentCulture) : _textEditor.Text.LastIndexOf(_findReplace.FindWhat, searchStart, StringComparison.CurrentCultureIgnoreCase);
                if (index > -1)
                {
                    _textEditor.Select(index, _findReplace.FindWhat.Length);
                    TextLocation tl = _textEditor.Document.GetLocation(index);
                    _textEditor.ScrollTo(tl.Line, tl.Column);
                    return true;
                }

                // Wraps to the end of the text.
                index = _findReplace.MatchCase ? _textEditor.Text.LastIndexOf(_findReplace.FindWhat, _textEditor.Text.Length, StringComparison.CurrentCulture) : _textEditor.Text.LastIndexOf(_findReplace.FindWhat, _textEditor.Text.Length, StringComparison.CurrentCultureIgnoreCase);
                if (index > -1)
                {
                    _textEditor.Select(index, _findReplace.FindWhat.Length);
                    TextLocation tl = _textEditor.Document.GetLocation(index);
                    _textEditor.ScrollTo(tl.Line, tl.Column);
                    return true;
                }
                if (!replaceAll) MessageBox.Show("Could not find " + _findReplace.FindWhat);
            }
            return false;
        }

        private void _textEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // The Ctrl state comes from Windows Forms' current modifier keys, not from the WPF
            // event.
            if (e.Key == Key.F && ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control))
            {
                _findReplace.Type = FindReplaceDialogType.Find;
                _findReplace.ShowDialog(this);
                e.Handled = true;
            }
            else if (e.Key == Key.H && ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control))
            {
                _findReplace.Type = FindReplaceDialogType.Replace;
                _findReplace.ShowDialog(this);
                e.Handled = true;
            }
            else if (e.Key == Key.F3)
            {
                if (_findReplace.FindWhat.Trim() != "")
                {
                    _findReplace_FindNext(null, null);
                }
                else
                {
                    _findReplace.Type = FindReplaceDialogType.Find;
                    _findReplace.ShowDialog(this);
                    e.Handled = true;
                }
            }

        }
        private void textEditor_TextChanged(object sender, EventArgs e)
        {
            InvokeTextChanged(e);
        }

        /// <summary>
        /// Item indexes 0 Undo, 2 Cut, 3 Copy, 4 Paste, 5 Delete, 7 Select All, 9 Find, 10 Replace
        /// and 12 Go to Line are relied on by _contextMenu_Opened; separators fill 1, 6, 8 and 11.
        /// </summary>
        private void CreateContextMenu()
        {
            _contextMenu = new ContextMenu();
            _contextMenu.Opened += new RoutedEventHandler(_contextMenu_Opened);

            var menuItemUndo = new MenuItem();
            menuItemUndo.Header = "Undo";
            menuItemUndo.Click += new RoutedEventHandler(menuItemUndo_Click);
            _contextMenu.Items.Add(menuItemUndo);

            var separator = new Separator();
            _contextMenu.Items.Add(separator);

            var menuItemCut = new MenuItem();
            menuItemCut.Header = "Cut";
            menuItemCut.Click += new RoutedEventHandler(menuItemCut_Click);
            _contextMenu.Items.Add(menuItemCut);

            var menuItemCopy = new MenuItem();
            menuItemCopy.Header = "Copy";
            menuItemCopy.Click += new RoutedEventHandler(menuItemCopy_Click);
            _contextMenu.Items.Add(menuItemCopy);

            var menuItemPaste = new MenuItem();
            menuItemPaste.Header = "Paste";
            menuItemPaste.Click += new RoutedEventHandler(menuItemPaste_Click);
            _contextMenu.Items.Add(menuItemPaste);

            var menuItemDelete = new MenuItem();
            menuItemDelete.Header = "Delete";
            menuItemDelete.Click += new RoutedEventHandler(menuItemDelete_Click);
            _contextMenu.Items.Add(menuItemDelete);

            var separator2 = new Separator();
            _contextMenu.Items.Add(separator2);

            var menuItemSelectAll = new MenuItem();
            menuItemSelectAll.Header = "Select All";
            menuItemSelectAll.Click += new RoutedEventHandler(menuItemSelectAll_Click);
            _contextMenu.Items.Add(menuItemSelectAll);

            var separator3 = new Separator();
            _contextMenu.Items.Add(separator3);

            var menuItemFind = new MenuItem();
            menuItemFind.Header = "Find";
            menuItemFind.Click += new RoutedEventHandler(menuItemFind_Click);
            _contextMenu.Items.Add(menuItemFind);

            var menuItemReplace = new MenuItem();
            menuItemReplace.Header = "Replace";
            menuItemReplace.Click += new RoutedEventHandler(menuItemReplace_Click);
            _contextMenu.Items.Add(menuItemReplace);

            var separator4 = new Separator();
            _contextMenu.Items.Add(separator4);

            var menuItemGoto = new MenuItem();
            menuItemGoto.Header = "Go to Line...";
            menuItemGoto.Click += new RoutedEventHandler(menuItemGoto_Click);
            _contextMenu.Items.Add(menuItemGoto);

            _textEditor.ContextMenu = _contextMenu;
        }

        /// <summary>
        /// Builds a modal Windows Forms prompt. value is both the initial text of the box and the
        /// result. Returns OK, or Cancel when the prompt is closed with Cancel, Esc or its close box.
        /// </summary>
        private static System.Windows.Forms.DialogResult InputBox(string title, string promptText, ref string value)
        {
            var form = new System.Windows.Forms.Form();

            var label = new System.Windows.Forms.Label();
            var textBox = new System.Windows.Forms.TextBox();
            var buttonOk = new System.Windows.Forms.Button();
            var buttonCancel = new System.Windows.Forms.Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            // The text box stretches with the form's width, and the buttons stay at its
            // bottom-right corner.
            textBox.Anchor |= System.Windows.Forms.AnchorStyles.Right;
            buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new System.Windows.Forms.Control[] { label, textBox, buttonOk, buttonCancel });
            // Widens the form to the auto-sized label plus 10 pixels, but never below 300, e.g. a
            // label ending at 250 gives 300 and one ending at 400 gives 410.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            var result = form.ShowDialog();

            // Read even after Cancel; the caller decides from the result.
            value = textBox.Text;
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            form.Dispose();
            return result;
        }

        private void menuItemGoto_Click(object sender, RoutedEventArgs e)
        {
            GoTo();
        }

        /// <summary>
        /// Proposes the last line as the default and shows the valid range in the prompt; GoToLine
        /// checks that range, and any exception is reported in a message box.
        /// </summary>
        public void GoTo()
        {
            try
            {
                string value = _textEditor.LineCount.ToString();
                if (InputBox("Go to Line...", @"Line number (1 - " + _textEditor.LineCount + ")", ref value) != System.Windows.Forms.DialogResult.OK) return;
                int lineNo;
                if (int.TryParse(value, out lineNo))
                {
                    GoToLine(lineNo);
                }
                else
                {
                    MessageBox.Show(value + " is not a line number");
                }


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, ex.GetType().ToString());
            }
        }

        public void GoToLine(int lineNum)
        {
            // Lines are 1-based, so valid numbers run from 1 to LineCount.
            if (lineNum > 0 && lineNum <= _textEditor.LineCount)
            {
                _textEditor.ScrollToLine(lineNum);
                // Scrolls first, then places the caret at the start of the requested line.
                _textEditor.CaretOffset = _textEditor.Document.GetOffset(lineNum, 0);
            }
            else
            {
                MessageBox.Show(lineNum + " must be between 1 and " + _textEditor.LineCount); 
            }
        }

        private void menuItemReplace_Click(object sender, RoutedEventArgs e)
        {
            Replace();
        }

        public void Replace()
        {
            _findReplace.Type = FindReplaceDialogType.Replace;
            _findReplace.ShowDialog(this);
        }

        private void menuItemFind_Click(object sender, RoutedEventArgs e)
        {
            Find();
        }

        public void Find()
        {
            _findReplace.Type = FindReplaceDialogType.Find;
            _findReplace.ShowDialog(this);
        }

        /// <summary>
        /// Sets each item's enabled state from the editor every time the menu opens; Find, Replace
        /// and Go to Line are never disabled.
        /// </summary>
        void _contextMenu_Opened(object sender, RoutedEventArgs e)
        {
            ((MenuItem)_contextMenu.Items[0]).IsEnabled = _textEditor.CanUndo;

            // Cut, Copy and Delete need a selection.
            if (_textEditor.SelectionLength > 0)
            {
                ((MenuItem)_contextMenu.Items[2]).IsEnabled = true;
                ((MenuItem)_contextMenu.Items[3]).IsEnabled = true;
                ((MenuItem)_contextMenu.Items[5]).IsEnabled = true;
            }
            else
            {
                ((MenuItem)_contextMenu.Items[2]).IsEnabled = false;
                ((MenuItem)_contextMenu.Items[3]).IsEnabled = false;
                ((MenuItem)_contextMenu.Items[5]).IsEnabled = false;
            }
            ((MenuItem)_contextMenu.Items[4]).IsEnabled = System.Windows.Forms.Clipboard.ContainsText();
            ((MenuItem)_contextMenu.Items[7]).IsEnabled = _textEditor.SelectionLength != _textEditor.Text.Length;
        }

        private void menuItemSelectAll_Click(object sender, RoutedEventArgs e)
        {
            _textEditor.SelectAll();
        }

        /// <summary>
        /// Removes the selection from the document without touching the clipboard.
        /// </summary>
        private void menuItemDelete_Click(object sender, RoutedEventArgs e)
        {
            int start = _textEditor.SelectionStart;
            int length = _textEditor.SelectionLength;
            if (start > -1 && length > 0)
            {
                _textEditor.Document.Remove(start, length);
            }
        }

        private void menuItemPaste_Click(object sender, RoutedEventArgs e)
        {
            _textEditor.Paste();
        }

        private void menuItemCopy_Click(object sender, RoutedEventArgs e)
        {
            _textEditor.Copy();
        }

        private void menuItemCut_Click(object sender, RoutedEventArgs e)
        {
            _textEditor.Cut();
        }

        void menuItemUndo_Click(object sender, RoutedEventArgs e)
        {
            _textEditor.Undo();
        }

        /// <summary>
        /// Public wrappers let a host's own menus or toolbars reach the editor; CanUndo and CanRedo
        /// can drive their enabled state.
        /// </summary>
        public void Paste()
        {
            _textEditor.Paste();
        }

        public void Copy()
        {
            _textEditor.Copy();
        }

        public void Cut()
        {
            _textEditor.Cut();
        }

        public void Undo()
        {
            _textEditor.Undo();
        }

        public void Redo()
        {
            _textEditor.Redo();
        }

        public bool CanUndo => _textEditor.CanUndo;

        public bool CanRedo => _textEditor.CanRedo;
    }
}
