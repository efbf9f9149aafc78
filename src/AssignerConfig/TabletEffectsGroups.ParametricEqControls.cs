/*
 * Builds the tablet control group for a parametric EQ effects rack, using a 6-band or 10-band
 * layout depending on the rack type. An outer group, named from the instance prefix and band
 * count, collects the EQ and filter switches, per-band graph and parameter controls, and the
 * high-pass and low-pass filter controls. A nested ".Page" group holds four paged band slots with
 * their thumb-selected and filter-type controls.
 */
using PRIRORA.Severity;
using PRIRORA.NetworkTypes;
using PRIRORA.NetworkUtils;
using PRIRORA.Utils;
using PRIRORA.ViewModel;
using PRIRORA.AssignerGroups;
using PRIRORA.TempestUtils;
using PRIRORA.UIConfig;

#pragma warning disable 0414

namespace PRIRORA.LiveTabletBridge.AssignerConfig
{
	public partial class TabletEffectsGroups : GroupBuilder
	{
		private static PRIRORA.AssignerGroups.ControlGroup BuildParametricEqControlGroup(ControlGroupSpecifier groupSpec, EffectsRackType type, string tabletInstancePrefix)
		{
			{
				// Any rack type other than ParametricEq is treated as the 10-band EQ.
				int nBands = (type == EffectsRackType.ParametricEq) ? 6 : 10;
				// The last two bands are the high-pass and low-pass filters, which are added
				// separately below, so the 6-band EQ has 4 general bands and the 10-band EQ has 8.
				int general_band_count_without_lpf = nBands - 2;
				// Integer division by the four paged slots gives 1 page for 4 general bands and 2
				// pages for 8.
				int pageCount = ((general_band_count_without_lpf) / 4);
				// With prefix P, a 10-band rack gets the ID "PFxParametric10EQ", which also begins
				// every control name below.
				string controlGroupId = tabletInstancePrefix + "FxParametric" + nBands.ToString() + "EQ";
				ControlGroup tabletEqGroup = new ControlGroup(groupSpec.ToControlGroupId (controlGroupId), AssignerControlLocation.Tablet);
				// Page-select controls are added only when the general bands need more than one
				// page, so the 6-band layout has none.
				if ( pageCount > 1 )
				{
					tabletEqGroup
						.AddControl(controlGroupId + ".SelectPage1")
						.AddControl(controlGroupId + ".SelectPage2");
				}
				tabletEqGroup
					.AddControl(controlGroupId + ".EQInLed")
					.AddControl(controlGroupId + ".FilterInLed")
					.AddControl(controlGroupId + ".DisplayHPFGraph")
					.AddControl(controlGroupId + ".DisplayLPFGraph");
				for ( int bandNum = 1; bandNum <= general_band_count_without_lpf; ++bandNum )
				{
					tabletEqGroup.AddControl(controlGroupId + ".DisplayBand" + bandNum.ToString() + "Graph");
				}
				for ( int thumbNum = 1; thumbNum <= general_band_count_without_lpf; ++thumbNum )
				{
					// BandSelect and BandIn put the band number in their names, while the
					// frequency, gain and Q controls keep a single name and pass the band number
					// as the last argument.
					tabletEqGroup
						.AddControl(controlGroupId + ".BandSelect" + thumbNum.ToString())
						.AddControl(controlGroupId + ".BandFrequency", null, null, thumbNum)
						.AddControl(controlGroupId + ".BandFreqDisplay", null, null, thumbNum)
						.AddControl(controlGroupId + ".BandGain", null, null, thumbNum)
						.AddControl(controlGroupId + ".BandGainDisplay", null, null, thumbNum)
						.AddControl(controlGroupId + ".BandQ", null, null, thumbNum)
						.AddControl(controlGroupId + ".BandQDisplay", null, null, thumbNum)
						.AddControl(controlGroupId + ".BandIn" + thumbNum.ToString())
						;
				}
				tabletEqGroup
					.AddControl(controlGroupId + ".HPFSelect")
					.AddControl(controlGroupId + ".HPFFrequency")
					.AddControl(controlGroupId + ".HPFIn")
					.AddControl(controlGroupId + ".LPFSelect")
					.AddControl(controlGroupId + ".LPFFrequency")
					.AddControl(controlGroupId + ".LPFIn")
					.AddControl(controlGroupId + ".HPFDisplay")
					.AddControl(controlGroupId + ".LPFDisplay")
					.AddControl(controlGroupId + ".HP6db")
					.AddControl(controlGroupId + ".HP12db")
					.AddControl(controlGroupId + ".LP6db")
					.AddControl(controlGroupId + ".LP12db");
				// The paged group gets its own ID with a ".Page" suffix and is nested inside the
				// EQ group.
				ControlGroup pagedGroup = new ControlGroup(groupSpec.ToControlGroupId (controlGroupId + ".Page"), AssignerControlLocation.Tablet);
				tabletEqGroup.AddControlGroup(pagedGroup);
				pagedGroup
					.AddControl(controlGroupId + ".B1ThumbSelected")
					.AddControl(controlGroupId + ".B2ThumbSelected")
					.AddControl(controlGroupId + ".B3ThumbSelected")
					.AddControl(controlGroupId + ".B4ThumbSelected");
				// There are always four slots, whatever the band count, which matches the divisor
				// used for pageCount.
				for ( int thumbNum = 1; thumbNum <= 4; ++thumbNum )
				{
					pagedGroup
						.AddControl(controlGroupId + ".PagedSelect" + thumbNum.ToString())
						.AddControl(controlGroupId + ".PagedFrequency", null, null, thumbNum)
						.AddControl(controlGroupId + ".PagedFreqDisplay", null, null, thumbNum)
						.AddControl(controlGroupId + ".PagedGain", null, null, thumbNum)
						.AddControl(controlGroupId + ".PagedGainDisplay", null, null, thumbNum)
						.AddControl(controlGroupId + ".PagedQ", null, null, thumbNum)
						.AddControl(controlGroupId + ".PagedQDisplay", null, null, thumbNum)
						.AddControl(controlGroupId + ".PagedIn" + thumbNum.ToString());
				}
				for ( int bandNum = 1; bandNum <= 4; ++bandNum )
				{
					pagedGroup
						.AddControl(controlGroupId + ".PagedB" + bandNum.ToString() + "Type1")
						.AddControl(controlGroupId + ".PagedB" + bandNum.ToString() + "Type2")
						.AddControl(controlGroupId + ".PagedB" + bandNum.ToString() + "Type3")
						.AddControl(controlGroupId + ".PagedB" + bandNum.ToString() + "FilterType")
						;
				}
				// Callers get only the outer group and reach the paged group through it.
				return tabletEqGroup;
			}
		}

	}
}
