// Stand-in for the game running ScriptHookVDotNet: loads every *.dll in ./scripts, creates each Script
// subclass it finds, and runs frames, reading the player's actions from standard input, one a line:
//   wait MS | press e|up|down|left|right | goto X Y Z | shoot | die | state | screen
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GTA;
using GTA.Math;

static class Program
{
    static readonly Dictionary<string, GTA.Control> keys = new Dictionary<string, GTA.Control>
    {
        { "e", GTA.Control.Context }, { "up", GTA.Control.PhoneUp }, { "down", GTA.Control.PhoneDown },
        { "left", GTA.Control.PhoneLeft }, { "right", GTA.Control.PhoneRight },
    };

    static void Main()
    {
        Host.Reset();
        Host.Reported += Console.WriteLine;
        // Only compiled *.dll files are picked up here, while ScriptHookVDotNet also compiles and
        // runs .cs and .vb source files found in its scripts folder.
        foreach (string file in Directory.GetFiles("scripts", "*.dll"))
        {
            foreach (Type type in Assembly.LoadFrom(file).GetTypes().Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract))
            {
                Activator.CreateInstance(type);
                Console.WriteLine("loaded " + type.FullName);
            }
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] word = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (word.Length > 0)
                {
                    Command(word);
                }
                // Only the tests read the natives' log; here it would grow by every frame's calls.
                Host.Natives.Clear();
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
            {
                Console.WriteLine("? " + line);
            }
        }
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Command(string[] word)
    {
        Ped player = Game.Player.Character;
        switch (word[0])
        {
            case "wait":
                Host.Run(int.Parse(word[1]));
                break;
            case "press":
                Host.Press(keys[word[1]]);
                break;
            case "goto":
                player.Position = new Vector3(Number(word[1]), Number(word[2]), Number(word[3]));
                break;
            case "shoot":
                Ped target = Host.Peds.Where(p => p.IsAlive && p.Position.DistanceTo(player.Position) <= 30f).OrderBy(p => p.Position.DistanceTo(player.Position)).FirstOrDefault();
                target?.Kill();
                Console.WriteLine(target == null ? "no one within 30 m" : "shot " + target.Model);
                break;
            case "die":
                player.Kill();
                break;
            case "state":
                Console.WriteLine("time " + Game.GameTime);
                Console.WriteLine("player at " + player.Position + ", money " + Game.Player.Money + (player.IsAlive ? ", alive" : ", dead"));
                foreach (Ped ped in Host.Peds)
                {
                    Console.WriteLine("ped " + ped.Model + " at " + ped.Position + (ped.IsAlive ? ", alive" : ", dead") + ", group " + Host.NameOf(ped.RelationshipGroup) + (ped.TaskName == null ? "" : ", " + ped.TaskName));
                }
                foreach (var props in Host.Props.GroupBy(p => p.Model.Name))
                {
                    Console.WriteLine("prop " + props.Key + " x" + props.Count() + " at " + props.First().Position);
                }
                foreach (Vehicle vehicle in Host.Vehicles)
                {
                    Console.WriteLine("vehicle " + vehicle.Model + " at " + vehicle.Position + ", " + vehicle.LockStatus);
                }
                foreach (Blip blip in Host.Blips)
                {
                    Console.WriteLine("blip " + blip.Name + ", sprite " + (int)blip.Sprite + ", colour " + blip.Color + " at " + blip.Position);
                }
                break;
            case "screen":
                foreach (Sprite sprite in Host.Sprites)
                {
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sprite {0} {1} at {2:0.000} {3:0.000}, colour {4},{5},{6},{7}", sprite.Dictionary, sprite.Texture, sprite.X, sprite.Y, sprite.R, sprite.G, sprite.B, sprite.A));
                }
                foreach (UIText text in Host.Texts)
                {
                    Console.WriteLine("text \"" + text.Caption + "\" at " + text.Position.X + "," + text.Position.Y + ", colour " + text.Color.Name);
                }
                Console.WriteLine("help: " + Host.Help);
                break;
            default:
                Console.WriteLine("? " + string.Join(" ", word));
                break;
        }
    }
}
