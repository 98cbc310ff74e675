// Stand-in for the host program's date and time picker (JSON.GTA.Controls): a text box that reads and
// shows its DateTime, which binds two-way by default.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace JSON.GTA.Controls
{
    public class DateTimePicker : TextBox
    {
        const string Format = "yyyy-MM-dd HH:mm:ss";

        public static readonly DependencyProperty DateTimeProperty =
            DependencyProperty.Register("DateTime", typeof(DateTime?), typeof(DateTimePicker),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDateTimeChanged));

        public DateTime? DateTime
        {
            get { return (DateTime?)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }

        static void OnDateTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var picker = (DateTimePicker)d;
            var value = (DateTime?)e.NewValue;
            var text = value.HasValue ? value.Value.ToString(Format, CultureInfo.CurrentCulture) : string.Empty;
            DateTime shown;
            // Leaves the text alone while it already reads as this value, so typing is not undone.
            if (!(System.DateTime.TryParse(picker.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out shown) && shown == value))
            {
                picker.Text = text;
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            DateTime value;
            if (string.IsNullOrWhiteSpace(Text))
            {
                DateTime = null;
            }
            else if (System.DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
            {
                DateTime = value;
            }
        }
    }
}
