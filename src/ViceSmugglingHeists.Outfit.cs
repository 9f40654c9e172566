/*
 * Applies stored clothing to a ped passed in and, when their flags are on, to three companion peds
 * held in the fields ap, bp and cp. setOutfit has two independent time gates on Game.GameTime.
 * While the time is under outfittimer2 plus 2000 ms it applies on every call. Once the time passes
 * outfittimer plus 2000 it applies again and restamps outfittimer, so those repeats come at most
 * once per just over two seconds. The values come from the shared fields D0–D14 and T0–T14 for the
 * passed ped and the arrays c1/ct1, c2/ct2 and c3/ct3 for the companions, none of which are
 * written here.
 */
using System.Windows.Forms;

using GTA;
using GTA.Math;
using GTA.Native;

namespace ViceSmugglingHeists
{
    public partial class ViceSmugglingHeists : Script
    {
        /// <summary>
        /// Rewrites the outfit through native calls and returns nothing. Only the first group of
        /// writes uses the parameter: twelve components and three props. The companions are reached
        /// through fields, so the ped passed in does not change what they receive.
        /// </summary>
        private void setOutfit(Ped ped)
        {
            // Burst window: with outfittimer2 at 5000, any call while GameTime is below 7000
            // applies the outfit, and later calls skip this block. Nothing in this method moves
            // outfittimer2.
            if (Game.GameTime < outfittimer2 + 2000)
            {
                // Component slots 0 through 11 each take drawable Dn and texture Tn. The last
                // argument is the palette id, which is 1 for this ped.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 0, D0, T0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 1, D1, T1, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 2, D2, T2, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 3, D3, T3, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 4, D4, T4, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 5, D5, T5, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 6, D6, T6, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 7, D7, T7, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 8, D8, T8, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 9, D9, T9, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 10, D10, T10, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 11, D11, T11, 1);

                // Props are set only on anchor slots 0, 2 and 3, from the pairs D12/T12, D13/T13
                // and D14/T14. The last argument is the attach flag. No other prop slot is
                // touched.
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 0, D12, T12, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 2, D13, T13, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 3, D14, T14, 1);
                // Each companion has its own flag, and a disabled companion's ped field and arrays
                // are never read. When ped1enabled is set, c1 and ct1 need at least twelve
                // entries, because indexes 0 through 11 are read and a shorter array throws
                // IndexOutOfRangeException.
                if (ped1enabled)
                {
                    // Companion components use palette id 2, unlike the 1 used for the passed ped.
                    // Array index n goes to component slot n.
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 0, c1[0], ct1[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 1, c1[1], ct1[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 2, c1[2], ct1[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 3, c1[3], ct1[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 4, c1[4], ct1[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 5, c1[5], ct1[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 6, c1[6], ct1[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 7, c1[7], ct1[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 8, c1[8], ct1[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 9, c1[9], ct1[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 10, c1[10], ct1[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 11, c1[11], ct1[11], 2);
                }
                // Same pattern for the second companion: bp takes c2 and ct2, which also need at
                // least twelve entries each when ped2enabled is set.
                if (ped2enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 0, c2[0], ct2[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 1, c2[1], ct2[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 2, c2[2], ct2[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 3, c2[3], ct2[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 4, c2[4], ct2[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 5, c2[5], ct2[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 6, c2[6], ct2[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 7, c2[7], ct2[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 8, c2[8], ct2[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 9, c2[9], ct2[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 10, c2[10], ct2[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 11, c2[11], ct2[11], 2);
                }
                // Same pattern for the third companion: cp takes c3 and ct3. No props are set on
                // any companion, only components.
                if (ped3enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 0, c3[0], ct3[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 1, c3[1], ct3[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 2, c3[2], ct3[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 3, c3[3], ct3[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 4, c3[4], ct3[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 5, c3[5], ct3[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 6, c3[6], ct3[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 7, c3[7], ct3[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 8, c3[8], ct3[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 9, c3[9], ct3[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 10, c3[10], ct3[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 11, c3[11], ct3[11], 2);
                }
            }

            // Throttled refresh. The comparison is strict, so with outfittimer at 10000 a call at
            // 12000 skips and a call at 12001 applies.
            if (Game.GameTime > outfittimer + 2000)
            {

                // The stamp is taken before the writes, so it sets the earliest next refresh.
                // After a refresh at 12001, the next one needs GameTime above 14001. If the burst
                // window above also matched on this call, the same outfit is applied twice.
                outfittimer = Game.GameTime;
                // These writes repeat the burst block exactly. A change to slots, palettes or
                // value sources has to be made in both blocks, or the two paths will dress the
                // peds differently.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 0, D0, T0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 1, D1, T1, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 2, D2, T2, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 3, D3, T3, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 4, D4, T4, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 5, D5, T5, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 6, D6, T6, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 7, D7, T7, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 8, D8, T8, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 9, D9, T9, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 10, D10, T10, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, 11, D11, T11, 1);

                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 0, D12, T12, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 2, D13, T13, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, ped, 3, D14, T14, 1);
                // The companion gates are checked again here, so a flag turned on between calls
                // takes effect at the next refresh without waiting for the burst window.
                if (ped1enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 0, c1[0], ct1[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 1, c1[1], ct1[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 2, c1[2], ct1[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 3, c1[3], ct1[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 4, c1[4], ct1[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 5, c1[5], ct1[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 6, c1[6], ct1[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 7, c1[7], ct1[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 8, c1[8], ct1[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 9, c1[9], ct1[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 10, c1[10], ct1[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ap, 11, c1[11], ct1[11], 2);
                }
                // Second companion in the refresh path, reading the same c2/ct2 arrays with
                // palette id 2.
                if (ped2enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 0, c2[0], ct2[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 1, c2[1], ct2[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 2, c2[2], ct2[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 3, c2[3], ct2[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 4, c2[4], ct2[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 5, c2[5], ct2[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 6, c2[6], ct2[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 7, c2[7], ct2[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 8, c2[8], ct2[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 9, c2[9], ct2[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 10, c2[10], ct2[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, bp, 11, c2[11], ct2[11], 2);
                }
                // Third companion in the refresh path. This is the last write, and the method ends
                // without changing outfittimer2.
                if (ped3enabled)
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 0, c3[0], ct3[0], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 1, c3[1], ct3[1], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 2, c3[2], ct3[2], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 3, c3[3], ct3[3], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 4, c3[4], ct3[4], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 5, c3[5], ct3[5], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 6, c3[6], ct3[6], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 7, c3[7], ct3[7], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 8, c3[8], ct3[8], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 9, c3[9], ct3[9], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 10, c3[10], ct3[10], 2);
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, cp, 11, c3[11], ct3[11], 2);
                }
            }
        }
    }
}
