using System.Collections.Generic;
using PRIRORA.NetworkTypes;
using PRIRORA.UtilsLib;

namespace PRIRORA.SmallScreen.AssignerConfig
{
    public partial class TabletEffectsGroupPagingFunctions : PRIRORA.AssignerGroups.GroupBuilder
    {
        /// <summary>
        /// Page and band counts are public constants so paging code elsewhere can size its page
        /// sets from them.
        /// </summary>
        public const int NumGraphicEqPages = 3;
        public const int NumMEqPages = 3;
        public const int NumDrawEqPages = 3;
        public const int NumParametricEqPages = 2;
        public const int NumMultiBandCompBands = 3;

        /// <summary>
        /// Keyed by an integer selector; looking up a key that is absent throws
        /// KeyNotFoundException, so callers should use TryGetValue for unchecked input.
        /// </summary>
        public static  readonly Dictionary<int, EffectsRackType> DynamicEqTypes = new Dictionary<int, EffectsRackType>
                                                                       {
                                                                            {4, EffectsRackType.DynamicEqShelf},
                                                                            {2, EffectsRackType.DynamicEqPeak},
                                                                            {1, EffectsRackType.DynamicEqSplit}
                                                                        }; 

        /// <summary>
        /// Keys here are 8, 16 and 24; any other count has no matching rack type.
        /// </summary>
        public static  readonly Dictionary<int, EffectsRackType> MEqTypes = new Dictionary<int, EffectsRackType>
                                                                       {
                                                                            {8, EffectsRackType.MEqASuperMix},
                                                                            {16, EffectsRackType.MEqCStudioRack},
                                                                            {24, EffectsRackType.MEqDJM900}
                                                                        }; 

        /// <summary>
        /// Keys are the tap counts 2, 4 and 6, each mapped to its multi-tap delay variant.
        /// </summary>
        public static readonly Dictionary<int, EffectsRackType> MultiTapDelayTypes = new Dictionary<int, EffectsRackType>
                                                                                    {
                                                                                        {2, EffectsRackType.MultiTapDelayC},
                                                                                        {4, EffectsRackType.MultiTapDelayB},
                                                                                        {6, EffectsRackType.MultiTapDelayA}
                                                                                    };

        public TabletEffectsGroupPagingFunctions(){}

        /// <summary>
        /// Static, so the flag is shared by every instance and page-swapping functions are built
        /// once per process, however many builders run.
        /// </summary>
        private static bool s_functionsCreated = false;

        #region Protected Methods

        protected override void BuildControlGroups()
        {}

        protected override void BuildFunctionGroups()
        {}

        protected override void BuildSelectionFunctions()
        {
            // The check and set are not locked; calls on more than one thread at once could both
            // pass the check.
            if (!s_functionsCreated)
            {
                // Set before building so a re-entrant call made while building does not build a
                // second time.
                s_functionsCreated = true;
                BuildPageSwappingSelectionFunctions();
            }   
        }

        #endregion
    }
}
