// Stand-in for the maker's UtilsLib library: one lazily made instance per type.
using System;

namespace PRIRORA.UtilsLib
{
    public partial class Singleton<T>
    {
        static T s_instance;

        public static T Instance => s_instance != null ? s_instance : (s_instance = (T)Activator.CreateInstance(typeof(T), true));
    }
}
