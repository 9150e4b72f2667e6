/*
 * Works as a text filter around the editor control: all of standard input is read as UTF-8 and
 * loaded into it at startup, the scroll viewer and editor follow the window's size, wheel input is
 * re-raised on the scroll viewer, and on close the editor's formatted text goes to standard
 * output.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.IO;

namespace Editor
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            this.scroll.Focusable = false;
            this.code.Focus();
            this.SizeChanged += OnSizeChange;
            code.ScrollOwner = scroll;

            //使用UTF-8编码从标准输入流读取所有文本
            StreamReader streamReader = new StreamReader(Console.OpenStandardInput(), Encoding.UTF8);
            StringBuilder text = new StringBuilder();
            // ReadLine drops line terminators and a newline is added only between lines, so CRLF
            // becomes LF and a final newline is lost; for example "a\r\nb\n" loads as "a\nb".
            while (!streamReader.EndOfStream)
            {
                string line = streamReader.ReadLine();
                text.Append(line);
                if (!streamReader.EndOfStream)
                {
                    text.Append("\n");
                }
            }
            this.code.SetText(text.ToString());
        }

        private void OnSizeChange(object sender, SizeChangedEventArgs e)
        {
            this.scroll.Margin = new Thickness(0, 0, 0, 0);
            this.scroll.Width = e.NewSize.Width;
            this.scroll.Height = e.NewSize.Height;

            this.code.Margin = new Thickness(0, 0, 0, 0);
            this.code.Width = e.NewSize.Width - 14;
            this.code.Height = e.NewSize.Height - 37;
        }

        private void scroll_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The copy is raised as a bubbling MouseWheel event from the scroll viewer, and the
            // original preview event is left unhandled.
            MouseWheelEventArgs args = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
            args.RoutedEvent = UIElement.MouseWheelEvent;
            args.Source = sender;
            scroll.RaiseEvent(args);
        }

        private void scroll_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            Console.Write(code.GetFormatedText());
        }
    }
}
