using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Editor
{
    /// <summary>
    /// The code box: keeps the caret in view of the surrounding viewer and has its own edit history.
    /// </summary>
    public class CustomTextBox : TextBox
    {
        /// <summary>
        /// The viewer around the box, set by MainWindow.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        readonly AutoStack<string> undo = new AutoStack<string>(100);
        readonly AutoStack<string> redo = new AutoStack<string>(100);
        // The text before the next edit.
        string snapshot = "";

        public CustomTextBox()
        {
            this.AcceptsReturn = true;
            this.AcceptsTab = true;
            this.IsUndoEnabled = false;
        }

        public void SetText(string text)
        {
            this.Restore(text);
            this.undo.Clear();
            this.redo.Clear();
        }

        /// <summary>
        /// Enter types "\r\n"; the calling program gets "\n" between lines, as it was read.
        /// </summary>
        public string GetFormatedText()
        {
            return this.Text.Replace("\r\n", "\n");
        }

        // The snapshot is set first, so that OnTextChanged records no edit for it.
        void Restore(string text)
        {
            this.snapshot = text;
            this.Text = text;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (this.Text != this.snapshot)
            {
                this.undo.Push(this.snapshot);
                this.redo.Clear();
                this.snapshot = this.Text;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.Control && (e.Key == Key.Z || e.Key == Key.Y))
            {
                AutoStack<string> from = e.Key == Key.Z ? this.undo : this.redo;
                AutoStack<string> to = e.Key == Key.Z ? this.redo : this.undo;
                if (from.Count > 0)
                {
                    to.Push(this.Text);
                    this.Restore(from.Pop());
                }
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }

        protected override void OnSelectionChanged(RoutedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (!this.IsLoaded)
                return;
            Rect caret = this.GetRectFromCharacterIndex(this.CaretIndex);
            if (caret.IsEmpty)
                return;

            // Scrolls just enough that the caret's line is in view.
            double top = this.TranslatePoint(caret.TopLeft, this.ScrollOwner).Y;
            double below = top + caret.Height - this.ScrollOwner.ViewportHeight;
            if (top < 0)
                this.ScrollOwner.ScrollToVerticalOffset(this.ScrollOwner.VerticalOffset + top);
            else if (below > 0)
                this.ScrollOwner.ScrollToVerticalOffset(this.ScrollOwner.VerticalOffset + below);
        }
    }
}
