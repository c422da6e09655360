// Stand-in for AvalonEdit's TextEditor: a WPF Control whose editing is done by a WPF TextBox that
// it hosts. ShowLineNumbers and SyntaxHighlighting keep what is set; no line numbers or colours
// are drawn.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : ContentControl
    {
        private readonly TextBox _textBox = new TextBox();

        public TextEditor()
        {
            _textBox.AcceptsReturn = true;
            _textBox.AcceptsTab = true;
            _textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            _textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // The editor's own ContextMenu is shown in place of the text box's built-in one.
            _textBox.SetBinding(ContextMenuProperty, new Binding("ContextMenu") { Source = this });
            _textBox.TextChanged += (sender, e) => TextChanged?.Invoke(this, EventArgs.Empty);
            Document = new TextDocument(_textBox);
            Content = _textBox;
        }

        public event EventHandler TextChanged;

        public TextDocument Document { get; }

        public bool ShowLineNumbers { get; set; }

        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; }
        }

        public bool WordWrap
        {
            get { return _textBox.TextWrapping == TextWrapping.Wrap; }
            set { _textBox.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap; }
        }

        public int SelectionStart => _textBox.SelectionStart;

        public int SelectionLength => _textBox.SelectionLength;

        public string SelectedText
        {
            get { return _textBox.SelectedText; }
            set { _textBox.SelectedText = value; }
        }

        public int CaretOffset
        {
            get { return _textBox.CaretIndex; }
            set { _textBox.CaretIndex = value; }
        }

        /// <summary>
        /// Only '\n' splits lines here, so text that breaks lines with a lone '\r' counts as one
        /// line, whereas AvalonEdit also counts '\r' and "\r\n" as line breaks.
        /// </summary>
        public int LineCount => Text.Split('\n').Length;

        public bool CanUndo => _textBox.CanUndo;

        public bool CanRedo => _textBox.CanRedo;

        public void Select(int start, int length)
        {
            _textBox.Select(start, length);
        }

        public void SelectAll()
        {
            _textBox.SelectAll();
        }

        public void Copy()
        {
            _textBox.Copy();
        }

        public void Cut()
        {
            _textBox.Cut();
        }

        public void Paste()
        {
            _textBox.Paste();
        }

        public void Undo()
        {
            _textBox.Undo();
        }

        public void Redo()
        {
            _textBox.Redo();
        }

        public void ScrollToLine(int line)
        {
            ScrollTo(line, 0);
        }

        public void ScrollTo(int line, int column)
        {
            _textBox.ScrollToLine(_textBox.GetLineIndexFromCharacterIndex(Document.GetOffset(line, column)));
        }

        public void Load(string fileName)
        {
            Text = File.ReadAllText(fileName);
        }

        public void Save(string fileName)
        {
            // This always writes UTF-8 without a byte order mark, whereas AvalonEdit saves in the
            // encoding it detected on Load and clears IsModified.
            File.WriteAllText(fileName, Text);
        }
    }
}
