/*
 * Builds one view model for each rack effect, keeps each in a property that only this class sets,
 * and gives each a string prefix so remote assigner controls can reach it. The constructor creates
 * every child in one AddChildren call, assigning the properties inside its argument list. It then
 * calls FirstViewAttached on the FFT analyser and on the metered graphs of the three dynamic EQs.
 * LoadInScope registers the DSP-deallocated switch in the incoming scope, loads most children
 * through one prefix dictionary, and loads the three dynamic EQs last, each with a prefix of its
 * own.
 */
using System.Collections.Generic;
using PRIRORA.Effects.ViewModels.Delay.MultiTapDelay;
using PRIRORA.Effects.ViewModels.Delay.PingPongDelay;
using PRIRORA.Effects.ViewModels.Delay.SimpleDelay;
using PRIRORA.Effects.ViewModels.Delay.TapeEchoDelay;
using PRIRORA.Effects.ViewModels.Dynamics;
using PRIRORA.Effects.ViewModels.EQ;
using PRIRORA.Effects.ViewModels.Modulation;
using PRIRORA.Effects.ViewModels.Other;
using PRIRORA.Effects.ViewModels.Reverb;
using PRIRORA.Effects.ViewModels.Tools;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Effects;

/// <summary>
/// Derives from ContainerViewModel for the child list and implements ILoadsInAssignerScope, so an
/// owning scope can call LoadInScope on the whole effects set at once.
/// </summary>
public sealed class EffectsContainer : ContainerViewModel, ILoadsInAssignerScope
{
    /// <summary>
    /// Every property is assigned exactly once, here, because the setters are private and no other
    /// member writes them. LoadInScope reads these properties, so all of them are non-null by the
    /// time it can be called.
    /// </summary>
    public EffectsContainer()
    {
        // Each property is assigned inside the argument list, so AddChildren receives the same
        // instances the properties expose, in the order listed. The numeric second argument
        // matches the band count in the rack type name, as with MEQ16 and 16, and GEQ gets 32.
        // DynamicEq1 is built with DYNEQ3 and DynamicEq2 with DYNEQ2, so the digit in a property
        // name does not match its rack type. The five AutoMix instances are built identically and
        // differ only by the key LoadInScope gives each.
        AddChildren(AmpCab = new TabletAmpCabViewModel(),
            BassAmp = new TabletBassAmpViewModel(),
            BusComp = new TabletBusCompViewModel(),
            Enhancer = new EnhancerSmallScreenViewModel(),
            GraphicEq = new GraphicEQViewModel(EffectsRackType.GEQ, 32),
            Multi8BandEq = new MEQViewModel(EffectsRackType.MEQ8, 8),
            Multi16BandEq = new MEQViewModel(EffectsRackType.MEQ16, 16),
            Multi24BandEq = new MEQViewModel(EffectsRackType.MEQ24, 24),
            DrawEq = new TabletContourEqVm(),
            Param6EqControlVm = new TabletEqControlViewModel(EffectsRackType.PEQ10_6),
            Param10EqControlVm = new TabletEqControlViewModel(EffectsRackType.PEQ10),
            ListenMicComp = new LmcViewModel(true),
            MultiBandComp = new TabletMultiBandCompViewModel(),
            DeEsser = new TabletDeEsserViewModel(),
            DynamicEq = new TabletDynamicEQViewModel(EffectsRackType.DYNEQ1),
            DynamicEq2 = new TabletDynamicEQViewModel(EffectsRackType.DYNEQ2),
            DynamicEq1 = new TabletDynamicEQViewModel(EffectsRackType.DYNEQ3),
            ReverbHallOriginal = new ReverbHallSmallScreenViewModel(EffectsRackType.REV_ORIGINAL),
            ReverbAmbient = new ReverbHallSmallScreenViewModel(EffectsRackType.REV_AMBIENT),
            ReverbCathedral = new ReverbHallSmallScreenViewModel(EffectsRackType.REV_CATHEDRAL),
            ReverbRecordingRoom = new ReverbHallSmallScreenViewModel(EffectsRackType.REV_RECORDINGROOM),
            ReverbStadium = new ReverbHallSmallScreenViewModel(EffectsRackType.REV_STADIUM),
            ReverbTight = new ReverbHallSmallScreenViewModel(EffectsRackType.REV_TIGHT),
            LeVerb = new LeVerbSmallScreenViewModel(),
            GatedVerb = new TabletReverbGatedViewModel(),
            PlateVerb = new TabletReverbPlateViewModel(),
            DegenVerb = new TabletReverbDegenViewModel(),
            TapeEcho = new TapeEchoDelaySmallScreenVm(true),
            PingPong = new PingPongDelaySmallScreenVm(),
            Vhd = new TabletVhdViewModel(),
            FftAnalyser = new TabletFftAnalyserViewModel(),
            LongSimpleDelay = new SimpleDelaySmallScreenVm(EffectsRackType.DELAY_LONG, false),
            ShortSimpleDelay = new SimpleDelaySmallScreenVm(EffectsRackType.DELAY_SHORT, false),
            Multi6TapDelay = new MultiTapDelaySmallScreenVm(EffectsRackType.MULTI6, false),
            Multi4TapDelay = new MultiTapDelaySmallScreenVm(EffectsRackType.MULTI4, false),
            Multi2TapDelay = new MultiTapDelaySmallScreenVm(EffectsRackType.MULTI2, false),
            TransientShaper = new TabletTransientShaperViewModel(),
            SplMeterVm = new TabletSplMeterVm(),
            StereoMon = new StereoMonitoringViewModel(),
            FlangerPanning = new FlangerPanningViewModel(true),
            FlangerBandSplit = new FlangerBandSplitViewModel(true),
            FlangerClassic = new FlangerClassicViewModel(true),
            FlangerEnvelope = new FlangerEnvelopeViewModel(true),
            FuncGen = new TabletFunctionGeneratorViewModel(),
            SubmoniX = new TabletSubSynthViewModel(),
            RackGate = new TabletRackGateViewModel(),
            MultiMon = new MultiFormatMonitoringViewModel(),
            ChorusBandSplit = new TabletChorusBandSplitViewModel(),
            ChorusGuitar = new TabletChorusGuitarViewModel(),
            ChorusVocal = new TabletVoicedChorusVm(EffectsRackType.VOICEDCHORUS),
            ChorusStereo = new TabletVoicedChorusVm(EffectsRackType.VOICEDDOUBLER),
            AutoMix4 = new TabletAutoMixViewModel(),
            AutoMix8 = new TabletAutoMixViewModel(),
            AutoMix12 = new TabletAutoMixViewModel(),
            AutoMix16 = new TabletAutoMixViewModel(),
            AutoMix24 = new TabletAutoMixViewModel(),
            LissajousGraph = new LissajousTabletPhaseScopeVm(),
            DeNoiser = new DeNoiserSmallScreenViewModel(),
            PhaserClassic = new TabletPhaserClassicViewModel(),
            PitchShifter = new PitchShifterViewModel(true),
            JellyFishGraph = new JellyfishTabletPhaseScopeVm(),
            DspDeallocated = new LedSwitchAssignerControlViewModel(),
            TfAnalyser = new TabletTfAnalyserViewModel(false, false),
            AutoPan = new AutoPanViewModel(true, false));

        // Only the FFT analyser and the three dynamic EQ graphs get FirstViewAttached at
        // construction; every other child is left as constructed.
        FftAnalyser.FirstViewAttached();

        // The call goes to each dynamic EQ's MeteredGraph child, not to the EQ view model itself.
        DynamicEq.MeteredGraph.FirstViewAttached();
        DynamicEq2.MeteredGraph.FirstViewAttached();
        DynamicEq1.MeteredGraph.FirstViewAttached();
    }

