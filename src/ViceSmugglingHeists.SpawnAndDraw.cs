/*
 * Spawns the heist's props, vehicles, peds and blips, and draws its screen sprites and help text.
 * Each spawn helper requests or creates an entity, waits with Script.Wait until it exists, and
 * then leaves it in a shared field (temproprdr, tveh, tped, objblip) for the caller to read after
 * the call. Flags set before a call, such as nextnocollision, nally, addenemblip, atl or
 * isdepolist, change how that spawn is set up and which lists it joins. The drawing helpers are
 * meant to run every frame. Each one draws only once its texture dictionary is loaded and requests
 * the dictionary otherwise, so the first frames show nothing.
 */
using GTA;
using GTA.Native;
using System;
using System.Collections.Generic;
using GTA.Math;
using System.Drawing;

namespace ViceSmugglingHeists
{
    public partial class ViceSmugglingHeists : Script
    {
        /// <summary>
        /// Builds help text from a plain string. The component must be added between the format
        /// call and the display call, so these three natives have to stay in this order.
        /// </summary>
        private void DisplayHelpText(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 1, -1);
        }

        /// <summary>
        /// Stores the prop, blip and label for a table grab that runs elsewhere, and picks the grab
        /// animation and the ranges it uses. The label match is case-sensitive: only "Gold" and
        /// "Drives" get the gold animation and the 0.33/0.36 ranges, and any other label, such as
        /// "gold" or "Cash", gets the cash animation with 0.45/0.4.
        /// </summary>
        private void createtablelootingscene(Prop loot, Blip blip, string text)
        {
            cashnuts = false;
            lootcam = true;
            backingass2 = false;
            cashtable1blip2 = blip;
            textlooting = text;
            cashprop2 = loot;
            if (text == "Gold" || text == "Drives")
            {
                tablerangefloat2 = 0.33f;
                bagrangefloat2 = 0.36f;
                cashorgoldanimtable22 = "grab_gold";
                cashorgoldanimtable21 = "anim@scripted@heist@ig1_table_grab@gold@male@";
            }
            else
            {
                tablerangefloat2 = 0.45f;
                bagrangefloat2 = 0.4f;
                cashorgoldanimtable22 = "grab_cash";
                cashorgoldanimtable21 = "anim@scripted@heist@ig1_table_grab@cash@male@";
            }
            // Resets the looting index to 30 on every new table so that code reading it starts
            // from the same value.
            cashtablelooting1index2 = 30;
        }
        /// <summary>
        /// Moves the player's ped straight to the given world coordinates. Heading is left
        /// unchanged.
        /// </summary>
        private void tp(float x, float y, float z)
        {
            Function.Call(Hash.SET_ENTITY_COORDS, Game.Player.Character, x, y, z);
        }
        /// <summary>
        /// Shows or hides the bag by changing a clothing component on the player ped. For any model
        /// other than the three listed, component 5 is set to drawable 45 (on) or 0 (off). For the
        /// three listed models, component 9 is set to drawable 1 or 0 instead, so both branches
        /// must be edited together.
        /// </summary>
        private void eqbag(bool on)
        {
            if (on)
            {
                if (Game.Player.Character.Model != "player_zero" && Game.Player.Character.Model != "player_two" && Game.Player.Character.Model != "player_one")
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, 45, 0, 2);
                }
                else
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 1, 0, 2);
                }
            }
            else
            {
                if (Game.Player.Character.Model != "player_zero" && Game.Player.Character.Model != "player_two" && Game.Player.Character.Model != "player_one")
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 5, 0, 0, 2);
                }
                else
                {
                    Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Game.Player.Character, 9, 0, 0, 2);
                }
            }
        }
        /// <summary>
        /// Draws the black timer-bar background near the bottom right of the screen. The
        /// coordinates are normalized screen positions of the sprite's centre, so (0.85, 0.97) with
        /// height 0.04 puts it flush with the bottom edge.
        /// </summary>
        private void TakeDrawSprite()
        {
            float spriteX = 0.85f;
            float spriteY = 0.97f;
            float spriteWidth = 0.21f;
            float spriteHeight = 0.04f;
            float spriteRot = 0f;
            Color spriteColor = Color.White;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "timerbars"))
            {
                Function.Call(Hash.DRAW_SPRITE, "timerbars", "all_black_bg", spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "timerbars", false);
            }
        }
        /// <summary>
        /// Works like TakeDrawSprite, but the sprite is rotated 180 degrees and its centre can be
        /// moved, so callers can stack extra bars. For example, passing 0.92 as spriteY puts it
        /// just above the default bar.
        /// </summary>
        private void TakeDrawSpriteCustom(float spriteX = 0.85f, float spriteY = 0.97f)
        {
            float spriteWidth = 0.21f;
            float spriteHeight = 0.04f;
            float spriteRot = 180f;
            Color spriteColor = Color.White;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, "timerbars"))
            {
                Function.Call(Hash.DRAW_SPRITE, "timerbars", "all_black_bg", spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, "timerbars", false);
            }
        }

        /// <summary>
        /// Creates a blip at pos, converts the raw sprite number to BlipSprite, and leaves the blip
        /// in objblip for the caller. When addtolist is true it is also appended to objblips, so it
        /// can be found again later.
        /// </summary>
        private void spawnblip(Vector3 pos, string name, int sprite, BlipColor color, bool isshortrange, bool showroute, bool addtolist, List<Blip> list)
        {
            objblip = World.CreateBlip(pos);
            objblip.Sprite = (BlipSprite)sprite;
            objblip.Color = color;
            objblip.Name = name;
            objblip.ShowRoute = showroute;
            objblip.IsShortRange = isshortrange;
            if (addtolist)
            {
                objblips.Add(objblip);
            }
        }
        /// <summary>
        /// Spawns a prop and appends it to the given list. The model request waits up to 10
        /// seconds. If the model is not valid or not in the game files, nothing is spawned and
        /// temproprdr and lastpropindex keep their earlier values.
        /// </summary>
        private void spawnproptolistrdr(string modelname, Vector3 pos, Vector3 rot, bool freeze, bool collision, List<Prop> list)
        {
            Model model = new Model(modelname);
            model.Request(10000);
            if (model.IsValid && model.IsInCdImage)
            {
                temproprdr = null;
                // Polls every 50 ms until the model is loaded. This blocks the calling script tick
                // for the whole wait.
                while (!model.IsLoaded)
                {
                    Script.Wait(50);
                }
                temproprdr = World.CreateProp(model, pos, rot, false, false);
                while (!Function.Call<bool>(Hash.DOES_ENTITY_EXIST, temproprdr))
                {
                    Script.Wait(50);
                }
                if (deco)
                {
                    Script.Wait(100);
                }
                // The door model's position is set a second time after creation, so it ends up
                // exactly at pos.
                if (modelname == "apa_prop_heist_cutscene_doorb")
                {
                    temproprdr.Position = pos;
                }
                temproprdr.HasCollision = collision;
                // A set nextnocollision overrides the collision argument. It is only read here,
                // not cleared, so it affects every spawn until the caller resets it.
                if (nextnocollision)
                {
                    temproprdr.HasCollision = false;
                }
                temproprdr.FreezePosition = freeze;
                // Pillars are tracked in lobaylist only while mai is below 107. For example, mai =
                // 106 adds the pillar and mai = 107 does not.
                if (modelname == "ch_prop_ch_lobay_pillar" && mai < 107)
                {
                    lobaylist.Add(temproprdr);
                }
                temproprdr.LodDistance = 999;
                if (isdepolist)
                {
                    depolist.Add(temproprdr);
                }
                list.Add(temproprdr);
                // Holds the index of the prop just added. Because it was appended last, this is
                // normally list.Count - 1, which callers can use to reach the prop again.
                lastpropindex = list.IndexOf(temproprdr);
            }
        }
        /// <summary>
        /// Creates a vehicle at pos without waiting for the model to load first, then applies the
        /// full rotation after it exists. The vehicle is stored in tveh and vehlist2, and the same
        /// instance is returned.
        /// </summary>
        private Vehicle spawnvehicle2(Model name, Vector3 pos, Vector3 rot, VehicleLockStatus lockcar)
        {
            Vehicle tempveh = World.CreateVehicle(name, pos);
            while (!Function.Call<bool>(Hash.DOES_ENTITY_EXIST, tempveh))
            {
                Script.Wait(50);
            }
            tveh = tempveh;
            tveh.Rotation = rot;
            tveh.LockStatus = lockcar;
            vehlist2.Add(tveh);
            tveh.LodDistance = 999;
            return tveh;
        }
        /// <summary>
        /// Spawns a frozen prop into attatchlist, then attaches it to parent at bone 0. It reads
        /// temproprdr right after spawnproptolistrdr, so if that call spawns nothing, the attach
        /// uses whatever prop temproprdr held before.
        /// </summary>
        private void spawnattatchedprop(string model, Vector3 pos, Vector3 rot, Prop parent)
        {
            // The prop is first spawned at this position and then attached to the parent using the
            // same value as its attachment offset.
            spawnproptolistrdr(model, pos, rot, true, true, attatchlist);
            temproprdr.AttachTo(parent, 0, pos, rot);
            // Collision is set again after attaching: it is turned off when nextnocollision is set
            // and forced on otherwise.
            if (nextnocollision)
            {
                temproprdr.HasCollision = false;
                return;
            }
            temproprdr.HasCollision = true;
        }
        /// <summary>
        /// Spawns a ped and, depending on the shared flags, arms it, sets its relationship group,
        /// adds a blip, starts combat, and sorts it into lists. The new ped is left in tped.
        /// </summary>
        private void spawnpedtolist(string modelname, Vector3 pos, float heading, bool addtohostagelist, bool givegun, WeaponHash gun, bool equip)
        {
            // The special names "tmh" and "tmh2" are both replaced by the value of the tmh field
            // before the model is loaded.
            if (modelname == "tmh")
            {
                modelname = tmh;
            }
            if (modelname == "tmh2")
            {
                modelname = tmh;
            }
            Model model = new Model(modelname);
            model.Request(10000);
            if (model.IsValid && model.IsInCdImage)
            {

                // The model gets three 50 ms checks and then one 2000 ms wait, for at most 2150 ms
                // in total. After that, CreatePed runs whether or not the model has loaded.
                if (!model.IsLoaded)
                {
                    Script.Wait(50);
                }
                if (!model.IsLoaded)
                {
                    Script.Wait(50);
                }
                if (!model.IsLoaded)
                {
                    Script.Wait(50);
                }
                if (!model.IsLoaded)
                {
                    Script.Wait(2000);
                }
                Ped tempped = World.CreatePed(model, pos, heading);
                while (!Function.Call<bool>(Hash.DOES_ENTITY_EXIST, tempped))
                {
                    Script.Wait(50);
                }
                if (givegun)
                {
                    // Gives 999 rounds. The equip argument decides whether the weapon is drawn at
                    // once.
                    tempped.Weapons.Give(gun, 999, equip, true);
                }
                tped = tempped;
                tped.LodDistance = 999;
                // Allies join the group whose name hash comes from allyrel. Hostile groups later
                // use badrel the same way.
                if (nally)
                {
                    tped.RelationshipGroup = Game.GenerateHash(allyrel);
                }
                if (addenemblip)
                {
                    tped.AddBlip();
                    tped.CurrentBlip.Sprite = BlipSprite.Enemy;
                    tped.CurrentBlip.IsShortRange = true;
                    tped.CurrentBlip.Color = BlipColor.Red;
                    tped.CurrentBlip.Name = "Enemy";
                }
                // Peds that are not allies are told to fight hated targets within 500 units. This
                // only happens while insattack is set.
                if (insattack && !nally)
                {
                    tped.Task.FightAgainstHatedTargets(500f);
                }
                if (add_delay)
                {
                    Script.Wait(90);
                }
                // When atl is false, the ped is spawned but joins no list, so it can only be
                // reached through tped until the next spawn overwrites it.
                if (atl)
                {
                    // With atel set, the ped is added to enemlist, gets a random outfit and the
                    // badrel group, and has its seeing range set to 0.
                    if (atel)
                    {
                        enemlist.Add(tped);
                        tped.RandomizeOutfit();
                        if (alerted)
                        {
                            tped.RelationshipGroup = Game.GenerateHash(badrel);
                        }
                        else
                        {
                            tped.RelationshipGroup = Game.GenerateHash(badrel);
                        }
                        Function.Call((Hash)0x33A8F7F7D5F7F33C, tped, 0);
                        setseeingrange(tped, 0f);
                    }
                    // Every listed ped goes into pedlist. Hostages are also added to hostagepeds,
                    // and cop and swat models, or any ped while enems is set, also go into
                    // exteriorpeds with the badrel group.
                    pedlist.Add(tped);
                    if (addtohostagelist)
                    {
                        hostagepeds.Add(tped);
                    }
                    if (modelname == "s_m_y_cop_01" || modelname == "s_m_y_swat_01" || enems)
                    {
                        exteriorpeds.Add(tped);
                        tped.RelationshipGroup = Game.GenerateHash(badrel);
                        return;
                    }
                }

            }
        }
        /// <summary>
        /// Draws a full-screen sprite tinted lawn green, centred at (0.5, 0.5) with size 1 by 1. It
        /// also blocks the phone button. Both effects last only one frame, so this must be called
        /// every frame while the screen is shown.
        /// </summary>
        private void Backroundcayohacking(string textureDict, string textureName)
        {
            Game.DisableControlThisFrame(2, GTA.Control.Phone);
            float spriteX = 0.5f;
            float spriteY = 0.5f;
            float spriteWidth = 1f;
            float spriteHeight = 1f;
            float spriteRot = 0f;
            Color spriteColor = Color.LawnGreen;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws a large lawn-green sprite centred right of and below the screen centre, a quarter
        /// of the screen wide and half of it tall. It must be called every frame to stay visible.
        /// </summary>
        private void bigprint(string textureDict, string textureName)
        {
            float spriteX = 0.63f;
            float spriteY = 0.6f;
            float spriteWidth = 0.25f;
            float spriteHeight = 0.5f;
            float spriteRot = 0f;
            Color spriteColor = Color.LawnGreen;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the first of eight stacked bars in the caller's colour. Each bar is 0.07 tall and
        /// the centres step by 0.07, so the bars touch without overlapping. For example, bar 1
        /// spans 0.323 to 0.393 and bar 2 starts at 0.393.
        /// </summary>
        private void cayobar1(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.358f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the second bar, centred at y 0.428, so it covers 0.393 to 0.463, directly under
        /// bar 1.
        /// </summary>
        private void cayobar2(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.428f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the third bar, centred at y 0.498, so it covers 0.463 to 0.533.
        /// </summary>
        private void cayobar3(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.498f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the fourth bar, centred at y 0.568, so it covers 0.533 to 0.603.
        /// </summary>
        private void cayobar4(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.568f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the fifth bar, centred at y 0.638, so it covers 0.603 to 0.673.
        /// </summary>
        private void cayobar5(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.638f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the sixth bar, centred at y 0.708, so it covers 0.673 to 0.743.
        /// </summary>
        private void cayobar6(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.708f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the seventh bar, centred at y 0.778, so it covers 0.743 to 0.813.
        /// </summary>
        private void cayobar7(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.778f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
        /// <summary>
        /// Draws the eighth and lowest bar, centred at y 0.848, so it covers 0.813 to 0.883. Moving
        /// any bar means changing the later y values to keep the 0.07 step.
        /// </summary>
        private void cayobar8(string textureDict, string textureName, System.Drawing.Color colora)
        {
            float spriteX = 0.326f;
            float spriteY = 0.848f;
            float spriteWidth = 0.24f;
            float spriteHeight = 0.07f;
            float spriteRot = 0f;
            Color spriteColor = colora;
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, textureDict))
            {
                Function.Call(Hash.DRAW_SPRITE, textureDict, textureName, spriteX, spriteY, spriteWidth, spriteHeight, spriteRot, spriteColor.R, spriteColor.G, spriteColor.B, spriteColor.A);
            }
            else
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, textureDict, false);
            }
        }
    }
}
