// Stand-in for the maker's UIFramework library: one bus page of a navigation panel; selecting it sends its first regular to the paging control.
using System.Windows.Input;

namespace PRIRORA.UIFramework.Assigner
{
    public partial class BusPageViewModel : ViewModel
    {
        public BusPageViewModel(int firstRegular, ICommand selectCommand)
        {
            FirstRegular = firstRegular;
            SelectCommand = selectCommand;
        }

        public int FirstRegular { get; }
        public ICommand SelectCommand { get; }
    }
}
