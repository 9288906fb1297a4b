/*
 * Abstract base for the tab models, adding to ModelBase the tab's visibility, display name,
 * default button visibility and a launch name. The three notifying properties raise
 * PropertyChanged only when the value actually changes, while TabLaunchName is a plain
 * auto-property with no notification.
 */
using LanvoLor.Base;
using EltaLin;

namespace LanvoLor.Model
{
    public abstract class BaseModel : ModelBase
    {
        #region private member

        /// <summary>
        /// The tab and the default button start shown, unlike the item flags in AdvancedModel,
        /// which start hidden.
        /// </summary>
        ENUM_COMMON_ITEM_SUPPORT _TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Show;

        /// <summary>
        /// Starts empty rather than null, so a first assignment of null counts as a change and
        /// raises PropertyChanged.
        /// </summary>
        string _TabName = string.Empty;

        private ENUM_COMMON_ITEM_SUPPORT _DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Show;

        #endregion


        #region public member

        /// <summary>
        /// TabItem Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT TabSupportType
        {
            get
            {
                return this._TabSupportType;
            }
            set
            {
                if (this._TabSupportType != value)
                {
                    this._TabSupportType = value;
                    OnPropertyChanged("TabSupportType");
                }
            }
        }

        /// <summary>
        /// TabItem Name
        /// </summary>
        public string TabName
        {
            get
            {
                return this._TabName;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string raises
                // nothing.
                if (this._TabName != value)
                {
                    this._TabName = value;
                    OnPropertyChanged("TabName");
                }
            }
        }

        /// <summary>
        /// Button Is Support
        /// </summary>
        public ENUM_COMMON_ITEM_SUPPORT DefaultButtonIsDisplay
        {
            get
            {
                return this._DefaultButtonIsDisplay;
            }
            set
            {
                if (this._DefaultButtonIsDisplay != value)
                {
                    this._DefaultButtonIsDisplay = value;
                    OnPropertyChanged("DefaultButtonIsDisplay");
                }
            }
        }

        /// <summary>
        /// 起動アプリ
        /// </summary>
        public string TabLaunchName { get; set; }
        
        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        protected BaseModel()
            : base()
        {
        }
    }
}
