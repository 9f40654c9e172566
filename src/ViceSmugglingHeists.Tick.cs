/*
 * Runs the heist as a per-frame state machine on mai: stage 0 shows the hideout blip and entry
 * prompt, 2 waits inside for leave or start, 3 builds the whole site, 4 plays the heist, 5 moves
 * the player to the delivery interior and 6 pays out at the agent. Stages 3 and 5 do their work in
 * a single tick, blocking with Wait behind a fade, and then hand on. During stage 4 the prompts
 * arm sequences that lootingscenes and hackscreen advance every frame, and the prompts stay closed
 * while any sequence index is off -1 or animover is set. From stage 3 on, the player's death ends
 * the heist and returns to stage 0.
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
        /// The per-frame handler. mai is the stage: 0 outside, 2 in the hideout, 3 the heist's start,
        /// 4 the heist, 5 the delivery, 6 at the agent.
        /// </summary>
        private void onTick(object sender, EventArgs e)
        {
            // Allies and the player respect each other; the bad group hates both.
            if (!addrel)
            {
                // The addrel flag makes this run once per script instance; the hate between the
                // two groups further down names them by hashing the same strings.
                World.SetRelationshipBetweenGroups(Relationship.Respect, World.AddRelationshipGroup(allyrel), Game.Player.Character.RelationshipGroup);
                World.SetRelationshipBetweenGroups(Relationship.Hate, World.AddRelationshipGroup(badrel), Game.Player.Character.RelationshipGroup);
                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.GenerateHash(badrel), Game.GenerateHash(allyrel));
                addrel = true;
            }
            // Read once per frame so every prompt below tests the same press; it is true only on
            // the frame the key goes down, so holding E does not repeat an action.
            bool epressed = Game.IsControlJustPressed(2, GTA.Control.Context);
            // Checked before the stage branches, so a death at stage 3 or later ends the run on
            // that frame, with clearall before mai drops to 0.
            if (mai >= 3 && !Game.Player.Character.IsAlive)
            {
                UI.Notify("Heist failed.");
                clearall();
                mai = 0;
            }
            if (mai >= 4)
            {
                // From stage 4 on, setOutfit and the take display run every frame; the UIText is
                // built anew each frame so it shows the current totaltake.
                setOutfit(Game.Player.Character);
                TakeDrawSprite();
                cashmenu = new UIText("TAKE $" + totaltake, new Point(1040, 683), 0.5f, cayogreen);
                cashmenu.Draw();
            }
            if (mai == 0)
            {
                // initb limits the blip to one creation; any blip still held in plb is removed
                // first so two never stack.
                if (!initb)
                {
                    if (plb != null)
                    {
                        plb.Remove();
                    }
                    plb = World.CreateBlip(new Vector3(-1283.44f, -300.41f, 36.04f));
                    plb.Name = "Hideout";
                    initb = true;
                }
                if (atprompt(new Vector3(-1283.44f, -300.41f, 36.04f), "enter the hideout") && epressed)
                {
                    // The outside spot is kept so that leaving the hideout puts the player back
                    // where they entered.
                    outpos = Game.Player.Character.Position;
                    outhed1 = Game.Player.Character.Heading;
                    fade(false, 500);
                    hideout(true);
                    fade(true, 500);
                }
            }
            else if (mai == 2)
            {
                if (atprompt(new Vector3(2712.53f, -351.92f, -55.19f), "leave the hideout") && epressed)
                {
                    fade(false, 500);
                    // Wait blocks the script for the fade's 500 ms so the teleport happens behind
                    // a black screen.
                    Wait(500);
                    clear();
                    Game.Player.Character.Position = outpos;
                    Game.Player.Character.Heading = outhed1;
                    mai = 0;
                    fade(true, 500);
                }
                else if (atprompt(new Vector3(2712.78f, -371.0f, -55.78f), "start the heist") && epressed)
                {
                    // Only the stage changes here; the setup runs on the next frame.
                    mai = 3;
                }
            }
            else if (mai == 3)
            {
                fade(false, 500);
                Wait(500);
                clear();
                // Every heist field is reset, so a second run starts with no take and all loot
                // unclaimed; the sequence indices go to -1, the idle value that the stage 4
                // prompts require.
                totaltake = 0;
                lootcollected = 0;
                v1l = false;
                v2l = false;
                dl1 = false;
                vlspawned = false;
                vdoorop = false;
                animover = false;
                camalerted = false;
                alerted = false;
                lootingdisabled = false;
                tl1i = -1;
                cashtablelooting1index2 = -1;
                dbai = -1;
                simpleanim = -1;
                defaulthack();
                // The six variation lists are emptied before the crew is spawned, so after the
                // loop each holds exactly 12 entries, one per component 0 to 11.
                allies.Clear();
                c1.Clear();
                ct1.Clear();
                c2.Clear();
                ct2.Clear();
                c3.Clear();
                ct3.Clear();
                eqbag(true);
                tp(5290.0f, -5200.0f, 83.55f);
                spawnpedtolist(ped1model, new Vector3(5291.0f, -5201.0f, 83.55f), 0f, false, true, c1g, true);
                // spawnpedtolist leaves its ped in tped, so each result is copied out before the
                // next call overwrites it.
                ap = tped;
                spawnpedtolist(ped2model, new Vector3(5289.0f, -5201.0f, 83.55f), 0f, false, true, c2g, true);
                bp = tped;
                spawnpedtolist(ped3model, new Vector3(5290.0f, -5202.0f, 83.55f), 0f, false, true, c3g, true);
                cp = tped;
                foreach (Ped ally in new Ped[] { ap, bp, cp })
                {
                    allies.Add(ally);
                    // Each crew member joins the player's ped group.
                    Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, ally, Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character));
                }
                for (int i = 0; i < 12; i++)
                {
                    c1.Add(Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ap, i));
                    ct1.Add(Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ap, i));
                    c2.Add(Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, bp, i));
                    ct2.Add(Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, bp, i));
                    c3.Add(Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, cp, i));
                    ct3.Add(Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, cp, i));
                }
                ped1enabled = true;
                ped2enabled = true;
                ped3enabled = true;
                // The player's outfit as it is now, bag included, is what setOutfit keeps on during the heist.
                D0 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 0);
                D1 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 1);
                D2 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 2);
                D3 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 3);
                D4 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 4);
                D5 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 5);
                D6 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 6);
                D7 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 7);
                D8 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 8);
                D9 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 9);
                D10 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 10);
                D11 = Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, Game.Player.Character, 11);
                T0 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 0);
                T1 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 1);
                T2 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 2);
                T3 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 3);
                T4 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 4);
                T5 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 5);
                T6 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 6);
                T7 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 7);
                T8 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 8);
                T9 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 9);
                T10 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 10);
                T11 = Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Game.Player.Character, 11);
                // Prop slots 0, 2 and 3 are read alongside the twelve components.
                D12 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 0);
                T12 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 0);
                D13 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 2);
                T13 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 2);
                D14 = Function.Call<int>(Hash.GET_PED_PROP_INDEX, Game.Player.Character, 3);
                T14 = Function.Call<int>(Hash.GET_PED_PROP_TEXTURE_INDEX, Game.Player.Character, 3);
                outfittimer2 = Game.GameTime;
                // The site: the guard is the one enemy, the hostages and the rest are no allies.
                nextally(false);
                // atel and addenemblip are true only around the guard's spawn and cleared before
                // the hostages', so the guard is the only ped spawned with them set.
                atel = true;
                addenemblip = true;
                spawnpedtolist("s_m_m_security_01", new Vector3(5306.0f, -5186.0f, 83.55f), 90f, false, true, WeaponHash.Pistol, true);
                ofped = tped;
                atel = false;
                addenemblip = false;
                spawnpedtolist("a_m_y_business_02", new Vector3(5294.0f, -5186.0f, 83.55f), 0f, true, false, WeaponHash.Unarmed, false);
                // blockflee follows each hostage's spawn, before tped is replaced by the next.
                blockflee();
                spawnpedtolist("a_f_y_business_02", new Vector3(5296.0f, -5184.0f, 83.55f), 0f, true, false, WeaponHash.Unarmed, false);
                blockflee();
                // The camera blips double as the cameras: stage 4 measures the player's distance
                // to these two positions.
                spawnblip(new Vector3(5288.0f, -5190.0f, 83.55f), "Camera", 1, BlipColor.Red, true, false, true, objblips);
                cam8b = objblip;
                spawnblip(new Vector3(5300.0f, -5200.0f, 83.55f), "Camera", 1, BlipColor.Red, true, false, true, objblips);
                cam9b = objblip;
                spawnproptolistrdr("ch_prop_ch_vaultdoor01x", new Vector3(5302.5f, -5194.0f, 82.55f), new Vector3(0f, 0f, 95.2f), true, true, proplist);
                vdoor = temproprdr;
                // The scanner is attached to the door and added to proplist by hand; its position
                // is where the hack prompt appears.
                spawnattatchedprop("ch_prop_fingerprint_scanner_01a", new Vector3(1.3f, -0.2f, 1.2f), new Vector3(0f, 0f, 0f), vdoor);
                termp = temproprdr;
                proplist.Add(termp);
                spawnproptolistrdr("h4_prop_h4_cash_stack_01a", new Vector3(5292.0f, -5182.0f, 83.0f), new Vector3(0f, 0f, 0f), true, true, proplist);
                blp1 = temproprdr;
                spawnblip(blp1.Position, "Cash", 272, BlipColor.Green, true, false, true, objblips);
                bl1b = objblip;
                spawnproptolistrdr("h4_prop_h4_gold_stack_01a", new Vector3(5296.0f, -5180.0f, 83.0f), new Vector3(0f, 0f, 0f), true, true, proplist);
                blp2 = temproprdr;
                spawnblip(blp2.Position, "Gold", 618, BlipColor.Yellow, true, false, true, objblips);
                bl2b = objblip;
                spawnproptolistrdr("ch_prop_ch_sec_cabinet_01a", new Vector3(5304.0f, -5182.0f, 82.55f), new Vector3(0f, 0f, 0f), true, true, proplist);
                dp1 = temproprdr;
                spawnblip(dp1.Position, "Lockbox", 1, BlipColor.White, true, false, true, objblips);
                db1 = objblip;
                spawnvehicle2("kuruma", new Vector3(5285.0f, -5205.0f, 83.0f), new Vector3(0f, 0f, 0f), VehicleLockStatus.Unlocked);
                music("HEI4_FIN_SUSPENSE_LOW");
                // mai is set before the fade back in, so the first visible frame already runs
                // stage 4.
                mai = 4;
                fade(true, 500);
            }
            else if (mai == 4)
            {
                // A camera triggers when the player comes within 6 m of either camera blip, once
                // per alarm and only while the guard lives.
                if (!camalerted && !alerted && ofped.IsAlive && (Game.Player.Character.Position.DistanceTo(cam8b.Position) < 6f || Game.Player.Character.Position.DistanceTo(cam9b.Position) < 6f))
                {
                    camalert();
                }
                // The footage reaches the guard 20 s after camtime; killed before that, he never sees it.
                if (camalerted)
                {
                    if (!ofped.IsAlive)
                    {
                        // With the guard dead the cameras leave the map and the countdown ends,
                        // and the trigger above can no longer fire.
                        cam8b.Remove();
                        cam9b.Remove();
                        camalerted = false;
                    }
                    else if (Game.GameTime > camtime + 20000)
                    {
                        camalerted = false;
                        alert();
                    }
                    else
                    {
                        TakeDrawSpriteCustom(0.85f, 0.93f);
                        // Integer division floors the countdown: camtime 100000 at GameTime 112500
                        // leaves 7500 ms and shows CCTV 7s.
                        new UIText("CCTV " + (camtime + 20000 - Game.GameTime) / 1000 + "s", new Point(1040, 655), 0.5f, Color.White).Draw();
                    }
                }
                // Runs once while tii is 0: every living enemy gets its seeing range and is set to
                // fight hated targets within areaRadius, and cower runs when any of the three crew
                // roles is Crowd Control.
                if (tii == 0)
                {
                    foreach (Ped enem in enemlist)
                    {
                        if (Function.Call<bool>(Hash.DOES_ENTITY_EXIST, enem) && enem.IsAlive)
                        {
                            setseeingrange(enem);
                            enem.Task.FightAgainstHatedTargets(areaRadius);
                        }
                    }
                    if (arole == "Crowd Control" || brole == "Crowd Control" || crole == "Crowd Control")
                    {
                        cower();
                    }
                    tii = 1;
                }
                // One prompt at a time, and none while a sequence, the phone animation or the hack screen runs.
                if (tl1i == -1 && cashtablelooting1index2 == -1 && dbai == -1 && simpleanim == -1 && !animover)
                {
                    // The else-if chain answers only the first prompt in range, so E acts on one
                    // target per press; the hack prompt stays until a solved hack sets vdoorop.
                    if (!vdoorop && atprompt(termp.Position, "hack the fingerprint scanner"))
                    {
                        if (epressed)
                        {
                            // delsimpphone makes lootingscenes delete the phone prop when the
                            // sequence ends.
                            delsimpphone = true;
                            simpleanimation(Game.Player.Character.Position, new Vector3(0f, 0f, Game.Player.Character.Heading), "missheist_jewel@hacking", "hack_intro", "hack_intro_phone", "prop_phone_ing", true, "hack_loop_phone", "hack_loop");
                        }
                    }
                    else if (vlspawned && !lootingdisabled && !v1l && atprompt(vlp1.Position, "loot the trolley"))
                    {
                        if (epressed)
                        {
                            createtrollylootingscene(vlp1, vl1b, vaultcontstring2, 1);
                        }
                    }
                    else if (vlspawned && !lootingdisabled && !v2l && atprompt(vlp2.Position, "loot the trolley"))
                    {
                        if (epressed)
                        {
                            createtrollylootingscene(vlp2, vl2b, vaultcontstring3, 2);
                        }
                    }
                    else if (blp1.Exists() && atprompt(blp1.Position, "take the cash"))
                    {
                        if (epressed)
                        {
                            createtablelootingscene(blp1, bl1b, "Cash");
                        }
                    }
                    else if (blp2.Exists() && atprompt(blp2.Position, "take the gold"))
                    {
                        if (epressed)
                        {
                            createtablelootingscene(blp2, bl2b, "Gold");
                        }
                    }
                    else if (!dl1 && atprompt(dp1.Position, "drill the lockbox"))
                    {
                        if (epressed)
                        {
                            createdepositscene(dp1, db1, "pattern_03", 1);
                        }
                    }
                }
                // These run on every frame of stage 4, also when the prompt block is skipped, so a
                // started sequence keeps advancing.
                lootingscenes();
                hackscreen();
                // Leaving needs at least one piece of loot and more than 150 m from this point;
                // with nothing taken the player can drive any distance and the heist stays at
                // stage 4.
                if (lootcollected > 0 && Game.Player.Character.Position.DistanceTo(new Vector3(5300.4f, -5190.0f, 82.55f)) > 150f)
                {
                    mai = 5;
                }
            }
            else if (mai == 5)
            {
                fade(false, 500);
                loadfac();
                // Stage 5 runs in one frame behind the fade; the 1000 ms wait follows loadfac, and
                // the interior is pinned before the teleport into it.
                Wait(1000);
                PinInterior(new Vector3(345.0f, 4842.0f, -60.0f));
                tp(345.0f, 4842.0f, -60.0f);
                nextally(true);
                spawnpedtolist("mp_m_freemode_01", new Vector3(348.0f, 4842.0f, -60.0f), 90f, false, false, WeaponHash.Unarmed, false);
                // The agent is kept in tped8, whose position stage 6 uses for the hand-over
                // prompt.
                tped8 = tped;
                setagentoutfit();
                blockflee();
                mai = 6;
                fade(true, 500);
            }
            else if (mai == 6 && atprompt(tped8.Position, "hand over the take") && epressed)
            {
                // The whole take is added to the player's money at once.
                Game.Player.Money += totaltake;
                UI.Notify("Heist complete. Take: $" + totaltake);
                // The stored count must parse as an int, or int.Parse throws; "3" is written back
                // as "4".
                ini.Write("Times Completed", (int.Parse(ini.Read("Times Completed", "Settings")) + 1).ToString(), "Settings");
                ini.Write("Heist Completed Once", "True", "Settings");
                // clearall runs before the return to the hideout, and eqbag(false) pairs with the
                // eqbag(true) at the heist's start.
                clearall();
                eqbag(false);
                fade(false, 500);
                hideout(true);
                fade(true, 500);
            }
        }

        /// <summary>
        /// Within 2 m of pos, shows "Press E to" text and answers true.
        /// </summary>
        private bool atprompt(Vector3 pos, string text)
        {
            // The range is strict: at exactly 2 m the prompt is not shown.
            if (Game.Player.Character.Position.DistanceTo(pos) >= 2f)
            {
                return false;
            }
            // ~INPUT_CONTEXT~ is shown by the game as the key bound to the context action; the
            // help text is set on every frame in range, and the answer does not depend on E being
            // pressed.
            DisplayHelpText("Press ~INPUT_CONTEXT~ to " + text);
            return true;
        }
    }
}