    #region Effects

    #region Dynamics

    /// <summary>
    /// These properties are grouped by region for reading only; the regions do not affect
    /// construction order or key mapping.
    /// </summary>
    public TabletBusCompViewModel BusComp { get; private set; }
    /// <summary>
    /// Built with the GEQ rack type and 32 bands, and loaded under "FxGraphicEQ.".
    /// </summary>
    public GraphicEQViewModel     GraphicEq   { get; private set; }
    public LmcViewModel           ListenMicComp { get; private set; }
    public TabletMultiBandCompViewModel MultiBandComp { get; private set; }
    public TabletDeEsserViewModel       DeEsser       { get; private set; }
    public DeNoiserSmallScreenViewModel DeNoiser      { get; private set; }

    #endregion

    #region EQ

    /// <summary>
    /// The three instances share the MEQViewModel type and differ only in rack type and band count:
    /// 8, 16 and 24.
    /// </summary>
    public MEQViewModel            Multi8BandEq  { get; private set; }
    public MEQViewModel            Multi16BandEq { get; private set; }
    public MEQViewModel            Multi24BandEq { get; private set; }
    public TabletContourEqVm       DrawEq        { get; private set; }
    /// <summary>
    /// Both parametric instances share one type and are told apart only by their rack type, PEQ10_6
    /// or PEQ10.
    /// </summary>
    public TabletEqControlViewModel Param6EqControlVm  { get; private set; }
    public TabletEqControlViewModel Param10EqControlVm { get; private set; }

