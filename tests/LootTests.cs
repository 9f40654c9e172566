using System;
using System.Linq;
using GTA;
using GTA.Native;
using Xunit;

namespace ViceSmugglingHeists.Tests
{
    public class LootTests : Flow
    {
        [Theory]
        [InlineData("Cash", 60000, 80000)]
        [InlineData("Gold", 90000, 110000)]
        [InlineData("Diamonds", 150000, 200000)]
        public void ATrolleyAddsTheTakeOfItsKindAndIsNotOfferedAgain(string kind, int least, int most)
        {
            // Turning Vault Random off and setting Vault Allways for one kind makes both trolleys
            // hold that kind, so each falls in the same range.
            SetIni("Vault Random", "False");
            SetIni("Vault Allways " + kind, "True");
            StartHeist();
            OpenVault();
            UseAt(5301.27f, -5189.5f, 83.55f);
            Assert.InRange(Take, least, most);
            Assert.True(Played("grab", "anim@heists@ornate_bank@grab_cash"));
            // After one trolley is looted, a single trolley blip remains, named after the kind.
            Assert.Single(TrolleyBlips, b => b.Name == kind);
            int take = Take;
            // Using an emptied trolley again leaves Take unchanged.
            UseAt(5301.27f, -5189.5f, 83.55f);
            Assert.Equal(take, Take);
            UseAt(5298.9f, -5191.0f, 83.55f);
            // The second trolley adds its own amount in the same range, after which no trolley
            // blips remain.
            Assert.InRange(Take - take, least, most);
            Assert.Empty(TrolleyBlips);
        }

        [Theory]
        [InlineData(5292.0f, -5182.0f, "Cash", "h4_prop_h4_cash_stack_01a", "anim@scripted@heist@ig1_table_grab@cash@male@", "grab_cash", 20000, 30000)]
        [InlineData(5296.0f, -5180.0f, "Gold", "h4_prop_h4_gold_stack_01a", "anim@scripted@heist@ig1_table_grab@gold@male@", "grab_gold", 40000, 50000)]
        public void ATableAddsTheTakeOfItsKindAndIsCleared(float x, float y, string kind, string model, string dict, string clip, int least, int most)
        {
            StartHeist();
            UseAt(x, y, 83.55f);
            Assert.True(Played(clip, dict));
            Assert.InRange(Take, least, most);
            // The grabbed table's stack props are removed entirely, along with its blip.
            Assert.Equal(0, Count(model));
            Assert.DoesNotContain(Host.Blips, b => b.Name == kind);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(0)]
        public void TheLockboxRewardsByChanceAndIsNotOfferedAgain(int reward)
        {
            StartHeist();
            // This picks the first seed from 0 to 99 whose first Next(0, 2) equals reward. For
            // example, reward 1 takes the lowest seed drawing 1, so a first coin toss on
            // Host.Random gives the wanted outcome.
            Host.Random = new Random(Enumerable.Range(0, 100).First(seed => new Random(seed).Next(0, 2) == reward));
            Goto(5304.0f, -5182.0f, 83.55f);
            Press();
            // After 3 s the drill is attached to the player, and a sound plays from the drill
            // entity as argument 2.
            Run(3000);
            Prop drill = Host.Props.Single(p => p.Model.Name == "ch_prop_vault_drill_01a");
            Assert.Same(Player, drill.AttachedTo);
            Assert.True(Played("action", "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@"));
            Assert.Contains(Host.Natives, n => n.Hash == Hash.PLAY_SOUND_FROM_ENTITY && n.Args[2] == drill);
            // All three lockbox dictionaries are requested, even though the clips checked come
            // from lockbox_01.
            Assert.All(new[] { 1, 2, 3 }, box => Assert.Contains(Host.Natives, n => n.Hash == Hash.REQUEST_ANIM_DICT && (string)n.Args[0] == "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_0" + box + "@male@"));
            // After 5 more seconds the reward or no-reward clip has played and the drill is gone.
            Run(5000);
            Assert.True(Played(reward == 1 ? "reward" : "no_reward", "anim_heist@hs3f@ig10_lockbox_drill@pattern_03@lockbox_01@male@"));
            if (reward == 1)
            {
                Assert.InRange(Take, 10000, 20000);
            }
            else
            {
                Assert.Equal(0, Take);
            }
            Assert.False(drill.Exists());
            Assert.DoesNotContain(Host.Blips, b => b.Name == "Lockbox");
            // One more frame is run so the help text clears.
            Run(Host.FrameTime);
            Assert.Null(Host.Help);
        }

        [Fact]
        public void TrolleyLootingIsRefusedWhileDrilling()
        {
            StartHeist();
            OpenVault();
            Goto(5304.0f, -5182.0f, 83.55f);
            Press();
            // 500 ms into drilling, using the first trolley is refused: no intro clip plays, and
            // both trolleys and their blips remain.
            Run(500);
            UseAt(5301.27f, -5189.5f, 83.55f);
            Assert.False(Played("intro", "anim@heists@ornate_bank@grab_cash"));
            Assert.Equal(2, Host.Props.Count(p => p.Model.Name.EndsWith("_trolly_01c")));
            Assert.Equal(2, TrolleyBlips.Length);
        }
    }
}
