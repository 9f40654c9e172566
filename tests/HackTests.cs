/*
 * Checks the vault hack at the fingerprint scanner against the in-memory world. Using the scanner
 * first plays an intro clip with a phone prop and no hack screen, then a loop clip with eight
 * slice rows drawn. The Solution moves bring the rows to G = 252 and open the vault, which
 * replaces the door and scanner with two trolleys that carry blips. A wrong order must keep the
 * vault shut, show each slice once and keep the selection within the rows. The last test reseeds
 * the host's random source so the trolleys that each INI setting picks can be foretold.
 */
using System;
using System.Linq;
using GTA;
using Xunit;

namespace ViceSmugglingHeists.Tests
{
    public class HackTests : Flow
    {
        [Fact]
        public void TheSolvedHackOpensTheVault()
        {
            StartHeist();
            Goto(5303.8f, -5194.2f, 83.55f);
            Press();
            // Two seconds in, the intro clip plays with the phone prop out and no row drawn; six
            // seconds more bring the loop clip, the phone prop deleted and all eight rows.
            Run(2000);
            Assert.True(Played("hack_intro"));
            Assert.Equal(1, Count("prop_phone_ing"));
            Assert.Empty(Rows);
            Run(6000);
            Assert.True(Played("hack_loop"));
            Assert.Equal(0, Count("prop_phone_ing"));
            Assert.Equal(8, Rows.Length);

            foreach (GTA.Control control in Solution.Take(Solution.Length - 1))
            {
                Press(control);
            }
            // After all but the last of the twelve moves, six slice sprites carry G = 252; the
            // last move makes it eight and gives the notice in the same frame.
            Assert.Equal(6, Host.Sprites.Count(s => s.Texture.Contains("_slice_") && s.G == 252));
            Press(Solution.Last());
            Assert.Equal(8, Host.Sprites.Count(s => s.Texture.Contains("_slice_") && s.G == 252));
            Assert.Contains("notify: Vault open.", Host.Reports);
            // One more frame clears the hack screen and leaves the opened vault.
            Run(Host.FrameTime);
            Assert.Empty(Rows);
            Assert.Equal(0, Count("ch_prop_ch_vaultdoor01x"));
            Assert.Equal(0, Count("ch_prop_fingerprint_scanner_01a"));
            Assert.Equal(2, Host.Props.Count(p => p.Model.Name.EndsWith("_trolly_01c")));
            Assert.Equal(2, TrolleyBlips.Length);
        }

        [Fact]
        public void AWrongOrderLeavesTheVaultShutAndEachSliceOnceWithTheSelectionOnTheRows()
        {
            StartHeist();
            UseAt(5303.8f, -5194.2f, 83.55f);
            Press(GTA.Control.PhoneUp);
            // The last sprite drawn marks the selection: Up at the top keeps it at Y 0.358, the
            // first row.
            Assert.Equal(0.358f, Host.Sprites.Last().Y, 3);
            foreach (GTA.Control control in new[] { GTA.Control.PhoneRight, GTA.Control.PhoneRight, GTA.Control.PhoneDown, GTA.Control.PhoneLeft })
            {
                Press(control);
            }
            for (int i = 0; i < 9; i++)
            {
                Press(GTA.Control.PhoneDown);
            }
            Press(GTA.Control.PhoneRight);
            // After one Down and then nine more, the selection stops at 0.848, the eighth row, 7 ×
            // 0.07 below the first.
            Assert.Equal(0.848f, Host.Sprites.Last().Y, 3);
            // Wrong moves must not duplicate a slice: the eight row textures stay distinct.
            Assert.Equal(8, Rows.Distinct().Count());
            Assert.DoesNotContain("notify: Vault open.", Host.Reports);
            Assert.Equal(1, Count("ch_prop_ch_vaultdoor01x"));
            Assert.Equal(0, Host.Props.Count(p => p.Model.Name.EndsWith("_trolly_01c")));
        }

        [Theory]
        [InlineData("Vault Allways Cash", "ch_prop_ch_cash_trolly_01c", "ch_prop_ch_cash_trolly_01c")]
        [InlineData("Vault Allways Gold", "ch_prop_gold_trolly_01c", "ch_prop_gold_trolly_01c")]
        [InlineData("Vault Allways Diamonds", "ch_prop_diamond_trolly_01c", "ch_prop_diamond_trolly_01c")]
        [InlineData("Vault Random", null, null)]
        public void TheVaultHoldsWhatItsSettingSays(string setting, string first, string second)
        {
            SetIni("Vault Random", "False");
            SetIni(setting, "True");
            string[] models = { "ch_prop_ch_cash_trolly_01c", "ch_prop_gold_trolly_01c", "ch_prop_diamond_trolly_01c" };
            if (first == null)
            {
                // Five in ten cash, four gold, one diamonds, each trolley on its own roll.
                var random = new Random(8);
                int a = random.Next(0, 10), b = random.Next(0, 10);
                first = models[a < 5 ? 0 : a < 9 ? 1 : 2];
                second = models[b < 5 ? 0 : b < 9 ? 1 : 2];
                // The seed has to give two different trolleys, or the order check below could not
                // tell them apart.
                Assert.NotEqual(first, second);
            }
            StartHeist();
            UseAt(5303.8f, -5194.2f, 83.55f);
            // Reseeding just before the solving moves makes the script's two trolley rolls draw
            // the same numbers as random above, provided nothing else draws from Host.Random
            // first.
            Host.Random = new Random(8);
            foreach (GTA.Control control in Solution)
            {
                Press(control);
            }
            Assert.Equal(new[] { first, second }, Host.Props.Where(p => p.Model.Name.EndsWith("_trolly_01c")).Select(p => p.Model.Name));
            // Blip sprite ids in the order of models; each trolley's blip must match its trolley.
            int[] sprites = { 272, 618, 617 };
            Assert.Equal(new[] { sprites[Array.IndexOf(models, first)], sprites[Array.IndexOf(models, second)] },
                TrolleyBlips.Select(b => (int)b.Sprite));
        }
    }
}
