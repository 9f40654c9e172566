/*
 * Checks the hideout by running frames through the Flow base and then inspecting what the host
 * recorded: blips, spawned props, help reports and relationship groups. Each test drives the
 * script into one state and asserts on its visible result. The states are the entrance blip, props
 * spawned inside and removed on leaving, crate rows set by ini values, and relations between
 * groups.
 */
using System.Linq;
using GTA;
using GTA.Math;
using Xunit;

namespace ViceSmugglingHeists.Tests
{
    public class HideoutTests : Flow
    {
        [Fact]
        public void EnteringAndLeavingTheHideout()
        {
            Run(100);
            // After 100 ms of frames exactly one blip named Hideout sits at the entrance, within
            // 0.01 units.
            Assert.Single(Host.Blips, b => b.Name == "Hideout" && b.Position.DistanceTo(Entrance) < 0.01f);
            EnterHideout();
            Assert.True(Player.Position.DistanceTo(new Vector3(2712.53f, -351.92f, -55.19f)) < 0.01f);
            // With the starting ini there is one board, all 18 shutters stand and no crates are
            // spawned.
            Assert.Equal(1, Count("h4_prop_h4_board_01a"));
            Assert.Equal(18, Count("prop_shuttering03"));
            Assert.Equal(0, Count("prop_drop_crate_01_set2"));

            // Pressing inside and running a second of frames returns the player to the entrance
            // and removes every spawned prop.
            Press();
            Run(1000);
            Assert.True(Player.Position.DistanceTo(Entrance) < 0.01f);
            Assert.Empty(Host.Props);
            Assert.Contains("help: Press ~INPUT_CONTEXT~ to enter the hideout", Host.Reports);
        }

        [Fact]
        public void CratesFollowTimesCompletedInRowsUpToFifteenAndTheOpeningClearsOnceCompleted()
        {
            SetIni("Times Completed", "20");
            SetIni("Heist Completed Once", "True");
            EnterHideout();
            // Each distinct Y is one crate row. With 20 completions only 15 crates appear, laid
            // out as 5 + 6 + 4.
            var rows = Host.Props.Where(p => p.Model.Name == "prop_drop_crate_01_set2").GroupBy(p => p.Position.Y).Select(g => g.Count());
            Assert.Equal(new[] { 5, 6, 4 }, rows);
            // Heist Completed Once removes two shutters, so 18 becomes 16.
            Assert.Equal(16, Count("prop_shuttering03"));
        }

        [Fact]
        public void AlliesAndThePlayerRespectEachOtherAndTheBadGroupHatesBoth()
        {
            Run(100);
            int ally = Game.GenerateHash("ViceSmugglingHeistsgood"), bad = Game.GenerateHash("ViceSmugglingHeistsbad");
            Assert.Equal(Relationship.Respect, World.GetRelationshipBetweenGroups(ally, Player.RelationshipGroup));
            Assert.Equal(Relationship.Hate, World.GetRelationshipBetweenGroups(bad, Player.RelationshipGroup));
            Assert.Equal(Relationship.Hate, World.GetRelationshipBetweenGroups(bad, ally));
        }
    }
}
