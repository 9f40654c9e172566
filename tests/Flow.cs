using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ViceSmugglingHeists.Tests
{
    /// <summary>
    /// Each test plays in a fresh game folder (scripts/ with a copy of the shipped INI) and a fresh world
    /// holding the script, as the game stand-in loads it.
    /// </summary>
    public abstract class Flow
    {
        protected static readonly Vector3 Entrance = new Vector3(-1283.44f, -300.41f, 36.04f);
        protected readonly string Ini;

        protected Flow()
        {
            string folder = Path.Combine(Path.GetTempPath(), "vsh-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "scripts"));
            Ini = Path.Combine(folder, "scripts", "ViceSmugglingHeists.ini");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ViceSmugglingHeists.ini"), Ini);
            Environment.CurrentDirectory = folder;
            Host.Reset();
            new global::ViceSmugglingHeists.ViceSmugglingHeists();
        }

        protected static Ped Player => Game.Player.Character;

        protected static void Run(int ms)
        {
            Host.Run(ms);
            Assert.DoesNotContain(Host.Reports, r => r.StartsWith("script aborted"));
        }

        protected static void Goto(float x, float y, float z) => Player.Position = new Vector3(x, y, z);

        protected static void Press(GTA.Control control = GTA.Control.Context)
        {
            Host.Press(control);
            Run(Host.FrameTime);
        }

        protected static int Count(string model) => Host.Props.Count(p => p.Model.Name == model);

        protected void SetIni(string key, string value)
        {
            File.WriteAllLines(Ini, File.ReadAllLines(Ini).Select(l => l.StartsWith(key + "=") ? key + "=" + value : l));
        }

        protected static void EnterHideout()
        {
            Goto(Entrance.X, Entrance.Y, Entrance.Z);
            Press();
            Run(1000);
        }

        protected static void StartHeist()
        {
            EnterHideout();
            Goto(2712.78f, -371.0f, -55.78f);
            Press();
            Run(1000);
        }

        /// <summary>Goes to the place, presses E and lets the sequence that starts there play out.</summary>
        protected static void UseAt(float x, float y, float z)
        {
            Goto(x, y, z);
            Press();
            Run(8000);
        }

        protected static Ped Guard => Host.Peds.Single(p => p.Model.Name == "s_m_m_security_01");

        /// <summary>Whether the player was told to play the clip (from the dictionary, when one is given).</summary>
        protected static bool Played(string clip, string dict = null) => Host.Natives.Any(n => n.Hash == Hash.TASK_PLAY_ANIM && (string)n.Args[2] == clip && (dict == null || (string)n.Args[1] == dict));

        /// <summary>The blips of the trolleys, that stand where the vault door stood.</summary>
        protected static Blip[] TrolleyBlips => Host.Blips.Where(b => b.Position.DistanceTo(new Vector3(5300.4f, -5190.0f, 82.55f)) < 2f).ToArray();

        /// <summary>What the "TAKE $" text shows.</summary>
        protected static int Take => int.Parse(Host.Texts.Single(t => t.Caption.StartsWith("TAKE $")).Caption.Substring(6));

        /// <summary>The hack screen's eight rows, top to bottom, as the textures they show.</summary>
        protected static string[] Rows => Host.Sprites.Where(s => s.Texture.Contains("_slice_")).Select(s => s.Texture).ToArray();

        protected static readonly GTA.Control[] Solution =
        {
            GTA.Control.PhoneLeft, GTA.Control.PhoneDown, GTA.Control.PhoneLeft, GTA.Control.PhoneLeft, GTA.Control.PhoneLeft,
            GTA.Control.PhoneDown, GTA.Control.PhoneDown, GTA.Control.PhoneDown, GTA.Control.PhoneDown, GTA.Control.PhoneLeft,
            GTA.Control.PhoneDown, GTA.Control.PhoneLeft,
        };

        /// <summary>At the scanner: the phone animation, then the hack screen, solved.</summary>
        protected static void OpenVault()
        {
            UseAt(5303.8f, -5194.2f, 83.55f);
            foreach (GTA.Control control in Solution)
            {
                Press(control);
            }
        }
    }
}