    public TabletRackGateViewModel RackGate { get; private set; }

    /// <summary>
    /// Unlike every other child, these three are absent from the prefix dictionary in LoadInScope
    /// and are loaded one by one afterwards.
    /// </summary>
    public TabletDynamicEQViewModel DynamicEq  { get; private set; }
    public TabletDynamicEQViewModel DynamicEq2 { get; private set; }
    /// <summary>
    /// Built with DYNEQ3 and loaded under "FxDynamicEqSplit.", despite the 1 in its name.
    /// </summary>
    public TabletDynamicEQViewModel DynamicEq1 { get; private set; }

    #endregion

    #region Reverbs

    /// <summary>
    /// "FxReverbHallSmall." addresses this instance. The other hall and room variants follow
    /// the rack's hall and room sizes.
    /// </summary>
    public ReverbHallSmallScreenViewModel ReverbHallOriginal    { get; private set; }
    public ReverbHallSmallScreenViewModel ReverbAmbient         { get; private set; }
    public ReverbHallSmallScreenViewModel ReverbCathedral       { get; private set; }
    public ReverbHallSmallScreenViewModel ReverbRecordingRoom   { get; private set; }
    public ReverbHallSmallScreenViewModel ReverbStadium         { get; private set; }
    public ReverbHallSmallScreenViewModel ReverbTight           { get; private set; }
    /// <summary>
    /// LeVerb has its own view model type rather than sharing the hall type with the six variants
    /// above.
    /// </summary>
    public LeVerbSmallScreenViewModel     LeVerb { get; private set; }

    public TabletReverbGatedViewModel GatedVerb { get; private set; }
    public TabletReverbPlateViewModel PlateVerb { get; private set; }
    public TabletReverbDegenViewModel DegenVerb { get; private set; }

    #endregion

    #region Modulation

    public FlangerPanningViewModel   FlangerPanning   { get; private set; }
    public FlangerBandSplitViewModel FlangerBandSplit { get; private set; }
    public FlangerClassicViewModel   FlangerClassic   { get; private set; }
    public FlangerEnvelopeViewModel  FlangerEnvelope  { get; private set; }

    public TabletChorusBandSplitViewModel ChorusBandSplit { get; private set; }
    public TabletChorusGuitarViewModel    ChorusGuitar    { get; private set; }
    /// <summary>
    /// ChorusVocal and ChorusStereo share one type and differ only in rack type, VOICEDCHORUS or
    /// VOICEDDOUBLER.
    /// </summary>
    public TabletVoicedChorusVm           ChorusVocal     { get; private set; }
    public TabletVoicedChorusVm           ChorusStereo    { get; private set; }

    public TabletPhaserClassicViewModel PhaserClassic { get; private set; }

    #endregion

    #region Delays

