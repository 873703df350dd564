/*
 * Custom dialog window that shows a message with either a single confirm button or a Yes/No pair.
 * Result stays at its default MessageBoxResult.None unless Yes or No is clicked. The confirm and
 * close buttons both leave it None, and callers read Result after the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Installer
{
    /// <summary>
    /// MsgBox.xaml 的交互逻辑
    /// </summary>
    public partial class MsgBox : Window
    {
        private MessageBoxResult result;

        public MessageBoxResult Result
        {
            get { return result; }
            set { result = value; }
        }
        public MsgBox()
        {
            InitializeComponent();
        }

        public MsgBox(string msg, bool getResult = false)
        {
            InitializeComponent();
            txtMsg.Text = msg;
            // Hidden rather than Collapsed keeps the confirm button's layout space while the
            // Yes/No panel shows.
            if (getResult)
            {
                btnConfirm.Visibility = Visibility.Hidden;
                spYesNo.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same as the two-argument constructor, but also replaces the caption text.
        /// </summary>
        public MsgBox(string msg, string caption, bool getResult = false)
        {
            InitializeComponent();
            txtMsg.Text = msg;
            txtCaption.Text = caption;
            if (getResult)
            {
                btnConfirm.Visibility = Visibility.Hidden;
                spYesNo.Visibility = Visibility.Visible;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left button is no longer pressed, which the empty catch
                // absorbs.
                DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void BtnConfirm_CCButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnYes_CCButtonClick(object sender, RoutedEventArgs e)
        {
            this.Result = System.Windows.MessageBoxResult.Yes;
            this.Close();
        }

        private void BtnNo_CCButtonClick(object sender, RoutedEventArgs e)
        {
            this.Result = System.Windows.MessageBoxResult.No;
            this.Close();
        }

        private void BtnClose_CCImageButtonClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
