using System;
using System.Linq;
using System.Threading;
using PRIRORA.AssignerGroups;
using PRIRORA.AssignerLib;
using PRIRORA.DisplayUtils;
using PRIRORA.LiveTabletBridge.AssignerConfig;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects;
using PRIRORA.MeterSlotsLib;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework.Assigner;
using PRIRORA.UtilsLib;
using Xunit;

namespace LiveTabletBridge.Tests.Effects
{
    // One tablet's effects rack, loaded as PathProcessingRootVm loads it. A test shows an effect's page with that
    // tablet's groups, plays the console through the functions bound to the tablet's controls and feeds meter slots.
    public partial class EffectsRackTests
    {
        static int s_tablets;
        readonly int m_tablet = Interlocked.Increment(ref s_tablets);
        readonly EffectsContainer m_fx = new EffectsContainer();
        int m_nextSlot;

        public EffectsRackTests()
        {
            m_nextSlot = 7000000 + 10000 * m_tablet;
            new AssignerScope { Regularity = AssignerRegularity.Network, Regular = AssignerRegularity.Network.Min(), NamePrefix = Prefix }.Load(m_fx);
        }

        string Prefix => "FxTab" + m_tablet + "_";

        void Show(EffectsRackType type)
        {
            ControlGroup controls = TabletEffectsGroups.BuildControlGroup(type, new ControlGroupSpecifier(AssignerRegularity.PREVIEW_AND_PATCH, 1, 0), Prefix);
            FunctionGroup functions = TabletEffectsGroups.BuildFunctionGroup(type, new FunctionGroupSpecifier(AssignerRegularity.TABLET_FX_FUNCTION, 1, 0));
            Singleton<GroupManager>.Instance.Assign(controls.Id, functions.Id);
        }

        AssignerControl Control(string name)
            => Assigner.TheAssigner.FindControl(new ControlId(Prefix + name, AssignerRegularity.Network, 1, 0));

        AssignerFunction Console(string control)
        {
            FunctionId bound = Control(control)?.BoundFunctionId;
            Assert.True(bound != null, control + " is bound to no console function");
            return Assigner.TheAssigner.GetFunction(bound);
        }

        static double Real(ValueEventArgs value) => ((RealValueEventArgs)value).RealValue;

        static FxEqParams Bell2k(double gainDb) => new FxEqParams(FxEqFilterType.Bell, 2000, gainDb, 1);

        // 2 kHz is point 40 of the EQ graphs' grid; plot values run 0 (+24 dB) to 1 (-24 dB).
        const int At2k = 40;

        static double EqPlot(double db) => 0.5 - db / 48;

        // The console's label text reaches the tablet's label.
        void AssertShows(string control, LabelDisplayViewModel label)
        {
            Console(control).SendToDisplays(new StringValueEventArgs(control));
            Assert.Equal(control, label.LabelDisplayText);
        }

        // The console's value reaches the tablet control, and a value the tablet sends reaches the console.
        void AssertRoundTrip(string control)
        {
            AssignerFunction function = Console(control);
            function.SendToDisplays(new RealValueEventArgs(0.25));
            Assert.Equal(0.25, Real(Control(control).LastDisplayedValue));
            Control(control).Send(new RealValueEventArgs(0.75));
            Assert.Equal(0.75, Real(function.LastDisplayedValue));
        }

        // A run of meter slots holding these raw levels (1.0 = 0 dB).
        MeterEntry Slots(params double[] raws)
        {
            var first = new MeterEntry(m_nextSlot);
            foreach (double raw in raws)
                MeterSlots.SetMeterValue(m_nextSlot++, 0, raw);
            return first;
        }

        static double Fill(double raw, MeterDisplayType type) => MeterTableScale.GetMeterFill(20 * Math.Log10(raw), type);

        // The console's meter function prepares the control with one meter slot per source.
        void Meter(string control, params MeterEntry[] sources)
            => Console(control).PrepareDisplays(new MeterPrepareEventArgs
            {
                SourceInfoList = sources.Select(s => new MeterPrepareEventArgs.SourceInfo { MeterEntry = s }).ToList()
            });

        // The console's graph function prepares the control with runs of numMeters consecutive slots.
        void Graph(string control, int numMeters, params MeterEntry[] sources)
            => Console(control).PrepareDisplays(new MeterGraphPrepareEventArgs
            {
                SourceInfoList = sources.Select(s => new MeterGraphPrepareEventArgs.SourceInfo { FirstMeter = s, NumMeters = numMeters }).ToList()
            });
    }
}
