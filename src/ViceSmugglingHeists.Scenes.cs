/*
 * Runs the heist's timed animation sequences and the fingerprint hack screen, both called every
 * frame from stage 4 of the tick handler. Each sequence is an integer index field that is -1 while
 * idle; a scene setup sets it to its first step, and animstep moves it on one step at a time
 * against a timer field shared by that sequence. Payouts and cleanup hang on the steps that fire.
 * The phone sequence ends by setting animover, which opens hackscreen, and solving the hack clears
 * animover and opens the vault.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System;
using System.Drawing;

namespace ViceSmugglingHeists
{
    public partial class ViceSmugglingHeists : Script
    {
        /// <summary>
        /// One step of a timed sequence: when index is at step and delay ms have passed since timer,
        /// plays clip from dict on the player (none when clip is null), restarts timer and moves index on.
        /// Until dict has loaded it is requested and the step waits.
        /// </summary>
        private bool animstep(ref int index, int step, ref int timer, int delay, string dict, string clip)
        {
            // Several steps of one sequence are checked in a row each frame, so a step with delay
            // 0 fires on the same frame as the step before it; for example dbai set to 11 by the
            // drill setup plays "enter" on that same frame.
            if (index != step || Game.GameTime < timer + delay)
            {
                return false;
            }
            // While the dictionary loads, neither timer nor index changes, so once it has loaded
            // the step fires on the next frame without a fresh wait, the delay having already
            // passed.
            if (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, dict))
            {
                Function.Call(Hash.REQUEST_ANIM_DICT, dict);
                return false;
            }
            // A null clip makes a pure wait step, which ends each sequence a fixed time after its
            // last animation.
            if (clip != null)
            {
                Function.Call(Hash.TASK_PLAY_ANIM, Game.Player.Character, dict, clip, 8f, -8f, -1, 0, 0f, false, false, false);
            }
            // Restarting the timer makes each delay count from the previous step that fired, not
            // from the start of the sequence.
            timer = Game.GameTime;
            // Moving the index off step makes each step answer true only once, which the callers'
            // payout and cleanup blocks rely on.
            index = step + 1;
            return true;
        }

        /// <summary>
        /// Plays the sequences that simpleanimation, createtrollylootingscene, createtablelootingscene
        /// and createdepositscene arm.
        /// </summary>
        private void lootingscenes()
        {
            // While the phone sequence waits at step 0 the player is pinned to sapos and sarot
            // every frame, which holds the spot until the dictionary has loaded and the first clip
            // starts.
            if (simpleanim == 0)
            {
                Game.Player.Character.Position = sapos;
                Game.Player.Character.Heading = sarot.Z;
            }
            // Step 0 has no delay; the prop gets its clip on the same frame the player gets
            // panimi.
            if (animstep(ref simpleanim, 0, ref saindex, 0, animindexi, panimi))
            {
                Function.Call(Hash.PLAY_ENTITY_ANIM, temprop, proanimi, animindexi, 8f, false, true, false, 0f, 0);
            }
            // With twostageanim the second clip pair follows 3000 ms later and the finishing step
            // is 2, so the hack screen opens 6000 ms after the intro; without it, the finish is
            // step 1 and the screen opens after 3000 ms.
            if (twostageanim && animstep(ref simpleanim, 1, ref saindex, 3000, animindexi, panimi2))
            {
                Function.Call(Hash.PLAY_ENTITY_ANIM, temprop, proanimi2, animindexi, 8f, false, true, false, 0f, 0);
            }
            if (animstep(ref simpleanim, twostageanim ? 2 : 1, ref saindex, 3000, animindexi, null))
            {
                if (delsimpphone)
                {
                    temprop.Delete();
                }
                // animover opens hackscreen and keeps the stage 4 prompts closed until the hack is
                // solved.
                animover = true;
                simpleanim = -1;
            }

            string grabdict = "anim@heists@ornate_bank@grab_cash";
            if (trolleylooting1active)
            {
                animstep(ref tl1i, 20, ref tlt, 0, grabdict, "intro");
                animstep(ref tl1i, 21, ref tlt, 1500, grabdict, "grab");
                // The payout lands as "exit" starts, 5500 ms after "intro"; the native's upper
                // bound is exclusive, so Cash pays 60000 to 80000. A vaultcontstring other than
                // these three still counts as loot but adds nothing.
                if (animstep(ref tl1i, 22, ref tlt, 4000, grabdict, "exit"))
                {
                    if (vaultcontstring == "Cash")
                    {
                        totaltake += Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 60000, 80001);
                    }
                    if (vaultcontstring == "Gold")
                    {
                        totaltake += Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 90000, 110001);
                    }
                    if (vaultcontstring == "Diamonds")
                    {
                        totaltake += Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 150000, 200001);
                    }
                    lootcollected++;
                }
                // 1500 ms after "exit" the sequence frees the prompts again: lindexnumber 1 marks
                // the first trolley looted and any other value the second.
                if (animstep(ref tl1i, 23, ref tlt, 1500, grabdict, null))
                {
                    vaultt1blip.Remove();
                    if (lindexnumber == 1)
                    {
                        v1l = true;
                    }
                    else
                    {
                        v2l = true;
                    }
                    lootcam = false;
                    tl1i = -1;
                }
            }

            animstep(ref cashtablelooting1index2, 30, ref playergrabcasht1, 0, cashorgoldanimtable21, "enter");
            animstep(ref cashtablelooting1index2, 31, ref playergrabcasht1, 1500, cashorgoldanimtable21, cashorgoldanimtable22);
            // Same layout as the trolley with smaller sums, Cash 20000 to 30000 and Gold 40000 to
            // 50000; the table prop and its blip go at this step.
            if (animstep(ref cashtablelooting1index2, 32, ref playergrabcasht1, 4000, cashorgoldanimtable21, "exit"))
            {
                if (textlooting == "Cash")
                {
                    totaltake += Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 20000, 30001);
                }
                if (textlooting == "Gold")
                {
                    totaltake += Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 40000, 50001);
                }
                lootcollected++;
                cashprop2.Delete();
                cashtable1blip2.Remove();
            }
            if (animstep(ref cashtablelooting1index2, 33, ref playergrabcasht1, 1500, cashorgoldanimtable21, null))
            {
                lootcam = false;
                cashtablelooting1index2 = -1;
            }

            // The dictionary name is rebuilt every frame; with drillpatern "pattern_03" and
            // dindexphasenum 1 it reads
            // anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@.
            string drilldict = "anim_heist@hs3f@ig10_lockbox_drill@" + drillpatern + "@lockbox_0" + dindexphasenum + "@male@";
            // Step 10 spawns the drill and attaches it to the player once, then hands over to the
            // animstep steps; the spawned prop comes back through temproprdr.
            if (dbai == 10)
            {
                spawnproptolistrdr("ch_prop_vault_drill_01a", Game.Player.Character.Position, new Vector3(0f, 0f, 0f), false, false, proplist);
                drillmodelprop = temproprdr;
                drillmodelprop.AttachTo(Game.Player.Character, Function.Call<int>(Hash.GET_PED_BONE_INDEX, Game.Player.Character, 57005), new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f));
                dbai = 11;
            }
            animstep(ref dbai, 11, ref drilltimer, 0, drilldict, "enter");
            if (animstep(ref dbai, 12, ref drilltimer, 1500, drilldict, "action"))
            {
                // The sound id is kept so that step 13 can stop the grinding loop.
                grindsoundint = Function.Call<int>(Hash.GET_SOUND_ID);
                Function.Call(Hash.PLAY_SOUND_FROM_ENTITY, grindsoundint, "Drill", drillmodelprop, "DLC_HEIST_FLEECA_SOUNDSET", false, 0);
            }
            // The drilling time is second2 seconds rather than a fixed delay, so this step tests
            // the timer itself; a second2 of 6 ends drilling 6000 ms after "action" starts.
            if (dbai == 13 && Game.GameTime >= drilltimer + second2 * 1000)
            {
                Function.Call(Hash.STOP_SOUND, grindsoundint);
                // A range of 0 to 2 gives 0 or 1, so about half the lockboxes pay 10000 to 20000
                // and count as loot, and the clip played matches the roll.
                randreward = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 2);
                if (randreward == 1)
                {
                    totaltake += Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 10000, 20001);
                    lootcollected++;
                }
                // With delay 0 this step fires on this frame once the dictionary is loaded.
                animstep(ref dbai, 13, ref drilltimer, 0, drilldict, randreward == 1 ? "reward" : "no_reward");
            }
            // dl1 closes the lockbox prompt for the rest of the heist, and clearing
            // lootingdisabled lets the trolley prompts answer again.
            if (animstep(ref dbai, 14, ref drilltimer, 2000, drilldict, null))
            {
                drillmodelprop.Delete();
                depoblip.Remove();
                dl1 = true;
                lootingdisabled = false;
                dbai = -1;
            }
        }

        /// <summary>
        /// The fingerprint hack screen, every frame while it is open (animover): Up and Down move the
        /// selection over the eight rows, Right and Left give the selected row the next or previous slice.
        /// It is solved when row N shows slice N; then the vault opens.
        /// </summary>
        private void hackscreen()
        {
            // Returning before the input reads means the phone keys do nothing here until the
            // phone sequence has set animover.
            if (!animover)
            {
                return;
            }
            // The bounds keep the selector on eight positions 0.07 apart, from about 0.358 to
            // 0.848, provided it starts on one of them.
            if (Game.IsControlJustPressed(2, GTA.Control.PhoneUp) && spriteYselect > 0.36f)
            {
                spriteYselect -= 0.07f;
            }
            if (Game.IsControlJustPressed(2, GTA.Control.PhoneDown) && spriteYselect < 0.84f)
            {
                spriteYselect += 0.07f;
            }
            bool right = Game.IsControlJustPressed(2, GTA.Control.PhoneRight);
            if (right || Game.IsControlJustPressed(2, GTA.Control.PhoneLeft))
            {
                // The row that holds the wanted slice takes the selected row's, so each of 0 to 7 stays once.
                int[] hack = { hackone, hacktwo, hackthree, hackfour, hackfive, hacksix, hackseven, hackeight };
                // Math.Round absorbs drift from the repeated 0.07 steps; a selector at 0.498 gives
                // 0.14 / 0.07, row 2.
                int row = (int)Math.Round((spriteYselect - 0.358f) / 0.07f);
                // Adding 7 is one step back modulo 8; row 2 holding 5 becomes 6 on Right and 4 on
                // Left.
                int slice = (hack[row] + (right ? 1 : 7)) % 8;
                // The eight values must be a permutation of 0 to 7, or IndexOf finds no slot and
                // answers -1. On Right at row 2 holding 5, the row that held 6 takes the 5.
                hack[Array.IndexOf(hack, slice)] = hack[row];
                hack[row] = slice;
                // The array holds copies of the fields, so every slot is written back before
                // selectslices runs.
                hackone = hack[0];
                hacktwo = hack[1];
                hackthree = hack[2];
                hackfour = hack[3];
                hackfive = hack[4];
                hacksix = hack[5];
                hackseven = hack[6];
                hackeight = hack[7];
                selectslices();
            }
            Backroundcayohacking("fingerprint_hacking_minigame", "fingerprint_hacking_minigame_background");
            bigprint("fingerprint_hacking_minigame", "fingerprint_hacking_minigame_fingerprints_01");
            // A row is tinted cayogreen while it holds its own index, showing which rows are
            // already right.
            cayobar1("fingerprint_hacking_minigame", cayos1, hackone == 0 ? cayogreen : Color.White);
            cayobar2("fingerprint_hacking_minigame", cayos2, hacktwo == 1 ? cayogreen : Color.White);
            cayobar3("fingerprint_hacking_minigame", cayos3, hackthree == 2 ? cayogreen : Color.White);
            cayobar4("fingerprint_hacking_minigame", cayos4, hackfour == 3 ? cayogreen : Color.White);
            cayobar5("fingerprint_hacking_minigame", cayos5, hackfive == 4 ? cayogreen : Color.White);
            cayobar6("fingerprint_hacking_minigame", cayos6, hacksix == 5 ? cayogreen : Color.White);
            cayobar7("fingerprint_hacking_minigame", cayos7, hackseven == 6 ? cayogreen : Color.White);
            cayobar8("fingerprint_hacking_minigame", cayos8, hackeight == 7 ? cayogreen : Color.White);
            Function.Call(Hash.DRAW_SPRITE, "fingerprint_hacking_minigame", "fingerprint_hacking_minigame_selector", spriteXselect, spriteYselect, 0.24f, 0.07f, 0f, 255, 255, 255, 255);
            // Clearing animover also reopens the stage 4 prompts; vdoorop removes the hack prompt,
            // and the door and scanner are deleted before spawnvault runs.
            if (hackone == 0 && hacktwo == 1 && hackthree == 2 && hackfour == 3 && hackfive == 4 && hacksix == 5 && hackseven == 6 && hackeight == 7)
            {
                animover = false;
                defaulthack();
                vdoor.Delete();
                termp.Delete();
                vdoorop = true;
                spawnvault();
                UI.Notify("Vault open.");
            }
        }
    }
}
