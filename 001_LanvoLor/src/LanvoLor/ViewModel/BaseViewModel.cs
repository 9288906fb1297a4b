using System.Windows.Controls;
using System.Windows.Input;
using EltaLin;
using LanvoLor.Base;

namespace LanvoLor.ViewModel
{
    /// <summary>
    /// Base of every tab's view model: the tab's view, its support, names and default button, and
    /// the load, save and default actions.
    /// </summary>
    public abstract class BaseViewModel : ModelBase
    {
        private UserControl _TabContent;
        /// <summary>
        /// Starts as Support_Show, so a tab counts as shown until its ToGetData copies in the
        /// support read from its data access.
        /// </summary>
        private ENUM_COMMON_ITEM_SUPPORT _TabSupportType = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        private string _TabName;
        private string _TabLaunchName;
        private ENUM_COMMON_ITEM_SUPPORT _DefaultButtonIsDisplay = ENUM_COMMON_ITEM_SUPPORT.Support_Show;
        private RelayCommand _DefaultCommand;

        /// <summary>
        /// The tab's view, created by the view model with DataContext = this.
        /// </summary>
        public UserControl TabContent
        {
            get { return _TabContent; }
            set
            {
                // Each setter compares first and notifies only on change, so assigning the same
                // value raises no PropertyChanged.
                if (_TabContent != value)
                {
                    _TabContent = value;
                    OnPropertyChanged("TabContent");
                }
            }
        }

        public ENUM_COMMON_ITEM_SUPPORT TabSupportType
        {
            get { return _TabSupportType; }
            set
            {
                if (_TabSupportType != value)
                {
                    _TabSupportType = value;
                    OnPropertyChanged("TabSupportType");
                }
            }
        }

        public string TabName
        {
            get { return _TabName; }
            set
            {
                if (_TabName != value)
                {
                    _TabName = value;
                    OnPropertyChanged("TabName");
                }
            }
        }

        /// <summary>
        /// The start argument that opens the program on this tab.
        /// </summary>
        public string TabLaunchName
        {
            get { return _TabLaunchName; }
            set
            {
                if (_TabLaunchName != value)
                {
                    _TabLaunchName = value;
                    OnPropertyChanged("TabLaunchName");
                }
            }
        }

        public ENUM_COMMON_ITEM_SUPPORT DefaultButtonIsDisplay
        {
            get { return _DefaultButtonIsDisplay; }
            set
            {
                if (_DefaultButtonIsDisplay != value)
                {
                    _DefaultButtonIsDisplay = value;
                    OnPropertyChanged("DefaultButtonIsDisplay");
                }
            }
        }

        /// <summary>
        /// The tab's Default button.
        /// </summary>
        public ICommand DefaultCommand
        {
            get
            {
                if (_DefaultCommand == null)
                    _DefaultCommand = new RelayCommand(param => this.ToDoDefault());
                return _DefaultCommand;
            }
        }

        /// <summary>
        /// In the shown subclasses this creates the model on the first call and refreshes it later,
        /// reading names and items only when the tab is not hidden.
        /// </summary>
        public abstract void ToGetData();

        /// <summary>
        /// The shown subclasses return the data access save result unchanged.
        /// </summary>
        public abstract bool ToSave();

        /// <summary>
        /// The shown subclasses reset only items marked Support_Show to their data access defaults.
        /// </summary>
        public abstract void ToDoDefault();
    }
}