    public TapeEchoDelaySmallScreenVm      TapeEcho       { get; private set; }
    public PingPongDelaySmallScreenVm      PingPong       { get; private set; }
    /// <summary>
    /// The long and short delays share one type and differ only in rack type; both pass false as
    /// the second argument.
    /// </summary>
    public SimpleDelaySmallScreenVm        LongSimpleDelay  { get; private set; }
    public SimpleDelaySmallScreenVm        ShortSimpleDelay { get; private set; }
    /// <summary>
    /// The 6, 4 and 2 tap delays share one type and are told apart only by rack type.
    /// </summary>
    public MultiTapDelaySmallScreenVm      Multi6TapDelay   { get; private set; }
    public MultiTapDelaySmallScreenVm      Multi4TapDelay   { get; private set; }
    public MultiTapDelaySmallScreenVm      Multi2TapDelay   { get; private set; }

    public TabletVhdViewModel              Vhd              { get; private set; }

    #endregion

    #region Amps

    public TabletAmpCabViewModel  AmpCab { get; private set; }
    public TabletBassAmpViewModel BassAmp { get; private set; }

    #endregion Amps

    #endregion

    #region Other

    public EnhancerSmallScreenViewModel Enhancer { get; private set; }

    /// <summary>
    /// Loaded under the "FxSubSynth." prefix, not under its property name.
    /// </summary>
    public TabletSubSynthViewModel SubmoniX { get; private set; }

    public MultiFormatMonitoringViewModel MultiMon { get; private set; }

    #endregion

    #region Metering

    public PitchShifterViewModel          PitchShifter { get; private set; }

    public TabletFftAnalyserViewModel     FftAnalyser { get; private set; }
    public TabletTransientShaperViewModel TransientShaper { get; private set; }
    public TabletSplMeterVm               SplMeterVm { get; private set; }
    public StereoMonitoringViewModel      StereoMon { get; private set; }
    public TabletFunctionGeneratorViewModel FuncGen { get; private set; }

    public LissajousTabletPhaseScopeVm   LissajousGraph { get; private set; }
    public JellyfishTabletPhaseScopeVm   JellyFishGraph { get; private set; }
    /// <summary>
    /// The five AutoMix properties hold separate instances of the same type, built with no
    /// arguments.
    /// </summary>
    public TabletAutoMixViewModel        AutoMix4 { get; private set; }
    public TabletAutoMixViewModel        AutoMix8 { get; private set; }
    public TabletAutoMixViewModel        AutoMix12 { get; private set; }
    public TabletAutoMixViewModel        AutoMix16 { get; private set; }
    public TabletAutoMixViewModel        AutoMix24 { get; private set; }
    public TabletTfAnalyserViewModel     TfAnalyser { get; private set; }

    public AutoPanViewModel              AutoPan { get; private set; }

    #endregion

    /// <summary>
    /// Unlike the effects, this switch is built as a single assigner control rather than loaded as
    /// a scope, so its control name carries no "Fx" prefix.
    /// </summary>
    public LedSwitchAssignerControlViewModel DspDeallocated { get; private set; }

