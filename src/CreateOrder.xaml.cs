/*
 * Lists orders wrapped by ViewModels in a window where they can be reviewed, bulk-edited and
 * submitted. Submitting first checks login and the sender address, offering the AddressInfo dialog
 * to fix an invalid sender. It then runs ViewModels.Submit in the background through ThreadProxy,
 * and a true result offers to drop the submitted orders. Menu handlers apply one entered value
 * across every order or every product line, and the Tag of the clicked MenuItem picks Replace,
 * find-and-replace or an arithmetic operation carried out by the Calc overloads. The window closes
 * with a true result once its order list becomes empty.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.BasicLibrary;
using JSON.GTA.ControlLibrary;
using JSON.GTA.Logistics.SFHaiWai.Properties;
using JSON.GTA.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Logistics.SFHaiWai
{
    public partial class CreateOrder:BaseWindow
    {
        /// <summary>
        /// Holds the order collection and sender address that every handler reads and edits; it is
        /// created once in the constructor.
        /// </summary>
        private ViewModels _viewModels;

        public CreateOrder(ReadOnlyCollection<LogisticsOrder2> datas,ShopType type)
        {
            InitializeComponent();
            DataContext = _viewModels = new ViewModels(this, datas,type);
        }

        /// <summary>
        /// Returns true only when the window ends with DialogResult true, which is set only when
        /// removals empty the order list; Exit closes without a result, which yields false.
        /// </summary>
        public static bool ShowDialog(ReadOnlyCollection<LogisticsOrder2> datas, ShopType type)
        {
            if (Application.Current.IsUIThread())
            {
                var result = new CreateOrder(datas, type).ShowDialog();
                return result == true;
            }
            // When called off the UI thread, this re-invokes itself on the UI thread and unboxes
            // the bool that call returns.
            return (bool)Application.Current.Dispatcher.Invoke(new Func<ReadOnlyCollection<LogisticsOrder2>, ShopType, bool>(ShowDialog), datas, type);
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void SubmitAll_Click(object sender, RoutedEventArgs e)
        {
            // The short-circuit order matters: a failed login skips the address check and the
            // prompt, and an invalid sender the user declines to fix stops the submit.
            if (Helper.ValidationLogin() && VerifyPickup() && MessageBoxHelper.Confirm(Confirms.SubmitAllItems))
            {
                // ToArray hands the background work a snapshot, so rows removed or added
                // afterwards do not change which orders are submitted.
                ThreadProxy.Execute(_viewModels.Submit,_viewModels.Orders.ToArray(), DefaultCallback);
            }
        }

        private void DefaultCallback(ThreadProxyCallbackResult obj)
        {
            // Result is cast straight to bool, so Submit has to return a boolean; only true leads
            // to the removal prompt.
            if ((bool)obj.Result)
            {
                RemoveSubmit();
            }
        }

        private void RemoveSubmit()
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveSubmitted))
            {

                // The matches are copied first because removing items from the collection while
                // the Where query is still enumerating it would break that enumeration.
                foreach (var item in _viewModels.Orders.Where(o => o.IsSubmitted).ToArray())
                {
                    _viewModels.Orders.Remove(item);
                }
                // An empty list ends the dialog with a true result.
                if (_viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void RemoveSubmitted_Click(object sender, RoutedEventArgs e)
        {
            RemoveSubmit();
        }

        private void ResetAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetAllItems))
            {
                foreach (var orderModel in _viewModels.Orders)
                {
                    orderModel.reset();
                }
            }
        }

        private void SetAccount_Click(object sender, RoutedEventArgs e)
        {
            LoginWindow.ShowWindow();
        }

        private void RemoveSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.RemoveCurrentItem))
            {
                // The row's button carries its order in Tag.
                var data = ((Button)sender).Tag as SFOrder;
                _viewModels.Orders.Remove(data);
                if (_viewModels.Orders.Count == 0)
                {
                    this.DialogResult = true;
                }
            }
        }

        private void ResetSingle_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBoxHelper.Confirm(Confirms.ResetCurrentItem))
            {
                var data = ((Button)sender).Tag as SFOrder;
                // The null check skips a Tag that is not an SFOrder.
                if (data != null) data.reset();
            }
        }

        private void SubmitSingle_Click(object sender, RoutedEventArgs e)
        {
            if (Helper.ValidationLogin() && VerifyPickup() && MessageBoxHelper.Confirm(Confirms.SubmitCurrentItem))
            {
                var data = ((Button)sender).Tag as SFOrder;
                // This uses the same callback as Submit All, so success here also offers to remove
                // every submitted order, not just this row.
                ThreadProxy.Execute(_viewModels.Submit, data, DefaultCallback);
            }
        }

        private void ExpressType_Click(object sender, RoutedEventArgs e)
        {
            _viewModels.MappingWays();
        }

        private bool PickupSetter()
        {
            // Saving only follows a confirmed dialog; any other outcome calls LoadPickupAddress
            // instead and returns false, which stops the submit.
            if (AddressInfo.ShowDialog(_viewModels.Sender, this, "发件人地址信息配置")==true)
            {
                _viewModels.SavePickupAddress();
                return true;
            }
            _viewModels.LoadPickupAddress();
            return false;
        }

        private bool VerifyPickup()
        {
            var error=_viewModels.Sender.Error;

            // The check passes at once when there is no error. Otherwise it passes only if the
            // user agrees to configure the address and confirms the dialog, and that dialog's Save
            // itself requires an empty error.
            return string.IsNullOrWhiteSpace(error) || (MessageBoxHelper.ConfirmYesNo(string.Format(Properties.Resources.WarehouseOrderSenderInvalidIsConfig, error), this) && PickupSetter());
        }

        private void WeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            double weight = 0;
            // The entered weight is written to every product line of every order, replacing each
            // line's own value.
            if (InputDialog.ShowInputDialog(Properties.Resources.WeightSetAsTitle, ref weight))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.ContainProduct)
                    {
                        product.Weight = weight;
                    }
                }
            }
        }

        private void SumWeightSetAs_Click(object sender, RoutedEventArgs e)
        {
            double sumWeight = 0;
            if (InputDialog.ShowInputDialog(Properties.Resources.SumWeightSetAsTitle, ref sumWeight))
            {
                foreach (var item in _viewModels.Orders)
                {
                    // This sets each order's total directly and leaves the per-product weights
                    // untouched.
                    item.TotalWeight = sumWeight;
                }
            }
        }

        private void DeclareNameSetAsCN_Click(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the menu item actually clicked. A Tag of "Replace" writes one
            // value into every product Name; any other tag opens FindAndReplace and passes each
            // Name through Executed.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string title = string.Empty; 
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareCnNameSetAsTitle, ref title))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.Name = title;
                        }
                    }
                }
            }
            else
            {
                var fr = new FindAndReplace {Owner = this};
                if (fr.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.Name = fr.Executed(product.Name);
                        }
                    }
                }
            }
        }

        private void DeclareNameSetAs_Click(object sender, RoutedEventArgs e)
        {
            // This has the same two modes as the Name handler above, applied to EName.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string title = String.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.DeclareEnNameSetAsTitle, ref title))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.EName = title;
                        }
                    }
                }
            }
            else
            {
                var fr = new FindAndReplace { Owner = this };
                if (fr.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.EName = fr.Executed(product.EName);
                        }
                    }
                }
            }
        }

        private void DeclarePiecesSetAs_Click(object sender, RoutedEventArgs e)
        {
            // The Tag names the operation for both Calc and Converter; a Tag matching none of them
            // leaves every count unchanged.
            var strType = ((MenuItem) e.OriginalSource).Tag as string;
            int count = 0;

            if (InputDialog.ShowInputDialog(string.Format( Properties.Resources.DeclarePiecesTitleFormat ,Converter(strType)), ref count))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.ContainProduct)
                    {
                        // Example: a Count of 3 with Subtract 5 gives -2, which is raised to 1, so
                        // every product keeps at least one piece; Replace with 0 also ends as 1.
                        var c = Calc(product.Count,count,strType);
                        if (c < 1)
                        {
                            product.Count=1;
                        }
                        else
                        {
                            product.Count=c;
                        }
                    }
                }
            }
        }

        private void DeclarePriceSetAs_Click(object sender, RoutedEventArgs e)
        {
            var strType = ((MenuItem)e.OriginalSource).Tag as string;
            double price = 0;

            if (InputDialog.ShowInputDialog(string.Format(Properties.Resources.DeclarePriceTitleFormat, Converter(strType)), ref price))
            {
                foreach (var item in _viewModels.Orders)
                {
                    foreach (var product in item.ContainProduct)
                    {
                        // Amounts go through the double overload, so they are rounded to two
                        // digits for every operation except Replace.
                        product.Amount= Calc(product.Amount,price,strType);
                    }
                }
            }
        }

        /// <summary>
        /// Integer overload used for piece counts. Divide truncates, so 7 divided by 2 gives 3, and
        /// a zero divisor throws DivideByZeroException, which the catch turns into the unchanged
        /// source. Unknown operation names also return the source.
        /// </summary>
        private int Calc(int source ,int value,string type)
        {
            switch (type)
            {
                case "Add": return source + value;
                case "Subtract": return source - value;
                case "Multiply": return source * value;
                case "Divide":
                    {
                        try
                        {
                            return source / value;
                        }
                        catch
                        {
                            return source;
                        }
                    }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Rounds each arithmetic result to the given number of digits, two by default. "Replace"
        /// returns the entered value without rounding. Dividing by zero throws no exception for
        /// doubles, so a zero divisor is tested and keeps the original value.
        /// </summary>
        private double Calc(double source, double value, string type,int digits = 2)
        {
            switch (type)
            {
                case "Add": return Math.Round(source + value, digits);
                case "Subtract": return Math.Round(source - value, digits);
                case "Multiply":return Math.Round(source * value, digits);
                case "Divide":
                    {
                        try
                        {
                            // Example: an Amount of 10 divided by 3 gives 3.33.
                            return value == 0 ? source : Math.Round(source / value, digits);
                        }
                        catch
                        {
                            return source;
                        }
                    }
                case "Replace": return value;
                default: return source;
            }
        }

        /// <summary>
        /// Maps the operation tag to a localized label for the input dialog title; an unknown tag
        /// gives null, which string.Format prints as empty text.
        /// </summary>
        private string Converter(string type)
        {
            switch (type)
            {
                case "Add": return Properties.Resources.AddTitle;
                case "Subtract": return Properties.Resources.SubtractTitle;
                case "Multiply": return Properties.Resources.MultiplyTitle;
                case "Divide": return Properties.Resources.DivideTitle;
                case "Replace": return Properties.Resources.ReplaceTitle;
                default: return null;
            }
        }

        private void HsCode_Click(object sender, RoutedEventArgs e)
        {
            // This offers the same Replace or find-and-replace choice as the name handlers,
            // applied to HsCode.
            if (((MenuItem)e.OriginalSource).Tag.ToString() == "Replace")
            {
                string title = String.Empty;
                if (InputDialog.ShowInputDialog(Properties.Resources.HsCodeSetAsTitle, ref title))
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.HsCode = title;
                        }
                    }
                }
            }
            else
            {
                var fr = new FindAndReplace { Owner = this };
                if (fr.ShowDialog() == true)
                {
                    foreach (var item in _viewModels.Orders)
                    {
                        foreach (var product in item.ContainProduct)
                        {
                            product.HsCode = fr.Executed(product.HsCode);
                        }
                    }
                }
            }
        }


        private void Tel_Click(object sender, RoutedEventArgs e)
        {
            var menu = ((MenuItem)e.OriginalSource);
            // Both modes act only on orders whose Tel is shorter than six characters: Clear
            // empties it and Fill copies Mobile into it. Any other Tag does nothing.
            if (menu.Tag.ToString() == "Clear")
            {
                foreach (var item in _viewModels.Orders.Where(t => t.Tel.Length < 6))
                {
                    item.Tel = string.Empty;
                }
            }
            else if (menu.Tag.ToString() == "Fill")
            {
                foreach (var item in _viewModels.Orders.Where(t => t.Tel.Length < 6))
                {
                    item.Tel = item.Mobile;
                }
            }
        }

        private void IsReturns_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the other menu handlers, this reads Tag from sender, the MenuItem the handler
            // is attached to, rather than from OriginalSource.
            var ent=sender as MenuItem;
            var val = ent.Tag as string;
            foreach (var item in this._viewModels.Orders)
            {
                // Every order gets the first IsReturns option whose Value equals the tag, or the
                // default value when none matches.
                item.IsReturn =_viewModels.IsReturns.FirstOrDefault(s => s.Value == val);
            }
        }
    }
}
