/*
 * Adapts the external-comms caretaker for the live tablet. It provides no debug window and builds
 * a LiveTabletRootVm sized for twelve strips. Once the view-model bridge exists, it registers one
 * update delegate for each dotted property path into that root. Each path names a meter or plot
 * value, and its delegate is the refresh method on the matching sub-view-model. The registrations
 * rely on CreateBaseRootViewModel having built the root, because they cast RootViewModel back to
 * LiveTabletRootVm.
 */
using PRIRORA.NetworkTypes;
using PRIRORA.ProjectLib;
using PRIRORA.CmdInterp;
using PRIRORA.ConfigUtilsLib;
using PRIRORA.NetUtilsLib;
using PRIRORA.TabletBridge;
using PRIRORA.UIConfig;
using PRIRORA.UIFramework;
using PRIRORA.UtilsLib;
using PRIRORA.PriroraUtils.Track;
using PRIRORA.Utils.Registry;
using PRIRORA.PriroraCommon.Platform;

namespace PRIRORA.LiveTabletBridge
{
    class LiveTabletBridgeCaretaker : ExternalCommsCaretaker
    {
        /// <summary>
        /// The strip count passed to the root view-model when it is created.
        /// </summary>
        private const int NumberOfStrips = 12;

        #region Public Methods

        /// <summary>
        /// Always returns false, so this caretaker provides no debug window.
        /// </summary>
        protected override bool CreateDebugWindowInstance()
        {
            return false;
        }

        /// <summary>
        /// Defers entirely to the base class, because this class holds no fields of its own to
        /// release.
        /// </summary>
        public override void CleanUp()
        {
            base.CleanUp();
        }

        protected override BaseRootViewModel CreateBaseRootViewModel(ClientCapabilites capabilites)
        {
            // The capabilities argument is ignored, so every client gets the same twelve-strip
            // root.
            return new LiveTabletRootVm(NumberOfStrips);
        }

        protected override void OnViewModelBridgeCreated()
        {
            var viewModel = RootViewModel as LiveTabletRootVm;
            // If the root is not a LiveTabletRootVm, for example when it is null, no path is
            // registered at all.
            if (viewModel != null)
            {
                // Register delegate to update Vms to get updated meter Data as an array of bytes (for faders) -
                // this will be called by the VmBridge when it has new data available
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("StripsVm.MeterData", viewModel.StripsVm.UpdateFaderMeterData);

                // Register delegate to update gate meter values
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.DynamicsViewModel.GateMeterValue", viewModel.PathProcessingVm.DynamicsViewModel.UpdateGateStatus);
                
                // Register delegate to update compressor meter values
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.DynamicsViewModel.CompMeterValue", viewModel.PathProcessingVm.DynamicsViewModel.UpdateCompMeterValue);

                // Register delegate to update volume meter value
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.PathFader.MeterData", viewModel.PathProcessingVm.PathFader.UpdateMeterData);

                // Register delegate to update path processing meter values
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.BusComp.CompMeterValue", viewModel.PathProcessingVm.Effects.BusComp.UpdateCompMeterValue);
                // Only the low-band path is registered for the multi-band compressor, and
                // UpdateCompMeterValues is its single handler.
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.MultiBandComp.CompMeterValueLow", viewModel.PathProcessingVm.Effects.MultiBandComp.UpdateCompMeterValues);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.DeEsser.AttenMeterValue", viewModel.PathProcessingVm.Effects.DeEsser.UpdateAttenuationMeterValue);

                // The three dynamic EQ instances each register their own path, binding the same
                // method on their own instance.
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.DynamicEq.MeteredLinePoints", viewModel.PathProcessingVm.Effects.DynamicEq.UpdateDynamicEQMeterValues);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.DynamicEq2.MeteredLinePoints", viewModel.PathProcessingVm.Effects.DynamicEq2.UpdateDynamicEQMeterValues);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.DynamicEq1.MeteredLinePoints", viewModel.PathProcessingVm.Effects.DynamicEq1.UpdateDynamicEQMeterValues);

                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.Vhd.VhdMeterValue", viewModel.PathProcessingVm.Effects.Vhd.UpdateMeterValue);

                // The FFT analyser is keyed by its left Y values path only.
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.FftAnalyser.LeftYValues", viewModel.PathProcessingVm.Effects.FftAnalyser.UpdatePlotValues);

                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.SplMeterVm.SPLMeterValue", viewModel.PathProcessingVm.Effects.SplMeterVm.UpdateSPLMeterValue);

                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.SubmoniX.Band1MeterValue", viewModel.PathProcessingVm.Effects.SubmoniX.UpdateBandMeterValues);

                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.RackGate.GateMeterValue", viewModel.PathProcessingVm.Effects.RackGate.UpdateGateStatus);

                // Each AutoMix size (4, 8, 12, 16 and 24) is keyed by the meter path of its first
                // band and bound to its own UpdateBandMeters.
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.AutoMix4.Bands[0].BandMeterValue", viewModel.PathProcessingVm.Effects.AutoMix4.UpdateBandMeters);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.AutoMix8.Bands[0].BandMeterValue", viewModel.PathProcessingVm.Effects.AutoMix8.UpdateBandMeters);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.AutoMix12.Bands[0].BandMeterValue", viewModel.PathProcessingVm.Effects.AutoMix12.UpdateBandMeters);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.AutoMix16.Bands[0].BandMeterValue", viewModel.PathProcessingVm.Effects.AutoMix16.UpdateBandMeters);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.AutoMix24.Bands[0].BandMeterValue", viewModel.PathProcessingVm.Effects.AutoMix24.UpdateBandMeters);

                // Both phase scopes use the PhaseScopeValues suffix, but each binds the Update
                // method of its own instance.
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.LissajousGraph.PhaseScopeValues",viewModel.PathProcessingVm.Effects.LissajousGraph.Update);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.JellyFishGraph.PhaseScopeValues",viewModel.PathProcessingVm.Effects.JellyFishGraph.Update);

                // Update Vm for Screen Query Page
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("ScreenQueryPage.PathFader.MeterData", viewModel.ScreenQueryPage.PathFader.UpdateMeterData);
                // The TF analyser registers four paths, one for each measurement, each with a
                // separate handler.
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.TfAnalyser.MagMeterValues",viewModel.PathProcessingVm.Effects.TfAnalyser.UpdateMag);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.TfAnalyser.PhaseMeterValues",viewModel.PathProcessingVm.Effects.TfAnalyser.UpdatePhase);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.TfAnalyser.IRMeterValues",viewModel.PathProcessingVm.Effects.TfAnalyser.UpdateIR);
                m_vmBridge.RegisterUpdateDelegateForPropertyPath("PathProcessingVm.Effects.TfAnalyser.CoherenceMeterValues",viewModel.PathProcessingVm.Effects.TfAnalyser.UpdateCoherence);
            }
        }

        #endregion
    }

}
