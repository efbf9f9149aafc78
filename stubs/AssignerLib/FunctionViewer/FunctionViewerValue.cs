// Stand-in for the maker's AssignerLib library: a setting viewer holding a typed value.
namespace PRIRORA.AssignerLib.FunctionViewer
{
    public partial class FunctionViewerValue<T> : FunctionViewerControl
    {
        T m_value;

        public T GetValue() => m_value;

        public void SetValue(T value)
        {
            m_value = value;
            OnValueChanged();
        }
    }
}
