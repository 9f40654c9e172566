/*
 * Sets up the decorative state of two game interiors, found by fixed world coordinates, by
 * toggling their native entity sets. The single method first makes sure both interiors are
 * enabled. It then runs a reset pass that switches off every entity set it names. After that it
 * switches on a fixed base group plus one ceiling, floor, neon and mural option, picked by four
 * local integers. Nothing is kept between calls: the interior handles are looked up again each
 * time, and since the settings are local constants, every call ends in the same layout.
 */
using GTA;
using GTA.Math;
using GTA.Native;

namespace ViceSmugglingHeists
{
    public partial class ViceSmugglingHeists : Script
    {
        /// <summary>
        /// Takes no parameters and returns nothing, so the layout is changed by editing the four
        /// integers at the top. Every native call passes an interior handle and an entity-set name
        /// string. Within each group the code relies on the deactivations running before the
        /// activations, so only the chosen option is left on.
        /// </summary>
        private void newarcade()
        {
            // Settable Values
            int CeilingArcade = 3; // 0 for derelict; 1 beams; 2 flat; 3 mirrored
            // Floor value 0 picks the derelict carpet set. Values 1 to 8 map one to one, so n
            // switches on entity_set_floor_option_0n and the 4 here gives option_04. A ceiling or
            // floor value outside its range matches no branch below, so that group ends with
            // nothing active after the reset.
            int FloorArcade = 4; // 0 for carpet; 1-8 for tiled choice
            // The neon value maps in reverse: value n switches on entity_set_mural_neon_option_0(9
            // - n). The 7 here lights option_02, and 1 lights option_08. Zero picks
            // entity_set_hip_light_no_neon instead of any neon option.
            int NeonArcadealignment = 7; // before numbers for mural, reversing works for mural
            // Uses the same reversed mapping as the neon value, applied to
            // entity_set_mural_option_0(9 - n). The 3 here gives option_06 and 8 gives option_01.
            // Zero, or any value above 8, leaves every mural option off.
            int MuralArcadealignment = 3; // 1 - 8 options, 1 = farthest back murals, reversing reverts


            // Reflection side base
            int RacerArcadeReImap = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, 2730.000, -380.0, -50.0);

            // Main arcade base
           int RacerArcadeMainimap = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, 2697.615, -376.3891, -56.46193);

            // Interior and set resets
            Function.Call(Hash.DISABLE_INTERIOR, RacerArcadeReImap, false);
            // Passing false to DISABLE_INTERIOR enables each interior, so both are usable before
            // any entity set is touched. Both handles come from the coordinate lookups above.
            Function.Call(Hash.DISABLE_INTERIOR, RacerArcadeMainimap, false);

