// Stand-in for AvalonEdit's TextDocument and TextLocation: offsets, lines and edits on the text of
// the stand-in editor's text box. Lines and columns count from 1.
using System;
using System.Windows.Controls;

namespace ICSharpCode.AvalonEdit.Document
{
    public struct TextLocation
    {
        public TextLocation(int line, int column)
        {
            Line = line;
            Column = column;
        }

        public int Line { get; }

        public int Column { get; }
    }

    public class TextDocument
    {
        private readonly TextBox _textBox;

        internal TextDocument(TextBox textBox)
        {
            _textBox = textBox;
        }

        public int TextLength => _textBox.Text.Length;

        public TextLocation GetLocation(int offset)
        {
            string before = _textBox.Text.Substring(0, offset);
            return new TextLocation(before.Split('\n').Length, offset - before.LastIndexOf('\n'));
        }

        /// <summary>
        /// A column of 0 or less gives the line's start.
        /// </summary>
        public int GetOffset(int line, int column)
        {
            string text = _textBox.Text;
            int offset = 0;
            for (int i = 1; i < line; i++)
            {
                offset = text.IndexOf('\n', offset) + 1;
            }
            return offset + Math.Max(column - 1, 0);
        }

        /// <summary>
        /// Edits through the text box, so the change can be undone.
        /// </summary>
        public void Replace(int offset, int length, string text)
        {
            _textBox.Select(offset, length);
            _textBox.SelectedText = text;
        }

        public void Remove(int offset, int length)
        {
            Replace(offset, length, "");
        }
    }
}
