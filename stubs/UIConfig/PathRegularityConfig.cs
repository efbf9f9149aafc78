// Stand-in for the maker's UIConfig library: which path regularities the console has and what each can do (a fixed console).
using System.Collections.Generic;
using PRIRORA.NetworkTypes;

namespace PRIRORA.UIConfig
{
    public static partial class PathRegularityConfig
    {
        static readonly AssignerRegularity[] s_paths = { AssignerRegularity.Channel, AssignerRegularity.Aux, AssignerRegularity.Stem, AssignerRegularity.Master };

        public static IEnumerable<AssignerRegularity> AllPathRegularities => s_paths;
        public static IEnumerable<AssignerRegularity> AllLayerablePathRegularities => s_paths;

        static bool IsChannel(AssignerRegularity r) => r == AssignerRegularity.Channel;
        static bool IsPath(AssignerRegularity r) => System.Array.IndexOf(s_paths, r) >= 0;

        public static bool HasSolo(AssignerRegularity r) => IsPath(r);
        public static bool HasSoloInPlace(AssignerRegularity r) => IsChannel(r);
        public static bool HasMeter(AssignerRegularity r) => IsPath(r);
        public static bool IsFormattedPath(AssignerRegularity r) => IsPath(r);
        public static bool HasBlockActivate(AssignerRegularity r) => IsPath(r);
        public static bool HasTwoInserts(AssignerRegularity r) => IsPath(r);
        public static bool HasEQ(AssignerRegularity r) => IsPath(r);
        public static bool HasDynamics(AssignerRegularity r) => IsPath(r);
        public static bool HasDelay(AssignerRegularity r) => IsPath(r);
        public static bool HasAllPass(AssignerRegularity r) => IsChannel(r);
        public static bool HasPan(AssignerRegularity r) => r != AssignerRegularity.Master && IsPath(r);
        public static bool ControlledByVcas(AssignerRegularity r) => r != AssignerRegularity.Master && IsPath(r);
        public static bool ControlledByMuteGroups(AssignerRegularity r) => r != AssignerRegularity.Master && IsPath(r);
        public static bool HasStandardInput(AssignerRegularity r) => IsChannel(r);
        public static bool HasSingleTrim(AssignerRegularity r) => IsChannel(r);
        public static bool HasSinglePolarityInvert(AssignerRegularity r) => IsChannel(r);
        public static bool HasStereoInputFunctions(AssignerRegularity r) => IsChannel(r);
        public static bool HasQuery(AssignerRegularity r) => r != AssignerRegularity.Vca;

        public static bool RoutesToBusRegularity(AssignerRegularity source, AssignerRegularity bus)
            => bus == AssignerRegularity.Master ? IsPath(source) && source != AssignerRegularity.Master
             : bus == AssignerRegularity.Aux ? RoutesToAuxes(source)
             : bus == AssignerRegularity.Stem && RoutesToStems(source);

        public static bool HasCrosspointGainControlToBusRegularity(AssignerRegularity source, AssignerRegularity bus) => RoutesToBusRegularity(source, bus);
        public static bool HasCrosspointPanControlToBusRegularity(AssignerRegularity source, AssignerRegularity bus) => RoutesToBusRegularity(source, bus);

        public static bool RoutesToAuxes(AssignerRegularity r, bool includeDry = false) => IsChannel(r);
        public static bool RoutesToStems(AssignerRegularity r, bool includeDry = false) => IsChannel(r) || r == AssignerRegularity.Aux;
    }
}
