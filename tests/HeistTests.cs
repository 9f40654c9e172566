/*
 * Plays the heist from its start to either of its ends against the in-memory world, and judges the
 * script by what it leaves there: peds, props, vehicles, blips, logged native calls, reports,
 * drawn text and the INI file. Each test reaches the heist through StartHeist, then moves the
 * player, presses keys and runs game time in frames. The tests cover the site and crew spawned at
 * the start with their outfits held, the CCTV timer that a dead guard stops, the armed phase after
 * it, delivery of the take, and failure by death.
 */
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

namespace ViceSmugglingHeists.Tests
{
    public class HeistTests : Flow
    {
        static int Drawable(Ped ped, int component) => Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, component);

        [Fact]
        public void StartingTheHeistSpawnsTheSiteAndCrewAndKeepsTheRecordedOutfits()
        {
            // Set before the start, so the outfit the heist records has component 3 at drawable 7,
            // texture 2, and prop 0 at index 4; the checks below expect these back.
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Player, 3, 7, 2, 1);
            Function.Call(Hash.SET_PED_PROP_INDEX, Player, 0, 4, 1, 1);
            StartHeist();

            Assert.True(Player.Position.DistanceTo(new Vector3(5290.0f, -5200.0f, 83.55f)) < 0.01f);
            var crew = Host.Peds.Where(p => p.Model.Name == "cs_barry").ToList();
            Assert.Equal(3, crew.Count);
            Assert.All(crew, p => Assert.Equal("ViceSmugglingHeistsgood", Host.NameOf(p.RelationshipGroup)));
            Assert.Equal(crew, Host.Natives.Where(n => n.Hash == Hash.SET_PED_AS_GROUP_MEMBER).Select(n => n.Args[0]));
            Assert.Equal("ViceSmugglingHeistsbad", Host.NameOf(Guard.RelationshipGroup));
            Assert.Equal(WeaponHash.Pistol, Guard.Weapons.Given.Single());
            Assert.Equal(BlipSprite.Enemy, Guard.CurrentBlip.Sprite);
            Assert.Equal(2, Host.Peds.Count(p => p.Model.Name.Contains("_business_02") && p.RelationshipGroup == 0));
            Assert.Equal(2, Host.Blips.Count(b => b.Name == "Camera"));
            Prop door = Host.Props.Single(p => p.Model.Name == "ch_prop_ch_vaultdoor01x");
            Prop scanner = Host.Props.Single(p => p.Model.Name == "ch_prop_fingerprint_scanner_01a");
            Assert.Same(door, scanner.AttachedTo);
            Assert.True(scanner.Position.DistanceTo(door.Position + new Vector3(1.3f, -0.2f, 1.2f)) < 0.01f);
            Assert.Equal(new[] { "Cash", "Gold", "Lockbox" }, Host.Blips.Where(b => b.Name == "Cash" || b.Name == "Gold" || b.Name == "Lockbox").Select(b => b.Name));
            Assert.Equal(1, Count("ch_prop_ch_sec_cabinet_01a"));
            Assert.Equal(VehicleLockStatus.Unlocked, Host.Vehicles.Single(v => v.Model.Name == "kuruma").LockStatus);
            Assert.Contains("music: HEI4_FIN_SUSPENSE_LOW", Host.Reports);

