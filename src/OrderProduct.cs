/*
 * Editable order line item built from a LogisticsProduct2, with defaults for a missing declared
 * weight and value. Every setter raises PropertyChanged only when the value changes. The indexer
 * runs the IDataErrorInfo checks one column at a time. Error combines only the DiPickName, Count
 * and Amount checks, so Name, EName and HsCode problems show per column but leave Error empty.
 */
using JSON.GTA.API.Contract;
using JSON.GTA.Logistics.SFHaiWai.Properties;
using System;
using System.ComponentModel;
using System.Linq;

namespace JSON.GTA.Logistics.SFHaiWai
{
    /// <summary>
    /// 产品详细类
    /// </summary>
    public class OrderProduct:INotifyPropertyChanged,IDataErrorInfo
    {
        /// <summary>
        /// Currency, unit and origin are fixed to USD, 件 and CN whatever the product holds; HsCode
        /// is not set and stays null.
        /// </summary>
        public OrderProduct(LogisticsProduct2 product)
        {
            this.Name = product.TradeNameCn;
            this.EName = product.TradeNameEn;
            this.Count = product.Quantity;
            // A missing declared weight becomes 0.1; otherwise it is rounded to three decimals,
            // e.g. 1.23456 becomes 1.235.
            this.Weight = product.DeclareWeight==null?0.1:Math.Round(Convert.ToDouble(product.DeclareWeight), 3);
            // A missing declared value becomes 2, which passes the Amount check; a present value
            // is kept to ten decimals, so 0.01 is carried through and then fails that check.
            this.Amount = product.DeclareValue == null ? 2:Math.Round(Convert.ToDouble(product.DeclareValue), 10);
            this.Currency = CurrencyCode.USD;
            this.Unit = UnitCode.件;
            this.SourceArea = "CN";
            // Joins SKU code and SKU properties with a pipe, e.g. A1 and Red give A1|Red; a null
            // part becomes empty, giving A1|.
            this.DiNote = string.Join("|", new string[] { product.SkuCode, product.SkuProperties });
            this.DiPickName = product.SkuCode;
        }

        /// <summary>
        /// The attribute targets the event's backing field, so subscribers are skipped by binary
        /// serialization.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name passed must match the property name exactly for listeners to pick up the
        /// change.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string diNote;
        /// <summary>
        /// 商品编码|商品属性
        /// </summary>
        public string DiNote {
            get { return diNote;}
            set {
                // The inequality check keeps repeated assignments of the same value from raising
                // PropertyChanged; every setter below follows this pattern.
                if (diNote != value)
                {
                    this.diNote = value;
                    this.OnPropertyChanged("DiNote");
                }
            }
        }
        private string diPickName;
        /// <summary>
        /// 商品编码
        /// </summary>
        public string DiPickName
        {
            get { return diPickName; }
            set
            {
                if (diPickName != value)
                {
                    this.diPickName = value;
                    this.OnPropertyChanged("DiPickName");
                }
            }
        }

        private string _name;
        private string _ename;
        private int _count;
        private UnitCode _unit;
        private double _weight;
        private double _amount;
        private CurrencyCode _currency;
        private string _sourceArea;
        private string _hsCode;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    this._name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        public string EName
        {
            get { return _ename; }
            set
            {
                if (_ename != value)
                {
                    this._ename = value;
                    this.OnPropertyChanged("EName");
                }
            }
        }

        public int Count
        {
            get { return _count; }
            set
            {
                if (_count != value)
                {
                    this._count = value;
                    this.OnPropertyChanged("Count");
                }
            }
        }

        public UnitCode Unit
        {
            get { return _unit; }
            set
            {
                if (_unit != value)
                {
                    this._unit = value;
                    OnPropertyChanged("Unit");
                }
            }
        }

        public double Weight
        {
            get { return _weight; }
            set
            {
                if (_weight != value)
                {
                    this._weight = value;
                    OnPropertyChanged("Weight");
                }
            }
        }

        public double Amount
        {
            get { return _amount; }
            set
            {
                if (_amount != value)
                {
                    this._amount = value;
                    OnPropertyChanged("Amount");
                }
            }
        }

        public CurrencyCode Currency
        {
            get { return _currency; }
            set
            {
                if (_currency != value)
                {
                    this._currency = value;
                    OnPropertyChanged("Currency");
                }
            }
        }

        public string SourceArea
        {
            get { return _sourceArea; }
            set
            {
                if (_sourceArea != value)
                {
                    this._sourceArea = value;
                    OnPropertyChanged("SourceArea");
                }
            }
        }

        public string HsCode
        {
            get { return _hsCode; }
            set
            {
                if (_hsCode != value)
                {
                    this._hsCode = value;
                    OnPropertyChanged("HsCode");
                }
            }
        }

        /// <summary>
        /// Runs the three included column checks in a fixed order and joins the non-blank messages
        /// with new lines; the result is empty when all three pass.
        /// </summary>
        public string Error
        {
            get {
                var infos = new string[]
                {
                    this["DiPickName"],
                    this["Count"],
                    this["Amount"]
                };
                return string.Join(Environment.NewLine, infos.Where(n => !string.IsNullOrWhiteSpace(n)));
            }
        }

        public string this[string columnName]
        {
            get {
                switch (columnName)
                {
                    // EName is required and at most 50 characters; the blank test comes first, so
                    // Length is never read on null.
                    case "EName":
                        if (string.IsNullOrWhiteSpace(this.EName ))
                            return Resources.ProductEname;
                        if (this.EName.Length > 50)
                            return Resources.ProductEnameLength;
                        break;
                    // Name is optional; only a non-blank value longer than 25 characters is
                    // reported.
                    case "Name":
                        if (!string.IsNullOrWhiteSpace(this.Name) && this.Name.Length > 25)
                            return Resources.ProductNameLength;
                        break;
                    // DiPickName, set from the SKU code, must be non-blank and at most 30
                    // characters; the length message is formatted with a fixed field label.
                    case "DiPickName":
                        if (string.IsNullOrWhiteSpace(this.DiPickName))
                            return Resources.NotNull;
                        if (this.DiPickName.Length > 30)
                            return string.Format(Resources.ContentLength,"商家编码");
                        break;
                    case "Count":
                        // Count must be at least 1, so zero and negative quantities fail.
                        if (this.Count < 1)
                            return Resources.ProductCount;
                        break;
                    case "Amount":
                        // The bound is inclusive: an amount of exactly 0.01 is rejected, while
                        // 0.011 passes.
                        if (this.Amount <= 0.01)
                            return Resources.ProductAmount;
                        break;
                    case "HsCode":
                        // HsCode may be null or empty; only a value longer than 10 characters is
                        // reported.
                        if (this.HsCode!=null&&this.HsCode.Length > 10)
                            return Resources.HsCodeLength;
                        break;
                    default:
                        break;
                }
                // Columns without a rule, and values that pass, report an empty string, which
                // IDataErrorInfo reads as no error.
                return string.Empty;
            }
        }
    }

}
