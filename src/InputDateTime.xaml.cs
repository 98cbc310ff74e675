/*
 * Modal dialog for entering an optional date and time. ShowInputDialog seeds the dateTime
 * dependency property from the caller's value, shows the window modally and copies the property
 * back through the ref argument only when OK closes it; Cancel or any other close leaves the
 * caller's value as it was.
 */
using JSON.GTA.ControlLibrary;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// InputDateTime.xaml 的交互逻辑
    /// </summary>
    public partial class InputDateTime : BaseWindow
    {
        public InputDateTime()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Null stands for no date, and it is also the registered default.
        /// </summary>
        public DateTime? dateTime
        {
            get { return (DateTime?)GetValue(dateTimeProperty); }
            set { SetValue(dateTimeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for dateTime.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty dateTimeProperty =
            DependencyProperty.Register("dateTime", typeof(DateTime?), typeof(InputDateTime), new PropertyMetadata(null));

        /// <summary>
        /// 显示日期时间输入框
        /// </summary>
        public static bool ShowInputDialog(string title, ref DateTime? value)
        {
            InputDateTime dlg = new InputDateTime();
            dlg.Title = title;
            dlg.dateTime = value;
            // ShowDialog returns bool?, so comparing with true treats both false and null (closed
            // without a result) as cancelled.
            if (dlg.ShowDialog() == true)
            {
                value = dlg.dateTime;
                return true;
            }
            return false;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it and becomes the value ShowDialog
            // returns.
            this.DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Gives the same result as closing the window, so ShowInputDialog returns false and
            // the ref value stays unchanged.
            this.DialogResult = false;
        }
    }
}
