/*
 * Holds the button-settings page as bindable properties: function button enable, function button
 * beep, power button lamp, the SOLVIMEX buttons and a default-function support state. Value
 * setters skip unchanged input, call OnPropertyChanged and, for most items, set ApplyButtonEnable
 * on the shared MainWindowViewModel instance. The power button lamp setter also copies the new
 * value into AdvancedViewModel's InfoModel. SOLVIMEXButtonModel describes one button: its own list
 * of default functions, the selected function and three text fields, which are cleared whenever
 * the selected function changes. Clone builds a new button from these fields in an order that
 * keeps the copied text.
 */
using System;
using System.Collections.ObjectModel;
using LanvoLor.Base;
using EltaLin;
using LanvoLor.ViewModel;
using System.Windows;

namespace LanvoLor.Model
{
	#region ---1、ButtonSettingModel类---
    /// <summary>
    /// 按键设置菜单
    /// </summary>
	public class ButtonSettingModel : BaseModel
    {
        #region ### 功能按钮设置 ###

        private int _ItemFunctionButtonEnableValue = 0;
        /// <summary>
        /// A change, say 0 to 1, stores the value, notifies and sets ApplyButtonEnable; writing the
        /// current value does nothing.
        /// </summary>
        public int ItemFunctionButtonEnableValue
        {
            get { return _ItemFunctionButtonEnableValue; }
            set
            {
                if (_ItemFunctionButtonEnableValue == value) return;
                _ItemFunctionButtonEnableValue = value;
                OnPropertyChanged("ItemFunctionButtonEnableValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemFunctionButtonEnableSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        /// <summary>
        /// Every Support property in this class starts as Support_Hide.
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemFunctionButtonEnableSupport
        {
            get { return _ItemFunctionButtonEnableSupport; }
            set
            {
                if (_ItemFunctionButtonEnableSupport == value) return;
                _ItemFunctionButtonEnableSupport = value;
                OnPropertyChanged("ItemFunctionButtonEnableSupport");
            }
        }

        private EnumTrueFalse _ItemFunctionButtonEnableReboot;
        public EnumTrueFalse ItemFunctionButtonEnableReboot
        {
            get { return _ItemFunctionButtonEnableReboot; }
            set { _ItemFunctionButtonEnableReboot = value; }
        }

        /// <summary>
        /// 功能按键声音是否开启
        /// </summary>
        private int _ItemFunctionButtonBeepValue = 0;
        /// <summary>
        /// Same pattern as the enable value: only a real change notifies and sets
        /// ApplyButtonEnable.
        /// </summary>
        public int ItemFunctionButtonBeepValue
        {
            get { return _ItemFunctionButtonBeepValue; }
            set
            {
                if (_ItemFunctionButtonBeepValue == value) return;
                _ItemFunctionButtonBeepValue = value;
                OnPropertyChanged("ItemFunctionButtonBeepValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemFunctionButtonBeepSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemFunctionButtonBeepSupport
        {
            get { return _ItemFunctionButtonBeepSupport; }
            set
            {
                if (_ItemFunctionButtonBeepSupport == value) return;
                _ItemFunctionButtonBeepSupport = value;
                OnPropertyChanged("ItemFunctionButtonBeepSupport");
            }
        }

        private EnumTrueFalse _ItemFunctionButtonBeepReboot;
        public EnumTrueFalse ItemFunctionButtonBeepReboot
        {
            get { return _ItemFunctionButtonBeepReboot; }
            set { _ItemFunctionButtonBeepReboot = value; }
        }


        /// <summary>
        /// 电源灯模式设定
        /// </summary>
        /// 
        private int _ItemPowerButtonLampValue = 0;
        /// <summary>
        /// On a real change the new value is pushed to AdvancedViewModel.Instance.InfoModel before
        /// this model notifies, so that model already holds it when listeners here react. Equal
        /// values return first, so nothing is copied then.
        /// </summary>
        public int ItemPowerButtonLampValue
        {
            get { return _ItemPowerButtonLampValue; }
            set
            {
                if (_ItemPowerButtonLampValue == value) return;
                _ItemPowerButtonLampValue = value;
                AdvancedViewModel.Instance.InfoModel.ItemPowerButtonLampValue = value;
                OnPropertyChanged("ItemPowerButtonLampValue");
                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private ENUM_COMMON_ITEM_SUPPORT _ItemPowerButtonLampSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemPowerButtonLampSupport
        {
            get { return _ItemPowerButtonLampSupport; }
            set
            {
                if (_ItemPowerButtonLampSupport == value) return;
                _ItemPowerButtonLampSupport = value;
                OnPropertyChanged("ItemPowerButtonLampSupport");
            }
        }

        private EnumTrueFalse _ItemPowerButtonLampReboot;
        public EnumTrueFalse ItemPowerButtonLampReboot
        {
            get { return _ItemPowerButtonLampReboot; }
            set { _ItemPowerButtonLampReboot = value; }
        }

        #endregion


        #region ### SOLVIMEX 按键设置 ###

        private ENUM_COMMON_ITEM_SUPPORT _ItemSOLVIMEXButtonSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemSOLVIMEXButtonSupport
        {
            get { return _ItemSOLVIMEXButtonSupport; }
            set
            {
                if (_ItemSOLVIMEXButtonSupport == value) return;
                _ItemSOLVIMEXButtonSupport = value;
                OnPropertyChanged("ItemSOLVIMEXButtonSupport");
            }
        }

        private EnumTrueFalse _ItemSOLVIMEXButtonReboot;
        public EnumTrueFalse ItemSOLVIMEXButtonReboot
        {
            get { return _ItemSOLVIMEXButtonReboot; }
            set
            {
                _ItemSOLVIMEXButtonReboot = value;
            }
        }  
        
        private ObservableCollection<SOLVIMEXButtonModel> _ItemSOLVIMEXButtonList;
        /// <summary>
        /// Holds SOLVIMEXButtonModel entries rather than plain SettingModel. The setter raises no
        /// notification, and the constructor creates the list empty.
        /// </summary>
        public ObservableCollection<SOLVIMEXButtonModel> ItemSOLVIMEXButtonList
        {
            get { return _ItemSOLVIMEXButtonList; }
            set
            {
                _ItemSOLVIMEXButtonList = value;
            }
        }

        private int _ItemSOLVIMEXButtonListValue = 0;
        /// <summary>
        /// A change notifies but, unlike the other value setters in this class, does not set
        /// ApplyButtonEnable.
        /// </summary>
        public int ItemSOLVIMEXButtonListValue
        {
            get { return _ItemSOLVIMEXButtonListValue; }
            set
            {
                if (_ItemSOLVIMEXButtonListValue == value) return;
                _ItemSOLVIMEXButtonListValue = value;
                OnPropertyChanged("ItemSOLVIMEXButtonListValue");
            }
        }

        #endregion

        #region ### 重写构造函数 ###

        /// <summary>
        /// 构造函数
        /// </summary>
        public ButtonSettingModel()
        {
            // Reboot flags default to false; the SOLVIMEX reboot flag is left at the enum default.
            ItemFunctionButtonEnableReboot = EnumTrueFalse.Enum_False;
            ItemFunctionButtonBeepReboot = EnumTrueFalse.Enum_False;
            ItemPowerButtonLampReboot = EnumTrueFalse.Enum_False;

            // The SOLVIMEX button list starts empty; entries are added to it by other code.
            ItemSOLVIMEXButtonList = new ObservableCollection<SOLVIMEXButtonModel>();
        }

        #endregion

        /// <summary>
        /// DefaultFunction
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemDefaultFunctionSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        /// <summary>
        /// Declared after the constructor but works like the other Support properties. It has no
        /// Value, list or Reboot partner in this class.
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT ItemDefaultFunctionSupport
        {
            get { return _ItemDefaultFunctionSupport; }
            set
            {
                if (_ItemDefaultFunctionSupport == value) return;
                _ItemDefaultFunctionSupport = value;
                OnPropertyChanged("ItemDefaultFunctionSupport");
            }
        }
    }
    #endregion

    #region --- 2、 SOLVIMEXButtonModel类---

    /// <summary>
    /// A SettingModel extended with a per-button list of default functions, the selected function
    /// and three text fields. ICloneable gives a copy through Clone.
    /// </summary>
    public class SOLVIMEXButtonModel : SettingModel, ICloneable
    {
        #region ### 初始化构造函数 ###

        /// <summary>
        /// 构造函数 
        /// </summary>
        public SOLVIMEXButtonModel()
        {
            // Each new button gets its own empty function list, though Clone replaces it with the
            // source button's list.
            DefaultFunctionList = new ObservableCollection<SettingModel>();
        }
        #endregion

        #region ### 属性 ###

        private ObservableCollection<SettingModel> _DefaultFunctionList;
        public ObservableCollection<SettingModel> DefaultFunctionList
        {
            get { return _DefaultFunctionList; }
            set
            {
                _DefaultFunctionList = value;                
            }
        }

        private int _DefaultFunctionListValue = 0;
        /// <summary>
        /// After notifying, a change resets Description, TargetPath and Option to String.Empty
        /// through their own setters, and then sets ApplyButtonEnable in any case. Each of those
        /// setters notifies only if its text was not already empty. Example: with Option "x",
        /// moving from 1 to 2 notifies DefaultFunctionListValue, then Option, and leaves all three
        /// strings empty.
        /// </summary>
        public int DefaultFunctionListValue
        {
            get { return _DefaultFunctionListValue; }
            set
            {
                if (_DefaultFunctionListValue == value) return;
                _DefaultFunctionListValue = value;
                OnPropertyChanged("DefaultFunctionListValue");
                SOLVIMEXButtonDescription = string.Empty;
                SOLVIMEXButtonTargetPath = string.Empty;
                SOLVIMEXButtonOption = string.Empty;

                MainWindowViewModel.Instance.ApplyButtonEnable = true;
            }
        }

        private Boolean _DefaultFunctionListEnableValue = false;
        /// <summary>
        /// A change only notifies; it does not set ApplyButtonEnable.
        /// </summary>
        public Boolean DefaultFunctionListEnableValue
        {
            get { return _DefaultFunctionListEnableValue; }
            set
            {
                if (_DefaultFunctionListEnableValue == value) return;
                _DefaultFunctionListEnableValue = value;
                OnPropertyChanged("DefaultFunctionListEnableValue");
            }
        }        

        private String _SOLVIMEXButtonDescription = String.Empty;
        /// <summary>
        /// String != compares content, so writing an equal string does nothing. Null differs from
        /// String.Empty and counts as a change.
        /// </summary>
        public String SOLVIMEXButtonDescription
        {
            get { return _SOLVIMEXButtonDescription; }
            set
            {
                if (_SOLVIMEXButtonDescription != value)
                {
                    _SOLVIMEXButtonDescription = value;
                    OnPropertyChanged("SOLVIMEXButtonDescription");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private String _SOLVIMEXButtonTargetPath = String.Empty;
        /// <summary>
        /// Same rules as the description: a text change notifies and sets ApplyButtonEnable.
        /// Changing the selected function clears it.
        /// </summary>
        public String SOLVIMEXButtonTargetPath
        {
            get { return _SOLVIMEXButtonTargetPath; }
            set
            {
                if (_SOLVIMEXButtonTargetPath != value)
                {
                    _SOLVIMEXButtonTargetPath = value;
                    OnPropertyChanged("SOLVIMEXButtonTargetPath");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }

        private String _SOLVIMEXButtonOption = String.Empty;
        /// <summary>
        /// Same rules as the other two text fields; cleared together with them when
        /// DefaultFunctionListValue changes.
        /// </summary>
        public String SOLVIMEXButtonOption
        {
            get { return _SOLVIMEXButtonOption; }
            set
            {
                if (_SOLVIMEXButtonOption != value)
                {
                    _SOLVIMEXButtonOption = value;
                    OnPropertyChanged("SOLVIMEXButtonOption");
                    MainWindowViewModel.Instance.ApplyButtonEnable = true;
                }
            }
        }
        #endregion

        #region ### 重写方法 ###

        /// <summary>
        /// 返回显示文本
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            // The display text of a button is the ToString of its inherited Text.
            return Text.ToString();
        }
        #endregion

        public object Clone()
        {
            // The new instance first gets its own empty list from the constructor, which is
            // replaced below.
            SOLVIMEXButtonModel _Model = new SOLVIMEXButtonModel();
            _Model.Text = this.Text;
            _Model.Value = this.Value;

            // Assigns the same collection reference, so the clone and the source share one
            // function list, and changes to its items show in both.
            _Model.DefaultFunctionList = this.DefaultFunctionList;
            // Must come before the three strings: setting this value clears them, so copying the
            // strings first would lose them. Because the clone starts at 0, copying a non-zero
            // value, or any non-empty string below, also sets ApplyButtonEnable.
            _Model.DefaultFunctionListValue = this.DefaultFunctionListValue;
            _Model.DefaultFunctionListEnableValue = this.DefaultFunctionListEnableValue;

            _Model.SOLVIMEXButtonDescription = this.SOLVIMEXButtonDescription;
            _Model.SOLVIMEXButtonTargetPath = this.SOLVIMEXButtonTargetPath;
            _Model.SOLVIMEXButtonOption = this.SOLVIMEXButtonOption;


            return _Model;
        }
    }
	#endregion
}