            // The plushie sets on the reflection-side interior are switched off here and never
            // switched back on anywhere in this method, so they end up hidden after every call.
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_01");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_02");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_03");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_04");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_05");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_06");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_07");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_08");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "Entity_Set_Plushie_09");

            // The capitalised Set_Plan_ sets on the main interior are handled the same way. None
            // of them is activated later, so these props stay off after each call.
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Cockroaches");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Drone_Parts");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Fireman_Helmetv");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Gruppe_Sechs_Outfits");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Hacking_Device");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Plastic_Explosives");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Stealth_Outfits");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Vault_Drill_Alt");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Vault_KeyCard_01a");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Vault_Laser");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "Set_Plan_Vault_Laser_Alt");


            // Base Loads
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_ceiling_beams");
            // Every ceiling, floor, neon, mural and trophy set on the reflection-side interior is
            // switched off before any is chosen. Because of this, each selection block below only
            // has to turn its one choice on. Without this pass, an option turned on by an earlier
            // call would stay visible next to the new one.
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_ceiling_flat");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_ceiling_mirror");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_derelict");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_derelict_carpet");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_derelict_clean_up");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_streetx4");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_brawler");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_cabs");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_gunner");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_king");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_love");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_monkey");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_patriot");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_racer");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_retro");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_strife");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_teller");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_big_screen");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_constant_geometry");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_01");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_02");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_03");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_04");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_05");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_06");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_07");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_08");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_hip_light_no_neon");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_01");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_02");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_03");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_04");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_05");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_06");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_07");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_08");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_01");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_02");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_03");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_04");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_05");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_06");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_07");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_08");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_ret_light_no_neon");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_screens");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "set_plan_arcade_x4");
            // The lowercase set_plan_ sets from here down are reset against the main interior
            // handle, not the reflection-side handle used just above.
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_bed");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_casino");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_computer");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_garage");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_hacker");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_keypad");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_mechanic");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_no_bed");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_plans");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_pre_setup");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_scribbles");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_setup");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_vault");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_wall");
            Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_weapons");


            // These are separate if statements rather than else-ifs, but the value is a single
            // integer, so at most one of them matches. Value 0 brings up the derelict set together
            // with its clean-up set.
            if (CeilingArcade == 0)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_derelict_clean_up");
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_derelict");
            }
            if (CeilingArcade == 1)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_ceiling_beams");
            }
            if (CeilingArcade == 2)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_ceiling_flat");
            }
            // Value 3 switches on two sets at once. With the default of 3, both
            // entity_set_arcade_set_ceiling_mirror and entity_set_arcade_set_ceiling_flat end up
            // active.
            if (CeilingArcade == 3)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_ceiling_mirror");
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_ceiling_flat");
            }

            // This base group is switched on whatever the settings are: the street set, the trophy
            // sets, the big screen and the constant geometry.
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_streetx4");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_brawler");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_cabs");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_claw");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_gunner");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_king");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_love");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_monkey");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_patriot");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_racer");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_retro");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_strife");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_trophy_teller");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_big_screen");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_constant_geometry");

            // floors, Walls, and lighting loads

            if (FloorArcade == 0)
            {
                // For carpet, the derelict carpet set goes on and all eight tiled floor options
                // are switched off again. The reset pass has already turned them off, so the floor
                // ends up as carpet with no tiled option.
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_arcade_set_derelict_carpet");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_01");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_02");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_03");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_04");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_05");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_06");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_07");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_08");
            }
            // Tiled floors map one to one. With the default of 4, only the option_04 branch fires,
            // and the other seven options stay off from the reset.
            if (FloorArcade == 1)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_01");
            }
            if (FloorArcade == 2)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_02");
            }
            if (FloorArcade == 3)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_03");
            }
            if (FloorArcade == 4)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_04");
            }
            if (FloorArcade == 5)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_05");
            }
            if (FloorArcade == 6)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_06");
            }
            if (FloorArcade == 7)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_07");
            }
            if (FloorArcade == 8)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_floor_option_08");
            }
            // Neon value 0 is handled by two blocks in a row. This one switches on the hip light
            // set without neon, and the next one switches neon options off.
            if (NeonArcadealignment == 0)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_hip_light_no_neon");
            }
            // The reset pass has already switched off all eight neon options. So after this block,
            // value 0 leaves no neon option active, only the hip light set from the block above.
            if (NeonArcadealignment == 0)
            {
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_01");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_02");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_03");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_04");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_05");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_06");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_07");
            }
            // The reversed mapping starts here: 8 gives option_01, counting down to 1, which gives
            // option_08 at the end. With the default of 7, only the next block matches, and
            // entity_set_mural_neon_option_02 is the only neon set active.
            if (NeonArcadealignment == 8)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_01");
            }
            if (NeonArcadealignment == 7)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_02");
            }
            if (NeonArcadealignment == 6)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_03");
            }
            if (NeonArcadealignment == 5)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_04");
            }
            if (NeonArcadealignment == 4)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_05");
            }
            if (NeonArcadealignment == 3)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_06");
            }
            if (NeonArcadealignment == 2)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_07");
            }
            if (NeonArcadealignment == 1)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_neon_option_08");
            }
            // Mural value 0 switches off all eight mural options. This matches the state the reset
            // pass already left, so no mural option is active.
            if (MuralArcadealignment == 0)
            {
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_01");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_02");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_03");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_04");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_05");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_06");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_07");
                Function.Call(Hash.DEACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_08");
            }
            // The option number is 9 minus the value, as in the neon blocks. With the default of
            // 3, only the branch further down that activates entity_set_mural_option_06 matches,
            // and the other seven stay off.
            if (MuralArcadealignment == 8)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_01");
            }
            if (MuralArcadealignment == 7)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_02");
            }
            if (MuralArcadealignment == 6)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_03");
            }
            if (MuralArcadealignment == 5)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_04");
            }
            if (MuralArcadealignment == 4)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_05");
            }
            if (MuralArcadealignment == 3)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_06");
            }
            if (MuralArcadealignment == 2)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_07");
            }
            if (MuralArcadealignment == 1)
            {
                Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_mural_option_08");
            }

            // This retro light set is switched on whatever the neon value is, so it is active
            // alongside any neon option chosen above.
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeReImap, "entity_set_ret_light_no_neon");
            // This set and set_plan_arcade_x4 on the next line are switched on against the main
            // interior handle.
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "entity_set_screens");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_arcade_x4");
            // Both set_plan_bed and set_plan_no_bed are switched on here, along with the computer,
            // keypad and mechanic sets. The casino, garage, hacker, plans, pre-setup, scribbles,
            // setup, vault, wall and weapons sets stay off from the reset pass.
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_bed");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_computer");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_keypad");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_mechanic");
            Function.Call(Hash.ACTIVATE_INTERIOR_ENTITY_SET, RacerArcadeMainimap, "set_plan_no_bed");

        }
    }
}
