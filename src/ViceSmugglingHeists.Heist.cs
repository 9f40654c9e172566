/*
 * Helper routines for a heist script: they choose fingerprint slice textures for eight hack slots,
 * stage animation, trolley-looting and lockbox-drilling scenes, spawn the two vault trolleys, and
 * tear everything down again. Most methods do little work themselves: they copy their arguments
 * into shared fields and set a flag or counter (simpleanim, trolleylooting1active with tl1i,
 * drillingboxesactive with dbai) for other routines to act on. Spawned peds, props, blips and
 * vehicles are tracked in shared lists, which clear and clearall walk, deleting whatever still
 * exists. spawnvault depends on spawnproptolistrdr and spawnblip leaving their results in
 * temproprdr and objblip, and reads those right after each call.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ViceSmugglingHeists
{  
    public partial class ViceSmugglingHeists : Script
    {
        /// <summary>
        /// Blip color made by casting the number 50 to BlipColor rather than using a named member;
        /// spawnvault uses it for every diamond trolley blip.
        /// </summary>
        private const BlipColor diamondblipcolor = (BlipColor)50;

        /// <summary>
        /// Maps each of the eight indexes hackone through hackeight to its own string field cayos1
        /// through cayos8, where index k gives slice number k + 1. For example, hackthree = 0 sets
        /// cayos3 to slice_01, and hackeight = 7 sets cayos8 to slice_08. Each index is tested
        /// against all eight values with separate if statements, so at most one test matches per
        /// index. An index outside 0 to 7 matches none of them, and its string keeps the value it
        /// had before.
        /// </summary>
        private void selectslices()
        {
            if (hackone == 0)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackone == 1)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackone == 2)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackone == 3)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackone == 4)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackone == 5)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackone == 6)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackone == 7)
            {
                cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hacktwo == 0)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hacktwo == 1)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hacktwo == 2)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hacktwo == 3)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hacktwo == 4)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hacktwo == 5)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hacktwo == 6)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hacktwo == 7)
            {
                cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackthree == 0)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackthree == 1)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackthree == 2)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackthree == 3)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackthree == 4)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackthree == 5)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackthree == 6)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackthree == 7)
            {
                cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackfour == 0)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackfour == 1)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackfour == 2)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackfour == 3)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackfour == 4)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackfour == 5)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackfour == 6)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackfour == 7)
            {
                cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackfive == 0)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackfive == 1)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackfive == 2)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackfive == 3)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackfive == 4)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackfive == 5)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackfive == 6)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackfive == 7)
            {
                cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hacksix == 0)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hacksix == 1)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hacksix == 2)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hacksix == 3)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hacksix == 4)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hacksix == 5)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hacksix == 6)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hacksix == 7)
            {
                cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackseven == 0)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackseven == 1)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackseven == 2)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackseven == 3)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackseven == 4)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackseven == 5)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackseven == 6)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackseven == 7)
            {
                cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
            if (hackeight == 0)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            }
            if (hackeight == 1)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            }
            if (hackeight == 2)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            }
            if (hackeight == 3)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            }
            if (hackeight == 4)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            }
            if (hackeight == 5)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
            }
            if (hackeight == 6)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            }
            if (hackeight == 7)
            {
                cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            }
        }

        /// <summary>
        /// Sets the eight hack indexes and the matching slice names directly. Each string is the
        /// one selectslices would pick, for example hackone = 1 gives slice_02. The indexes
        /// use each of 0 to 7 exactly once, so if one index changes, its string must change too.
        /// </summary>
        private void defaulthack()
        {
            hackeight = 5;
            hackseven = 7;
            hacksix = 6;
            hackfive = 3;
            hackfour = 2;
            hackthree = 0;
            hacktwo = 4;
            hackone = 1;
            // These two sprite values are set together with the indexes, so a reset through
            // defaulthack also resets them.
            spriteXselect = 0.326f;
            spriteYselect = 0.358f;
            cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
            cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
            cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
            cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
            cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
            cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
            cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
            cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
        }

        /// <summary>
        /// Removes the entities tracked in pedlist, proplist and objblips, then sets mai2 to 1 and
        /// tii to -1, the same values clearall uses. Each entity is checked for existence first,
        /// because the game may already have removed it. The lists keep their entries, so a later
        /// call or clearall meets the same handles again, and the existence checks skip them.
        /// </summary>
        private void clear()

        {
            foreach (Ped item in pedlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item))
                {
                    item.Delete();
                }

            }

            foreach (Prop item2 in proplist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item2))
                {
                    item2.Delete();
                }

            }

            foreach (Blip item3 in objblips)
            {
                if (Function.Call<bool>(Hash.DOES_BLIP_EXIST, item3))
                {
                    item3.Remove();
                }

            }

            mai2 = 1;
            tii = -1;
        }

        /// <summary>
        /// Fades the screen in when inorout is true and out when it is false, over time
        /// milliseconds.
        /// </summary>
        private void fade(bool inorout, int time)
        {
            if (inorout)
            {
                Game.FadeScreenIn(time);
            }
            else
            {
                Game.FadeScreenOut(time);
            }
        }

        /// <summary>
        /// Stores the pose and animation names in fields and sets simpleanim to 0 as its last step,
        /// for a routine elsewhere to use. A prop is created only when delsimpphone and dualanim
        /// are both true and pae is false, so modelname is ignored in every other case. When the
        /// model is not valid or not in the game files, no prop is made and temprop keeps its
        /// earlier value.
        /// </summary>
        private void simpleanimation(Vector3 pos, Vector3 rot, string animindex, string panim, string proanim, string modelname, bool twostage, string proanim2, string panim2)
        {
            twostageanim = twostage;
            sapos = pos;
            sarot = rot;
            animindexi = animindex;
            panimi = panim;
            proanimi = proanim;
            if (delsimpphone && dualanim && !pae)
            {
                Model model = new Model(modelname);
                model.Request(10000);

                if (model.IsValid && model.IsInCdImage)
                {
                    // Request only starts the load, so the script yields in 50 ms steps until the
                    // model is ready, before CreateProp uses it.
                    while (!model.IsLoaded)
                        Script.Wait(50);
                    Prop prop = World.CreateProp(model, pos, rot, false, false);
                    // The prop is frozen and has no collision, so the ped's animation can play
                    // through it without the prop being pushed around.
                    prop.FreezePosition = true;
                    prop.HasCollision = false;
                    temprop = prop;
                }
            }

            proanimi2 = proanim2;
            panimi2 = panim2;
            simpleanim = 0;
        }

        /// <summary>
        /// Acts on whichever ped is currently held in tped, so that field has to be set before this
        /// is called. It clears the ped's flee attributes, sets config flag 17, and blocks
        /// non-temporary events, which stops ambient events from overriding the ped's current task.
        /// </summary>
        private void blockflee()
        {

            Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
            Function.Call(Hash.SET_PED_CONFIG_FLAG, tped, 17, 1);
            Function.Call(Hash.SET_PED_FLEE_ATTRIBUTES, tped, 0, 0);
            Function.Call(Hash.SET_PED_CONFIG_FLAG, tped, 17, 1);
            Function.Call(Hash.SET_BLOCKING_OF_NON_TEMPORARY_EVENTS, tped, true);
        }

        /// <summary>
        /// Copies the trolley prop, its blip, its content type and its index into the looting
        /// fields, then switches looting on. indexnumber goes into both lindexnumber and
        /// lindexphasenum. tl1i starts at 20, and loottpos holds the prop's position as it is when
        /// this is called.
        /// </summary>
        private void createtrollylootingscene(Prop loot, Blip blip, string type, int indexnumber)
        {
            loottpos = loot.Position;
            lindexnumber = indexnumber;
            backingass2 = false;
            lootcam = true;
            vaultcontstring = type;
            vaultt1prop = loot;
            vaultt1blip = blip;
            lindexphasenum = indexnumber;
            trolleylooting1active = true;
            tl1i = 20;
        }

        /// <summary>
        /// Starts the given music event and sets the WantedMusicDisabled audio flag, so
        /// wanted-level music does not replace it. clearall sets the flag back to false.
        /// </summary>
        private void music(string song)
        {
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, song);
            Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", true);
        }

        /// <summary>
        /// Stores the deposit box prop, its blip, its drill pattern and its animation index, then
        /// turns on drilling with dbai starting at 10. lootingdisabled is set to true while the
        /// drilling scene is set up.
        /// </summary>
        private void createdepositscene(Prop prop, Blip blip, string pattern, int animindexl)
        {
            depoblip = blip;
            dindexphasenum = animindexl;
            drillingboxesactive = true;
            depobocprop2 = prop;
            drillpatern = pattern;
            // Setting the rate of the synchronized scene held in timerindexanim2 to 0 freezes that
            // scene at its current frame.
            Function.Call(Hash.SET_SYNCHRONIZED_SCENE_RATE, timerindexanim2, 0f);
            second2 = 3;
            lootingdisabled = true;
            onlyonced = true;
            // These audio, stream and animation-dictionary requests do not block. Assets load over
            // the next frames, so code that plays them has to wait until they are loaded.
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL_2", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "dlc_heist3\\casino_heist_finale_general_01", 1);
            Function.Call(Hash.LOAD_STREAM, "DRILL_POWER_UP", "casino_heist_finale_general_01");
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", 1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST\\HEIST_FLEECA_DRILL", false, -1);
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "DLC_MPHEIST/HEIST_FLEECA_DRILL", 1);
            demoncoren = 0;
            // Dictionaries for the three lockbox variants of drill pattern 03 are requested here,
            // before any of them is needed.
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_02@male@");
            Function.Call(Hash.REQUEST_ANIM_DICT, "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_03@male@");
            Function.Call(Hash.REQUEST_SCRIPT_AUDIO_BANK, "casino_heist_finale_general_01", 0, -1);
            dbai = 10;
        }

        /// <summary>
        /// Chooses the contents of the two vault trolleys from the ini settings, spawns the two
        /// props at fixed positions and marks each with a blip. The settings are read in the order
        /// Cash, Gold, Diamonds, Random, so a later setting that is True overrides an earlier one.
        /// A setting counts only when it reads exactly "True". When none of them matches, vmodel,
        /// vmodel2 and the type strings keep whatever values they had before.
        /// </summary>
        private void spawnvault()
        {
            vlspawned = true;
            if (ini.Read("Vault Allways Cash", "Settings") == "True")
            {
                vmodel = "ch_prop_ch_cash_trolly_01c";
                vmodel2 = "ch_prop_ch_cash_trolly_01c";
                vaultcontstring2 = "Cash";
                vaultcontstring3 = "Cash";
                ttype2 = "Cash";
                ttype3 = "Cash";
            }

            if (ini.Read("Vault Allways Gold", "Settings") == "True")
            {
                vmodel = "ch_prop_gold_trolly_01c";
                vmodel2 = "ch_prop_gold_trolly_01c";
                vaultcontstring3 = "Gold";
                vaultcontstring2 = "Gold";
                ttype3 = "Gold";
                ttype2 = "Gold";
            }

            if (ini.Read("Vault Allways Diamonds", "Settings") == "True")
            {
                vmodel = "ch_prop_diamond_trolly_01c";
                vmodel2 = "ch_prop_diamond_trolly_01c";
                vaultcontstring2 = "Diamonds";
                vaultcontstring3 = "Diamonds";
                ttype2 = "Diamonds";
                ttype3 = "Diamonds";
            }

            if (ini.Read("Vault Random", "Settings") == "True")
            {
                // Each trolley gets its own random roll from 0 to 9, since the upper bound is
                // excluded. A roll of 0–4 gives cash, 5–8 gold and 9 diamonds, so the odds are 5,
                // 4 and 1 in 10. For example, a first roll of 7 makes the first trolley gold, and
                // a second roll of 2 makes the second one cash.
                int num = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 10);
                if (num < 5)
                {
                    vmodel = "ch_prop_ch_cash_trolly_01c";
                    vaultcontstring2 = "Cash";
                    ttype2 = "Cash";
                }

                if (num > 4 && num < 9)
                {
                    vmodel = "ch_prop_gold_trolly_01c";
                    vaultcontstring2 = "Gold";
                    ttype2 = "Gold";
                }

                if (num > 8)
                {
                    vmodel = "ch_prop_diamond_trolly_01c";
                    vaultcontstring2 = "Diamonds";
                    ttype2 = "Diamonds";
                }

                num = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 10);
                if (num < 5)
                {
                    vmodel2 = "ch_prop_ch_cash_trolly_01c";
                    vaultcontstring3 = "Cash";
                    ttype3 = "Cash";
                }

                if (num > 4 && num < 9)
                {
                    vmodel2 = "ch_prop_gold_trolly_01c";
                    vaultcontstring3 = "Gold";
                    ttype3 = "Gold";
                }

                if (num > 8)
                {
                    vmodel2 = "ch_prop_diamond_trolly_01c";
                    vaultcontstring3 = "Diamonds";
                    ttype3 = "Diamonds";
                }
            }

            // spawnproptolistrdr leaves the new prop in temproprdr, and it has to be copied out
            // before the next spawn call replaces it. Both props are added to proplist2.
            spawnproptolistrdr(vmodel, new Vector3(5301.2676f, -5189.495f, 82.55239f), new Vector3(0f, 0f, 95.204f), true, true, proplist2);
            vlp1 = temproprdr;
            spawnproptolistrdr(vmodel2, new Vector3(5299.597f, -5190.545f, 82.55239f), new Vector3(0f, 0f, -13.3234f), true, true, proplist2);
            vlp2 = temproprdr;
            // Picks the blip sprite and color from the content type, with Cash green, Gold yellow
            // and Diamonds diamondblipcolor. The blip is added to objblips2.
            if (vaultcontstring2 == "Cash")
            {
                spawnblip(vlp1.Position, vaultcontstring2, 272, BlipColor.Green, true, false, true, objblips2);
            }

            if (vaultcontstring2 == "Gold")
            {
                spawnblip(vlp1.Position, vaultcontstring2, 618, BlipColor.Yellow, true, false, true, objblips2);
            }

            if (vaultcontstring2 == "Diamonds")
            {
                spawnblip(vlp1.Position, vaultcontstring2, 617, diamondblipcolor, true, false, true, objblips2);
            }

            // spawnblip leaves the new blip in objblip. If the type matched none of the three
            // strings, no blip was made and vl1b gets whatever objblip held before.
            vl1b = objblip;
            if (vaultcontstring3 == "Cash")
            {
                spawnblip(vlp2.Position, vaultcontstring3, 272, BlipColor.Green, true, false, true, objblips2);
            }

            if (vaultcontstring3 == "Gold")
            {
                spawnblip(vlp2.Position, vaultcontstring3, 618, BlipColor.Yellow, true, false, true, objblips2);
            }

            if (vaultcontstring3 == "Diamonds")
            {
                spawnblip(vlp2.Position, vaultcontstring3, 617, diamondblipcolor, true, false, true, objblips2);
            }

            vl2b = objblip;
        }

        private void cower()
        {
            // Gives a cower task to every hostage that still exists and is alive. Deleted and dead
            // hostages are skipped.
            foreach (Ped item in hostagepeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item) && item.IsAlive)
                {
                    item.Task.Cower(-1);
                }
            }
        }

        /// <summary>
        /// Starts a fixed music event and turns off wanted-level music, the same way music does.
        /// </summary>
        private void Playbop()
        {
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "GR_SELL_HILL_CLIMB_START");
            Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", true);
        }

        /// <summary>
        /// Ends the heist: it resets the state fields, deletes every tracked ped, prop and vehicle
        /// that still exists, and removes the blips in objblips. It then empties all of the
        /// tracking lists. Entities are deleted before their list is cleared, because clearing
        /// first would drop the only handles to them. It also stops the heist music and lets
        /// wanted-level music play again.
        /// </summary>
        private void clearall()
        {
            heistactive = false;
            tii = -1;
            mai2 = 1;
            hei = -1;
            Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", false);
            wnt = -1;
            initb = false;
            foreach (Ped item in enemlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item))
                {
                    item.Delete();
                }
            }

            foreach (Ped item2 in hostagepeds)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item2))
                {
                    item2.Delete();
                }
            }

            foreach (Ped item3 in pedlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item3))
                {
                    item3.Delete();
                }
            }

            foreach (Ped ally in allies)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, ally))
                {
                    ally.Delete();
                }
            }

            foreach (Blip item4 in objblips)
            {
                if (Function.Call<bool>(Hash.DOES_BLIP_EXIST, item4))
                {
                    item4.Remove();
                }
            }

            foreach (Prop item5 in proplist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item5))
                {
                    item5.Delete();
                }
            }

            // proplist is emptied right after its props are deleted. The remaining lists are
            // emptied together at the end.
            proplist.Clear();
            foreach (Prop item6 in proplist2)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, item6))
                {
                    item6.Delete();
                }
            }

            foreach (Vehicle veh in vehlist)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, veh))
                {
                    veh.Delete();
                }
            }

            foreach (Vehicle veh2 in vehlist2)
            {
                if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, veh2))
                {
                    veh2.Delete();
                }
            }

            depolist.Clear();
            allies.Clear();
            proplist2.Clear();
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "HEI4_FIN_STOP_MUSIC");
            heistblips.Clear();
            enemlist.Clear();
            hostagepeds.Clear();
            pedlist.Clear();
            objblips.Clear();
            objblips2.Clear();
            vehlist.Clear();
            vehlist2.Clear();
        }

        /// <summary>
        /// Raises the bank alarm. It marks the heist active and alerted, sets tii to 0 (it is -1
        /// after a reset), and starts the chase music. ofped is sent to fight hated targets within
        /// a radius of 88889, which covers the whole map, so that field must already hold a spawned
        /// ped.
        /// </summary>
        private void alert()
        {
            heistactive = true;
            alerted = true;
            tii = 0;
            UI.Notify("Bank alerted.");
            ofped.Task.FightAgainstHatedTargets(88889f);
            Playbop();
        }

        /// <summary>
        /// Records the moment the camera raised the alarm. camtime is set to Game.GameTime in
        /// milliseconds, so elapsed time can be measured from it later to enforce the delay the
        /// help message describes.
        /// </summary>
        private void camalert()
        {
            UI.Notify("Camera alerted.");
            UI.ShowHelpMessage("There is a small delay on the CCTV footage. Eliminate the security guard before he notices you.", 9000);
            camalerted = true;
            camtime = Game.GameTime;
        }
    }
}
