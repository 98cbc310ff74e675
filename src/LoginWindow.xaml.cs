/*
 * Dialog for three account values (customer code, key, token) for the SFHaiWai company, prefilled
 * from and saved back through LogisticsClientHelper as a three-element array. ShowWindow opens it
 * modally from any thread, and OK_Click saves only when all three fields are filled.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SFHaiWai.Properties;
using System;
using System.Windows;
namespace JSON.GTA.Logistics.SFHaiWai
{
    public partial class LoginWindow : BaseWindow
    {
        
        public LoginWindow()
        {
            InitializeComponent();
            // Stored values are used only when exactly three entries exist and the first is
            // non-empty; otherwise the boxes keep their XAML defaults.
            var account = LogisticsClientHelper.Read(LogisticsCompany.SFHaiWai);
            if (account != null && account.Length == 3 && !string.IsNullOrEmpty(account[0]))
            {
                txtCustomerCode.Text = account[0];
                txtAccountKey.Text = account[1];
                txtAccountToken.Text = account[2];
            }

            // Focus goes to the first blank box, so a fully filled form starts on the token.
            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                txtCustomerCode.Focus();
            }
            else if (string.IsNullOrWhiteSpace(txtAccountKey.Text))
            {
                txtAccountKey.Focus();
            }
            else
            {
                txtAccountToken.Focus();
            }
        }

        internal static bool ShowWindow()
        {
            if (ApplicationExt.IsUIThread(Application.Current))
            {
                bool? result = new LoginWindow().ShowDialog();
                return result == true;
            }

            // Off the UI thread the method re-invokes itself through the dispatcher, which then
            // takes the UI-thread branch; Invoke blocks until the dialog closes.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<bool>(LoginWindow.ShowWindow));
        }

        
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtCustomerCode.Text))
            {
                // Only the first empty field is reported per click, and the dialog stays open.
                MessageBoxHelper.ShowMessage(Properties.Resources.UserCodeNotNull);
            }
            else if (string.IsNullOrWhiteSpace(txtAccountKey.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserKeyNotNull);
            }
            else if (string.IsNullOrWhiteSpace(txtAccountToken.Text))
            {
                MessageBoxHelper.ShowMessage(Properties.Resources.UserTokenNotNull);
            }
            else
            {
                // Saved in the order the constructor reads back (code, key, token); setting
                // DialogResult true closes the dialog and makes ShowWindow return true.
                LogisticsClientHelper.Save(LogisticsCompany.SFHaiWai, new string[] { this.txtCustomerCode.Text, this.txtAccountKey.Text, this.txtAccountToken.Text });
                this.DialogResult = true;
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so ShowWindow
            // reports false.
            this.Close();
        }
    }
}
