/*
 * Holds display data for a general information page: an application info string, plus BIOS and EC
 * version strings, each version paired with a support state that starts at Support_Hide. Every
 * setter notifies only on a real change and, unlike FunctionKeyModel and HDDAcceleratorModel,
 * never sets ApplyButtonEnable.
 */
using System.Diagnostics.CodeAnalysis;
using EltaLin;
using LanvoLor.Base;
using LanvoLor.ViewModel;

namespace LanvoLor.Model
{
    public class GeneralModel : BaseModel
    {
        /// <summary>
        /// Empty, because every starting value comes from a field initializer.
        /// </summary>
        public GeneralModel()
        {

        }

        #region Item Member
        /// <summary>
        /// Starts as an empty string rather than null. The comparison is by string value, so
        /// reassigning equal text raises no notification.
        /// </summary>
        private string _ApplicationInfo = string.Empty;
        public string ApplicationInfo
        {
            get
            {
                return _ApplicationInfo;
            }
            set
            {
                if (_ApplicationInfo != value)
                {
                    _ApplicationInfo = value;
                    OnPropertyChanged("ApplicationInfo");
                }
            }
        }

        /// <summary>
        /// Kept separate from ItemBIOSInfoSupport; setting one does not change the other.
        /// </summary>
        private string _BIOSVersion = string.Empty;
        public string BIOSVersion
        {
            get
            {
                return _BIOSVersion;
            }
            set
            {
                if (_BIOSVersion != value)
                {
                    _BIOSVersion = value;
                    OnPropertyChanged("BIOSVersion");
                }
            }
        }

        /// <summary>
        /// Starts at Support_Hide and keeps it until a caller assigns another support value.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemBIOSInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemBIOSInfoSupport
        {
            get
            {
                return _ItemBIOSInfoSupport;
            }
            set
            {
                if (_ItemBIOSInfoSupport != value)
                {
                    _ItemBIOSInfoSupport = value;
                    OnPropertyChanged("ItemBIOSInfoSupport");
                }
            }
        }

        /// <summary>
        /// Like the BIOS version, it starts empty and notifies only when the text actually changes.
        /// </summary>
        private string _ECVersion = string.Empty;
        public string ECVersion
        {
            get
            {
                return _ECVersion;
            }
            set
            {
                if (_ECVersion != value)
                {
                    _ECVersion = value;
                    OnPropertyChanged("ECVersion");
                }
            }
        }

        /// <summary>
        /// Starts at Support_Hide, matching the BIOS support field.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _ItemECInfoSupport = ENUM_COMMON_ITEM_SUPPORT.Support_Hide;
        public ENUM_COMMON_ITEM_SUPPORT ItemECInfoSupport
        {
            get
            {
                return _ItemECInfoSupport;
            }
            set
            {
                if (_ItemECInfoSupport != value)
                {
                    _ItemECInfoSupport = value;
                    OnPropertyChanged("ItemECInfoSupport");
                }
            }
        }
                
        #endregion
    }
}
