/*
 * Exposes the all-pass filter and delay controls for the tablet, loading both in one prefixed
 * Network scope with Regular 1 and index 0. The all-pass control's graph-change event is turned
 * into a phase-plot array published as GraphPoints.
 */
using System;
using PRIRORA.DisplayUtils;
using PRIRORA.Effects.ViewModels.Other;
using PRIRORA.LiveTabletBridge.MVVM.PathProcessing.Delay;
using PRIRORA.NetworkTypes;
using PRIRORA.UIFramework;
using PRIRORA.UIFramework.Assigner;

namespace PRIRORA.LiveTabletBridge.MVVM.PathProcessing
{
    internal class TabletAllPassAndDelayVm : ContainerViewModel
    {
        public const AssignerRegularity Regularity = AssignerRegularity.Network;
        private string m_instancePrefix;
        
        public TabletAllPassAndDelayVm(string instancePrefix)
        {
            m_instancePrefix = instancePrefix;
            AllPassVm = new AllPassSmallScreenViewModel {
                    OptionalInstancePrefix = instancePrefix
                };
            DelayGraphVm = new DelayControlVm();

            // Starts as a one-element array so the length check in AllPassGraphChanged never meets
            // a null array.
            GraphPoints = new double[1];
            // Subscribed in the constructor, so graph updates can arrive before Load has bound the
            // controls.
            AllPassVm.AllPassControl.GraphCalc.GraphChanged += AllPassGraphChanged;
        }
        public AllPassSmallScreenViewModel AllPassVm { get; private set; }
        public DelayControlVm DelayGraphVm { get; private set; }
        private double[] m_graphPoints;
        public double[] GraphPoints
        {
            get { return m_graphPoints; }
            private set
            {
                m_graphPoints = value;
                OnPropertyChanged("GraphPoints");
            }
        }

        #region IDataModel Members
        public override void Load()
        {
            base.Load();
            var scope = new AssignerScope
                            {
                                Regularity = AssignerRegularity.Network,
                                Regular = 1,
                                Index = 0,
                                NamePrefix = m_instancePrefix
                            };
            using (scope)
            {
                AllPassVm.LoadInScope(scope);
                DelayGraphVm.LoadInScope(scope);
            }
        }

        void AllPassGraphChanged(object sender, EventArgs eventArgs)
        {
            // Asks the all-pass graph for its phase plot values; GraphPoints ends up referring to
            // this returned array.
            double[] newPoints = AllPassVm.AllPassControl.GraphCalc.GetPlotValueArray(false, EQGraphPlotType.Phase);
            if(newPoints.Length != GraphPoints.Length)
            {
                GraphPoints = new double[newPoints.Length];
            }
            GraphPoints = newPoints;
        }
        #endregion
    }
}
