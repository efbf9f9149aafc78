// Stand-in for the maker's AssignerLib library: where controls show their messages.
namespace PRIRORA.AssignerLib
{
    public interface IMessageDisplay
    {
        void ShowMessage(MsgEventArgs message);
    }
}
