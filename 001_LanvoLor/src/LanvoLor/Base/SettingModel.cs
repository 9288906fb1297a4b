/*
 * A bindable item pairing display Text with an integer Value and an Index; each setter raises
 * change notification through ModelBase only when the new value differs, so assigning the same
 * value again notifies nothing.
 */
using System;

namespace LanvoLor.Base
{
    public class SettingModel : ModelBase
    {
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                if (this._Text != value)
                {
                    this._Text = value;
                    base.OnPropertyChanged("Text");
                }
            }
        }

        public int Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Makes the item show its caption wherever it is converted to a string; if Text has been
        /// set to null this throws NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return this.Text.ToString();
        }

        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                if (_Index != value)
                {
                    _Index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

        private string _Text = string.Empty;
        private int _Value = 0;
        private int _Index = 0;
    }

}
