// Stand-in for the game behind ScriptHookVDotNet: a plain in-memory world (clock, entities, blips,
// controls, what a frame draws) that the stand-in API reads and writes, and the surface that the game
// stand-in (stubs/GameHost) and the tests drive it with. Nothing like it is in the real API.
using System;
using System.Collections.Generic;
using System.Linq;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public sealed class NativeCall
    {
        public Hash Hash;
        public object[] Args;
    }

    public sealed class Sprite
    {
        public string Dictionary, Texture;
        public float X, Y, Width, Height, Rotation;
        public int R, G, B, A;
    }

    public static class Host
    {
        /// <summary>Game time of one frame, in ms.</summary>
        public const int FrameTime = 50;

        public static int GameTime;
        /// <summary>Answers GET_RANDOM_INT_IN_RANGE; a test may seed it.</summary>
        public static Random Random = new Random();
        public static Player Player;
        public static readonly List<Script> Scripts = new List<Script>();
        public static readonly List<Entity> Entities = new List<Entity>();
        public static readonly List<Blip> Blips = new List<Blip>();
        public static readonly List<NativeCall> Natives = new List<NativeCall>();
        /// <summary>Notifications, help text as it changes, fades, music events and aborted scripts, in order.</summary>
        public static readonly List<string> Reports = new List<string>();
        public static event Action<string> Reported;
        /// <summary>What the last frame drew.</summary>
        public static readonly List<Sprite> Sprites = new List<Sprite>();
        public static readonly List<UIText> Texts = new List<UIText>();
        public static string Help;

        internal static readonly HashSet<string> Loaded = new HashSet<string>();
        internal static readonly HashSet<Control> Disabled = new HashSet<Control>();
        internal static HashSet<Control> JustPressed = new HashSet<Control>();
        internal static readonly Dictionary<Tuple<int, int>, Relationship> Relationships = new Dictionary<Tuple<int, int>, Relationship>();
        private static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        private static HashSet<Control> pressed = new HashSet<Control>();
        private static string lastHelp, textComponent;
        private static int handles;

        public static IEnumerable<Ped> Peds => Entities.OfType<Ped>().Where(p => p != Player.Character);
        public static IEnumerable<Prop> Props => Entities.OfType<Prop>();
        public static IEnumerable<Vehicle> Vehicles => Entities.OfType<Vehicle>();

        /// <summary>A new world: clock at 0, the player alone at the origin, nothing loaded, no scripts.</summary>
        public static void Reset()
        {
            GameTime = 0;
            Random = new Random();
            foreach (var list in new System.Collections.IList[] { Scripts, Entities, Blips, Natives, Reports, Sprites, Texts })
            {
                list.Clear();
            }
            Loaded.Clear();
            Disabled.Clear();
            Relationships.Clear();
            JustPressed.Clear();
            pressed.Clear();
            Help = lastHelp = textComponent = null;
            Player = new Player(new Ped("player_zero", Vector3.Zero) { RelationshipGroup = HashOf("PLAYER") });
        }

        /// <summary>The control reads as just pressed during the next frame.</summary>
        public static void Press(Control control) => pressed.Add(control);

        public static void Frame()
        {
            JustPressed = pressed;
            pressed = new HashSet<Control>();
            Disabled.Clear();
            Sprites.Clear();
            Texts.Clear();
            Help = null;
            GameTime += FrameTime;
            foreach (Script script in Scripts.ToArray())
            {
                try
                {
                    script.OnTick();
                }
                catch (Exception e)
                {
                    // As in the game, a script that throws is stopped.
                    Scripts.Remove(script);
                    Report("script aborted: " + e);
                }
            }
            if (Help == null)
            {
                lastHelp = null;
            }
        }

        /// <summary>Runs frames for ms of game time.</summary>
        public static void Run(int ms)
        {
            for (int time = 0; time < ms; time += FrameTime)
            {
                Frame();
            }
        }

        public static string NameOf(int hash) => names.TryGetValue(hash, out string name) ? name : hash.ToString();

        internal static int NextHandle() => ++handles;

        internal static int HashOf(string text)
        {
            uint hash = 0;
            foreach (char c in text.ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            names[unchecked((int)hash)] = text;
            return unchecked((int)hash);
        }

        internal static void Report(string message)
        {
            Reports.Add(message);
            Reported?.Invoke(message);
        }

        internal static void ShowHelp(string text)
        {
            Help = text;
            if (text != lastHelp)
            {
                Report("help: " + text);
            }
            lastHelp = text;
        }

        internal static object Call(Hash hash, InputArgument[] arguments)
        {
            object[] args = arguments.Select(a => a?.Value).ToArray();
            Natives.Add(new NativeCall { Hash = hash, Args = args });
            int I(int i) => Convert.ToInt32(args[i]);
            float F(int i) => Convert.ToSingle(args[i]);
            switch (hash)
            {
                case Hash.GET_RANDOM_INT_IN_RANGE:
                    return Random.Next(I(0), I(1));
                case Hash.REQUEST_STREAMED_TEXTURE_DICT:
                case Hash.REQUEST_ANIM_DICT:
                    // The dictionary counts as loaded at once, so the HAS_..._LOADED checks below
                    // are true in the same frame; in the game, streaming can take several frames.
                    Loaded.Add(((string)args[0]).ToLowerInvariant());
                    return null;
                case Hash.HAS_STREAMED_TEXTURE_DICT_LOADED:
                case Hash.HAS_ANIM_DICT_LOADED:
                    return args[0] is string dict && Loaded.Contains(dict.ToLowerInvariant());
                case Hash.SET_PED_COMPONENT_VARIATION:
                    ((Ped)args[0]).Components[I(1)] = new[] { I(2), I(3) };
                    return null;
                case Hash.SET_PED_PROP_INDEX:
                    ((Ped)args[0]).Props[I(1)] = new[] { I(2), I(3) };
                    return null;
                case Hash.GET_PED_DRAWABLE_VARIATION:
                case Hash.GET_PED_TEXTURE_VARIATION:
                    return ((Ped)args[0]).Components.TryGetValue(I(1), out int[] component) ? component[hash == Hash.GET_PED_DRAWABLE_VARIATION ? 0 : 1] : 0;
                case Hash.GET_PED_PROP_INDEX:
                case Hash.GET_PED_PROP_TEXTURE_INDEX:
                    return ((Ped)args[0]).Props.TryGetValue(I(1), out int[] prop) ? prop[hash == Hash.GET_PED_PROP_INDEX ? 0 : 1] : -1;
                case Hash.DRAW_SPRITE:
                    Sprites.Add(new Sprite { Dictionary = (string)args[0], Texture = (string)args[1], X = F(2), Y = F(3), Width = F(4), Height = F(5), Rotation = F(6), R = I(7), G = I(8), B = I(9), A = I(10) });
                    return null;
                case Hash.SET_ENTITY_COORDS:
                    ((Entity)args[0]).Position = new Vector3(F(1), F(2), F(3));
                    return null;
                case Hash.DOES_ENTITY_EXIST:
                    return args[0] is Entity entity && entity.Exists();
                case Hash.DOES_BLIP_EXIST:
                    return args[0] is Blip blip && blip.Exists();
                case Hash._ADD_TEXT_COMPONENT_STRING:
                    textComponent = (string)args[0];
                    return null;
                case Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL:
                    ShowHelp(textComponent);
                    return null;
                case Hash.TRIGGER_MUSIC_EVENT:
                    Report("music: " + args[0]);
                    return null;
                // Every other native, GET_INTERIOR_AT_COORDS and GET_SOUND_ID among them, answers
                // null here, so Function.Call<int> gives 0 where the game returns a real value.
                default:
                    return null;
            }
        }
    }
}
