// Stand-in for the maker's NetworkTypes library: regular counts and relations of the regularities (a fixed console size).
using System.Collections.Generic;
using System.Linq;

namespace PRIRORA.NetworkTypes
{
    public static partial class AssignerRegularityHelper
    {
        static readonly Dictionary<AssignerRegularity, int> s_counts = new Dictionary<AssignerRegularity, int>
        {
            { AssignerRegularity.None, 0 },
            { AssignerRegularity.Channel, 48 }, { AssignerRegularity.DryChannel, 8 },
            { AssignerRegularity.Path, 12 }, { AssignerRegularity.ePath, 12 }, { AssignerRegularity.BankButton, 60 },
            { AssignerRegularity.Aux, 16 }, { AssignerRegularity.DryAux, 8 },
            { AssignerRegularity.Stem, 8 }, { AssignerRegularity.DryStem, 8 }, { AssignerRegularity.RegularStem, 8 },
            { AssignerRegularity.Master, 2 }, { AssignerRegularity.DryMaster, 6 },
            { AssignerRegularity.Vca, 8 }, { AssignerRegularity.RegularVca, 8 },
            { AssignerRegularity.RegularMuteGroup, 8 },
        };

        static readonly Dictionary<AssignerRegularity, AssignerRegularity> s_dry = new Dictionary<AssignerRegularity, AssignerRegularity>
        {
            { AssignerRegularity.Aux, AssignerRegularity.DryAux },
            { AssignerRegularity.Stem, AssignerRegularity.DryStem },
            { AssignerRegularity.Master, AssignerRegularity.DryMaster },
            { AssignerRegularity.Channel, AssignerRegularity.DryChannel },
        };

        public static int NumRegulars(this AssignerRegularity r) => s_counts.TryGetValue(r, out int n) ? n : 1;
        public static int Min(this AssignerRegularity r) => r == AssignerRegularity.None ? 0 : 1;
        public static int Max(this AssignerRegularity r) => Min(r) + NumRegulars(r) - 1;
        public static IEnumerable<int> AllRegulars(this AssignerRegularity r) => Enumerable.Range(Min(r), NumRegulars(r));
        public static string Label(this AssignerRegularity r) => r.ToString();

        public static bool IsMasterRegularity(this AssignerRegularity r)
            => r == AssignerRegularity.Master || r == AssignerRegularity.DryMaster;

        public static bool IsSlaveRegularity(this AssignerRegularity r)
            => r == AssignerRegularity.DryAux || r == AssignerRegularity.DryStem || r == AssignerRegularity.DryMaster || r == AssignerRegularity.DryChannel;

        public static AssignerRegularity GetMasterRegularity(this AssignerRegularity r)
        {
            foreach (var pair in s_dry)
                if (pair.Value == r)
                    return pair.Key;
            return r;
        }

        public static AssignerRegularity ToDry(this AssignerRegularity r) => s_dry.TryGetValue(r, out var dry) ? dry : r;
    }
}
