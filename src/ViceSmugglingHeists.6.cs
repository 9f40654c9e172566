using GTA;
using GTA.Math;
using GTA.Native;
using System;

namespace ViceSmugglingHeists
{
    public partial class ViceSmugglingHeists : Script
    {
        /// <summary>
        /// The per-frame handler. mai is the stage: 0 outside, 2 in the hideout.
        /// </summary>
        private void onTick(object sender, EventArgs e)
        {
            // Allies and the player respect each other; the bad group hates both.
            if (!addrel)
            {
                World.SetRelationshipBetweenGroups(Relationship.Respect, World.AddRelationshipGroup(allyrel), Game.Player.Character.RelationshipGroup);
                World.SetRelationshipBetweenGroups(Relationship.Hate, World.AddRelationshipGroup(badrel), Game.Player.Character.RelationshipGroup);
                World.SetRelationshipBetweenGroups(Relationship.Hate, Game.GenerateHash(badrel), Game.GenerateHash(allyrel));
                addrel = true;
            }
            bool epressed = Game.IsControlJustPressed(2, GTA.Control.Context);
            if (mai == 0)
            {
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
                if (Game.Player.Character.Position.DistanceTo(new Vector3(-1283.44f, -300.41f, 36.04f)) < 2f)
                {
                    DisplayexitDCHstarthelp("Press ~INPUT_CONTEXT~ to enter the hideout");
                    if (epressed)
                    {
                        outpos = Game.Player.Character.Position;
                        outhed1 = Game.Player.Character.Heading;
                        fade(false, 500);
                        hideout(true);
                        fade(true, 500);
                    }
                }
            }
            else if (mai == 2)
            {
                if (Game.Player.Character.Position.DistanceTo(new Vector3(2712.53f, -351.92f, -55.19f)) < 2f)
                {
                    DisplayexitDCHstarthelp("Press ~INPUT_CONTEXT~ to leave the hideout");
                    if (epressed)
                    {
                        fade(false, 500);
                        Wait(500);
                        clear();
                        Game.Player.Character.Position = outpos;
                        Game.Player.Character.Heading = outhed1;
                        mai = 0;
                        fade(true, 500);
                    }
                }
                if (Game.Player.Character.Position.DistanceTo(new Vector3(2712.78f, -371.0f, -55.78f)) < 2f)
                {
                    DisplayexitDCHstarthelp("Press ~INPUT_CONTEXT~ to start the heist");
                    if (epressed)
                    {
                        mai = 3;
                    }
                }
            }
        }
    }
}
