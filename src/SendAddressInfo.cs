/*
 * Bindable sender address for an order, made of ten string properties. Each setter raises
 * PropertyChanged under its own name only when the value differs. The indexer serves
 * IDataErrorInfo, and Error calls it for its single rule, so both report the same post-code
 * message.
 */
using JSON.GTA.Logistics.SFHaiWai.Properties;
using System;
using System.ComponentModel;
using System.Linq;


namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// Sender address with change notification; only the post code is taken into account by the
    /// combined error, which reports it when it is blank.
    /// </summary>
    public class SendAddressInfo : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// The delegate field and its subscribers are excluded from binary serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies subscribers with the given name; being protected virtual, it lets a subclass
        /// observe every change.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Properties
        private string _sendpostCode;
        public string SendPostCode
        {
            get { return _sendpostCode; }
            set
            {
                // Strings compare by value, so assigning an equal string raises nothing, and
                // setting null over null is also silent.
                if (_sendpostCode != value)
                {
                    this._sendpostCode = value;
                    this.OnPropertyChanged("SendPostCode");
                }
            }
        }

        private string _sendCompany;
        public string SendCompany
        {
            get { return _sendCompany; }
            set
            {
                if (_sendCompany != value)
                {
                    this._sendCompany = value;
                    this.OnPropertyChanged("SendCompany");
                }
            }
        }

        private string _sendContact;
        public string SendContact
        {
            get { return _sendContact; }
            set
            {
                if (_sendContact != value)
                {
                    this._sendContact = value;
                    this.OnPropertyChanged("SendContact");
                }
            }
        }

        private string _sendTel;
        public string SendTel
        {
            get { return _sendTel; }
            set
            {
                if (_sendTel != value)
                {
                    this._sendTel = value;
                    this.OnPropertyChanged("SendTel");
                }
            }
        }

        /// <summary>
        /// SendTel and SendMobile are independent, and neither is required here.
        /// </summary>
        private string _sendMobile;
        public string SendMobile
        {
            get { return _sendMobile; }
            set
            {
                if (_sendMobile != value)
                {
                    this._sendMobile = value;
                    this.OnPropertyChanged("SendMobile");
                }
            }
        }

        private string _sendAddress;
        public string SendAddress
        {
            get { return _sendAddress; }
            set
            {
                if (_sendAddress != value)
                {
                    this._sendAddress = value;
                    this.OnPropertyChanged("SendAddress");
                }
            }
        }

        /// <summary>
        /// SendCounty and SendCountry are separate properties with separate notifications, though
        /// their names differ by one letter.
        /// </summary>
        private string _sendCounty;
        public string SendCounty
        {
            get { return _sendCounty; }
            set
            {
                if (_sendCounty != value)
                {
                    this._sendCounty = value;
                    this.OnPropertyChanged("SendCounty");
                }
            }
        }

        private string _sendCountry;
        public string SendCountry
        {
            get { return _sendCountry; }
            set
            {
                if (_sendCountry != value)
                {
                    this._sendCountry = value;
                    this.OnPropertyChanged("SendCountry");
                }
            }
        }

        private string _sendCity;
        public string SendCity
        {
            get { return _sendCity; }
            set
            {
                if (_sendCity != value)
                {
                    this._sendCity = value;
                    this.OnPropertyChanged("SendCity");
                }
            }
        }

        /// <summary>
        /// No property is derived from another, so changing country, province or city triggers no
        /// other updates.
        /// </summary>
        private string _sendProvince;
        public string SendProvince
        {
            get { return _sendProvince; }
            set
            {
                if (_sendProvince != value)
                {
                    this._sendProvince = value;
                    this.OnPropertyChanged("SendProvince");
                }
            }
        }

        #endregion
        /// <summary>
        /// Builds an array of column messages, drops blank ones and joins the rest with new lines;
        /// with the post code filled the result is empty.
        /// </summary>
        public string Error
        {
            get 
            {
                var infos = new string[]
                {
                    this["SendPostCode"]
                };
                return string.Join(Environment.NewLine, infos.Where(n => !string.IsNullOrWhiteSpace(n)));
            }
        }

        /// <summary>
        /// Any column other than SendPostCode, including every other address field, yields an empty
        /// string, so those fields never show an error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // A blank post code is reported, which makes Error non-empty and the address invalid.
                if (columnName == "SendPostCode" && string.IsNullOrWhiteSpace(this.SendPostCode))
                {
                    // A post code of only spaces counts as blank and gets this message too.
                    return Resources.SendPostCodeNotNull;
                }
                // Consumers of IDataErrorInfo read an empty string as valid.
                return string.Empty;
            }
        }
    }
}