    // ReSharper disable once StringLiteralTypo
    public void LoadInScope(AssignerScope assignerScope)
    {
        // Registers the switch as "DSPDeallocated" directly in the incoming scope, before any
        // prefixed child loads. Passing the scope unextended keeps this name at the scope's own
        // level.
        assignerScope.BuildAssignerControls(new Dictionary<IBuildsAssignerControl, string>
        {
            { DspDeallocated, "DSPDeallocated" }
        });

        // Each key is a control prefix, and the value it maps to receives the scope extended by
        // that prefix. Every key ends in a dot, so the prefix and the child control name stay
        // separated when joined. Keys must be unique, because the collection initializer calls
        // Dictionary.Add, and a duplicate throws ArgumentException before anything loads. Several
        // keys do not echo their property name: "FxSimpleDelay." maps to LongSimpleDelay,
        // "FxReverbHallSmall." to ReverbHallOriginal, "FxSubSynth." to SubmoniX, and
        // "FxListenMicComp*." and "FxSoftSat*." to the AutoMix properties. These strings are what
        // remote controls address, so renaming a property must not change its key.
        assignerScope.ExtendAndLoad(new Dictionary<string, ILoadsInAssignerScope>
        {
            { "FxAmpCab.", AmpCab },
            { "FxBassAmp.", BassAmp },
            { "FxBusComp.", BusComp },
            { "FxEnhancer.", Enhancer },
            { "FxGraphicEQ.", GraphicEq },
            { "FxMEqASuperMix.", Multi8BandEq },
            { "FxMEqCStudioRack.", Multi16BandEq },
            { "FxMEqDJM900.", Multi24BandEq },
            { "FxDrawEQ.", DrawEq },
            { "FxParametric6EQ.", Param6EqControlVm },
            { "FxParametric10EQ.", Param10EqControlVm },
            { "FxListenMicComp.", ListenMicComp },
            { "FxMultiBandComp.", MultiBandComp },
            { "FxDeEsser.", DeEsser },
            { "FxReverbHallSmall.", ReverbHallOriginal },
            { "FxReverbHallMedium.", ReverbAmbient },
            { "FxReverbHallLarge.", ReverbCathedral },
            { "FxReverbRoomSmall.", ReverbRecordingRoom },
            { "FxReverbRoomMedium.", ReverbStadium },
            { "FxReverbRoomLarge.", ReverbTight },
            { "FxLeVerb.", LeVerb },
            { "FxReverbGated.", GatedVerb },
            { "FxReverbPlate.", PlateVerb },
            { "FxReverbDegen.", DegenVerb },
            { "FxTapeEcho.", TapeEcho },
            { "FxPingPongDelay.", PingPong },
            { "FxVhd.", Vhd },
            { "FxFftAnalyser.", FftAnalyser },
            { "FxSimpleDelay.", LongSimpleDelay },
            { "FxShortSimpleDelay.", ShortSimpleDelay },
            { "FxMulti6TapDelay.", Multi6TapDelay },
            { "FxMulti4TapDelay.", Multi4TapDelay },
            { "FxMulti2TapDelay.", Multi2TapDelay },
            { "FxTransientShaper.", TransientShaper },
            { "FxSplMeter.", SplMeterVm },
            { "FxStereoMonitoring.", StereoMon },
            { "FxFlangerPanning.", FlangerPanning },
            { "FxFlangerBandsplit.", FlangerBandSplit },
            { "FxFlangerClassic.", FlangerClassic },
            { "FxFlangerEnvelope.", FlangerEnvelope },
            { "FxFuncGen.", FuncGen },
            { "FxSubSynth.", SubmoniX },
            { "FxRackGate.", RackGate },
            { "FxMultiFormatMonitoring.", MultiMon },

            { "FxChorusBandSplit.", ChorusBandSplit },
            { "FxChorusGuitar.", ChorusGuitar },
            { "FxChorusVocal.", ChorusVocal },
            { "FxChorusStereo.", ChorusStereo },

            { "FxListenMicCompA.", AutoMix4 },
            { "FxListenMicCompB.", AutoMix8 },
            { "FxListenMicCompC.", AutoMix12 },
            { "FxSoftSat.", AutoMix16 },
            { "FxSoftSatSide.", AutoMix24 },

            { "FxLissajousPhaseScope.", LissajousGraph},
            { "FxDeNoiser.", DeNoiser },
            { "FxPhaserClassic.", PhaserClassic },
            { "FxPitchShifter.", PitchShifter },
            { "FxJellyfishPhaseScope.", JellyFishGraph },
            { "FxTfAnalyser.", TfAnalyser },

            { "FxAutoPan.", AutoPan }

        });
        // The three dynamic EQs run after the dictionary batch. Each gets its own extended scope:
        // DynamicEq (DYNEQ1) under "FxDynamicEqShelf.", DynamicEq2 (DYNEQ2) under
        // "FxDynamicEqPeak." and DynamicEq1 (DYNEQ3) under "FxDynamicEqSplit.". The Dictionary.Add
        // check above does not see these three prefixes, so a clash between them and a dictionary
        // key would not throw there.
        DynamicEq.LoadInScope(assignerScope.Extend("FxDynamicEqShelf."));
        DynamicEq2.LoadInScope(assignerScope.Extend("FxDynamicEqPeak."));
        DynamicEq1.LoadInScope(assignerScope.Extend("FxDynamicEqSplit."));
    }
}
