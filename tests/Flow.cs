using System;
using System.IO;
using System.Linq;
using GTA;
using GTA.Math;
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
    }
}
