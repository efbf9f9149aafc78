using PRIRORA.UIFramework.Assigner;
using System.Collections;
using System.Runtime.CompilerServices;

namespace PRIRORA.LiveTabletBridge
{
    // WARNING: Please do not forget to keep this backend view-model in sync with the front end :)
    //          For every property in this view-model that is bound to by the view, a corresponding one must
    //          be present in the TabletLandscapeRootViewModel.jsx (for React to bind to).

    class StripsViewModel : ContainerViewModel
    {
        private byte[] m_meterData;

        public StripsViewModel(int numFaders, string instPrefix)
        {
            // ArrayList, so entries are untyped; UpdateFaderMeterData skips any that are not
            // StripViewModel.
            Strips = new ArrayList();

            for (int i = 0; i < numFaders; i++)
            {
                // Create and Initialise a new view-model for a strip
                var stripVm = new StripViewModel(i+1, instPrefix);

                AddChildren(stripVm);

                Strips.Add(stripVm);
            }
        }

        public ArrayList Strips { get; private set; }

        public byte[] MeterData
        {
           get { return m_meterData; }
           private set
           {
              m_meterData = value;
              OnPropertyChanged("MeterData");
           }
        }

        public static byte[] Combine(byte[] first, byte[] second)
        {
            // A null second array returns first unchanged, without copying.
            if (second == null)
                return first;

            // Output is first then second, e.g. lengths 4 and 6 give a 10-byte array.
            byte[] ret = new byte[first.Length + second.Length];
            System.Buffer.BlockCopy(first, 0, ret, 0, first.Length);
            System.Buffer.BlockCopy(second, 0, ret, first.Length, second.Length);
            return ret;
        }

        public void UpdateFaderMeterData()
        {            
            // Starts empty so Combine always has a non-null first array.
            byte[] meterData = new byte[0];
            for (int i = 0; i < Strips.Count; i++)
            {
                if (Strips[i] is StripViewModel stripVm)
                {
                    // Appends each strip's meter bytes in strip order; the result is reallocated
                    // per strip, so cost grows quadratically with strip count.
                    meterData = Combine(meterData, stripVm.Meter.GetMeterLevelsAsByteArray());                    
                }
            }            

            // A single assignment raises one PropertyChanged for all strips' meters.
            MeterData = meterData;
        }
    }
}
