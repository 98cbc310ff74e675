/*
 * Shows a modal dialog that edits a SendAddressInfo through data binding and closes with true only
 * when the address reports no validation error. The static ShowDialog can be called from any
 * thread: off the UI thread it re-runs itself through the application dispatcher and hands back
 * the dialog result.
 */
using JSON.GTA.ControlLibrary;
using System.Windows;

namespace JSON.GTA.Logistics.SFHaiWai
{
    public partial class AddressInfo : BaseWindow
    {
        private readonly SendAddressInfo _address;
        private AddressInfo(SendAddressInfo address,string title)
        {
            InitializeComponent();
            this.Title = title;
            // The same object is both bound and checked on Save, so validation sees whatever the
            // bindings have written into it.
            mainGrid.DataContext = _address = address;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Any non-blank Error text blocks closing and is shown to the user instead, so the
            // dialog can only end with true when the address is valid.
            string error=_address.Error;
            if (string.IsNullOrWhiteSpace(error))
            {
                this.DialogResult = true;
            }
            else
            {
                MessageBoxHelper.ShowMessage(error);
            }
        }

        private void CancelSavePickup_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public static bool? ShowDialog(SendAddressInfo address,Window owner,string title)
        {
            if (Application.Current.IsUIThread())
            {
                return new AddressInfo(address,title) { Owner = owner }.ShowDialog();
            }
            // Re-enters this same method on the UI thread, where the first branch runs.
            return Application.Current.Dispatcher.Invoke(new System.Func<SendAddressInfo, Window, string, bool?>(ShowDialog), address, owner,title) as bool?;
        }
    }
}