            // The outfits recorded at the start are put back while the heist runs.
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Player, 3, 0, 0, 1);
            Function.Call(Hash.SET_PED_PROP_INDEX, Player, 0, 0, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, crew[0], 4, 9, 9, 2);
            Run(Host.FrameTime);
            // One frame undoes all three changes; component 9 reads 1 while the heist runs and 0
            // after delivery.
            Assert.Equal(7, Drawable(Player, 3));
            Assert.Equal(2, Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, Player, 3));
            Assert.Equal(4, Function.Call<int>(Hash.GET_PED_PROP_INDEX, Player, 0));
            Assert.Equal(1, Drawable(Player, 9));
            Assert.Equal(0, Drawable(crew[0], 4));
            Assert.Equal(0, Take);
        }

        [Fact]
        public void TheGuardKilledBeforeTheFootageReachesHimRaisesNoAlert()
        {
            StartHeist();
            Goto(5288.0f, -5192.0f, 83.55f);
            // One second near the camera raises the camera alert and starts the footage timer at
            // 19 s; once the guard is dead, the bank is never alerted and the camera blips go.
            Run(1000);
            Assert.Contains("notify: Camera alerted.", Host.Reports);
            Assert.Contains(Host.Texts, t => t.Caption == "CCTV 19s");
            Guard.Kill();
            Run(21000);
            Assert.DoesNotContain("notify: Bank alerted.", Host.Reports);
            Assert.DoesNotContain(Host.Blips, b => b.Name == "Camera");
        }

        [Fact]
        public void TheGuardAliveAfterTwentySecondsAlertsTheBankAndTheArmedPhaseStarts()
        {
            StartHeist();
            Goto(5300.0f, -5198.0f, 83.55f);
            // Nineteen seconds in there is no bank alert; two more seconds, past twenty, bring
            // exactly one.
            Run(19000);
            Assert.DoesNotContain("notify: Bank alerted.", Host.Reports);
            Run(2000);
            Assert.Single(Host.Reports, "notify: Bank alerted.");
            Assert.Equal("fight", Guard.TaskName);
            Assert.Contains(Host.Natives, n => n.Hash == Hash.SET_PED_SEEING_RANGE && n.Args[0] == Guard && (float)n.Args[1] == 56f);
            Assert.All(Host.Peds.Where(p => p.Model.Name.Contains("_business_02")), p => Assert.Equal("cower", p.TaskName));
        }

        [Fact]
        public void DeliveringTheTakePaysItRecordsTheRunAndAddsACrate()
        {
            StartHeist();
            UseAt(5292.0f, -5182.0f, 83.55f);
            int take = Take;
            Goto(5300.4f, -5100.0f, 83.55f);
            // Stepping 90 units north leaves the take as it was; going east to x 5500 ends the run
            // and moves the player to (345, 4842, -60), where the agent waits.
            Run(100);
            Assert.Equal(take, Take);
            Goto(5500.0f, -5190.0f, 83.55f);
            Run(2000);
            Assert.True(Player.Position.DistanceTo(new Vector3(345.0f, 4842.0f, -60.0f)) < 0.01f);
            Ped agent = Host.Peds.Single(p => p.Model.Name == "mp_m_freemode_01");
            Assert.Equal(20, Drawable(agent, 11));

            Goto(347.0f, 4842.0f, -60.0f);
            Press();
            Run(2000);
            // Pressing at the agent pays the whole take as money, records the run in the INI, and
            // clears the peds, the heist's component 9 and all drawn text.
            Assert.Equal(take, Game.Player.Money);
            Assert.Contains("Times Completed=1", File.ReadAllLines(Ini));
            Assert.Contains("Heist Completed Once=True", File.ReadAllLines(Ini));
            Assert.Equal(1, Count("prop_drop_crate_01_set2"));
            Assert.Equal(16, Count("prop_shuttering03"));
            Assert.Empty(Host.Peds);
            Assert.Equal(0, Drawable(Player, 9));
            Assert.Empty(Host.Texts);
        }

        [Fact]
        public void DyingDuringTheHeistFailsItAndClearsTheSite()
        {
            StartHeist();
            Player.Kill();
            // One frame after death the heist fails, and every ped, prop and vehicle is gone,
            // leaving only the Hideout blip; at the entrance the enter prompt shows again.
            Run(Host.FrameTime);
            Assert.Contains("notify: Heist failed.", Host.Reports);
            Assert.Empty(Host.Peds);
            Assert.Empty(Host.Props);
            Assert.Empty(Host.Vehicles);
            Assert.Equal(new[] { "Hideout" }, Host.Blips.Select(b => b.Name));
            Goto(Entrance.X, Entrance.Y, Entrance.Z);
            Run(Host.FrameTime);
            Assert.Equal("Press ~INPUT_CONTEXT~ to enter the hideout", Host.Help);
        }
    }
}
