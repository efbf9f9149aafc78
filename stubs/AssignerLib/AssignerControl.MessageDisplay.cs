// Stand-in for the maker's AssignerLib library: the message display controls use unless given their own.
namespace PRIRORA.AssignerLib
{
    public partial class AssignerControl
    {
        static IMessageDisplay s_defaultMessageDisplay;

        public static void SetDefaultDefaultMessageDisplay(IMessageDisplay display)
        {
            s_defaultMessageDisplay = display;
        }
    }
}
