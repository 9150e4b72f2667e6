using System.Windows;
using System.Windows.Controls;

namespace Editor
{
    /// <summary>
    /// The code box: keeps the caret in view of the surrounding viewer.
    /// </summary>
    public class CustomTextBox : TextBox
    {
        /// <summary>
        /// The viewer around the box, set by MainWindow.
        /// </summary>
        public ScrollViewer ScrollOwner { get; set; }

        public CustomTextBox()
        {
            this.AcceptsReturn = true;
            this.AcceptsTab = true;
        }

        public void SetText(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Enter types "\r\n"; the calling program gets "\n" between lines, as it was read.
        /// </summary>
        public string GetFormatedText()
        {
            return this.Text.Replace("\r\n", "\n");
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
