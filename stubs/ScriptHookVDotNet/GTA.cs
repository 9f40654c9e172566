// Stand-in for ScriptHookVDotNet v2's GTA namespace: the members the script calls, over the in-memory
// world kept by Host. In the game the real ScriptHookVDotNet2.dll takes its place.
using System;
using System.Collections.Generic;
using System.Drawing;
using GTA.Math;

namespace GTA
{
    public enum Control { Phone, Context, PhoneUp, PhoneDown, PhoneLeft, PhoneRight }
    public enum BlipSprite { Standard = 1, Enemy = 270 }
    public enum BlipColor { White = 0, Red = 1, Green = 2, Yellow = 5 }
    public enum VehicleLockStatus { None, Unlocked, Locked }
    public enum WeaponHash : uint { Unarmed, Pistol }
    public enum Relationship { Hate, Dislike, Neutral, Like, Respect, Companion }

    public sealed class Camera { }
    public sealed class Scaleform { }

    public abstract class Script
    {
        protected Script()
        {
            Host.Scripts.Add(this);
        }

        public event EventHandler Tick;

        /// <summary>Holds the script for ms of game time; the world's clock moves on by as much.</summary>
        public static void Wait(int ms)
        {
            Host.GameTime += ms;
        }

        internal void OnTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }

    public sealed class Player
    {
        internal Player(Ped character) { Character = character; }
        public Ped Character { get; }
        public int Money { get; set; }
    }

    public static class Game
    {
        public static Player Player => Host.Player;
        public static int GameTime => Host.GameTime;
        public static int GenerateHash(string input) => Host.HashOf(input);
        public static void FadeScreenIn(int time) => Host.Report("fade in " + time);
        public static void FadeScreenOut(int time) => Host.Report("fade out " + time);
        public static void DisableControlThisFrame(int index, Control control) => Host.Disabled.Add(control);
        public static bool IsControlJustPressed(int index, Control control) => Host.JustPressed.Contains(control) && !Host.Disabled.Contains(control);
    }

    public struct Model
    {
        public Model(string name)
        {
            Name = name;
            Hash = name == null ? 0 : Host.HashOf(name);
        }

        public string Name { get; }
        public int Hash { get; }
        public bool IsValid => !string.IsNullOrEmpty(Name);
        public bool IsInCdImage => IsValid;
        public bool IsLoaded => IsValid && Host.Loaded.Contains(Name.ToLowerInvariant());

        /// <summary>
        /// The timeout is ignored and the model loads at once, so any non-empty name, which also
        /// counts as present in IsInCdImage, reports loaded. In ScriptHookVDotNet the request waits
        /// for the game to stream the model and fails for names the game does not have.
        /// </summary>
        public bool Request(int timeout)
        {
            if (IsValid) Host.Loaded.Add(Name.ToLowerInvariant());
            return IsLoaded;
        }

        public static implicit operator Model(string name) => new Model(name);
        public static bool operator ==(Model left, Model right) => left.Hash == right.Hash;
        public static bool operator !=(Model left, Model right) => left.Hash != right.Hash;
        public override bool Equals(object obj) => obj is Model other && other.Hash == Hash;
        public override int GetHashCode() => Hash;
        public override string ToString() => Name;
    }

    public abstract class Entity
    {
        internal Entity(Model model, Vector3 position)
        {
            Handle = Host.NextHandle();
            Model = model;
            Position = position;
            Host.Entities.Add(this);
        }

        public int Handle { get; }
        public Model Model { get; }
        public Vector3 Position { get; set; }
        public Vector3 Rotation { get; set; }
        public float Heading { get => Rotation.Z; set => Rotation = new Vector3(Rotation.X, Rotation.Y, value); }
        public bool IsDead { get; private set; }
        public bool IsAlive => Exists() && !IsDead;
        public bool HasCollision { get; set; } = true;
        public bool FreezePosition { get; set; }
        public int LodDistance { get; set; }
        public Entity AttachedTo { get; private set; }
        public Blip CurrentBlip { get; private set; }

        public bool Exists() => Host.Entities.Contains(this);

        public void Kill() => IsDead = true;

        public Blip AddBlip()
        {
            CurrentBlip = new Blip(Position, this);
            return CurrentBlip;
        }

        /// <summary>Fixes this entity to another: it stands at the other's position plus the offset.</summary>
        public void AttachTo(Entity entity, int boneIndex, Vector3 position, Vector3 rotation)
        {
            // The position is set once and the bone index is ignored, so moving the parent later
            // leaves this entity behind; in the game an attached entity keeps following its
            // parent.
            AttachedTo = entity;
            Position = entity.Position + position;
            Rotation = rotation;
        }

        public void Delete()
        {
            Host.Entities.Remove(this);
            CurrentBlip?.Remove();
        }
    }

    public sealed class Prop : Entity
    {
        internal Prop(Model model, Vector3 position) : base(model, position) { }
    }

    public sealed class Vehicle : Entity
    {
        internal Vehicle(Model model, Vector3 position) : base(model, position) { }
        public VehicleLockStatus LockStatus { get; set; }
    }

    public sealed class Ped : Entity
    {
        internal readonly Dictionary<int, int[]> Components = new Dictionary<int, int[]>();
        internal readonly Dictionary<int, int[]> Props = new Dictionary<int, int[]>();

        internal Ped(Model model, Vector3 position) : base(model, position)
        {
            Task = new Tasks(this);
            Weapons = new WeaponCollection();
        }

        public int RelationshipGroup { get; set; }
        public Tasks Task { get; }
        public WeaponCollection Weapons { get; }
        /// <summary>What the ped was last told to do: "fight" or "cower" (stand-in only).</summary>
        public string TaskName { get; internal set; }

        public void RandomizeOutfit()
        {
            for (int component = 0; component < 12; component++)
            {
                Components[component] = new[] { Host.Random.Next(0, 5), Host.Random.Next(0, 3) };
            }
        }
    }

    public sealed class Tasks
    {
        private readonly Ped ped;
        internal Tasks(Ped ped) { this.ped = ped; }
        /// <summary>
        /// The radius and the duration are dropped; only the task's name is kept, in TaskName.
        /// </summary>
        public void FightAgainstHatedTargets(float radius) => ped.TaskName = "fight";
        public void Cower(int duration) => ped.TaskName = "cower";
    }

    public sealed class WeaponCollection
    {
        public readonly List<WeaponHash> Given = new List<WeaponHash>();
        /// <summary>
        /// Only the weapon is recorded; the ammo count and both flags are dropped.
        /// </summary>
        public void Give(WeaponHash weaponHash, int ammoCount, bool equipNow, bool isAmmoLoaded) => Given.Add(weaponHash);
    }

    public sealed class Blip
    {
        private Vector3 position;
        private readonly Entity entity;

        internal Blip(Vector3 position, Entity entity)
        {
            Handle = Host.NextHandle();
            this.position = position;
            this.entity = entity;
            Sprite = BlipSprite.Standard;
            Host.Blips.Add(this);
        }

        public int Handle { get; }
        public Vector3 Position { get => entity != null ? entity.Position : position; set => position = value; }
        public BlipSprite Sprite { get; set; }
        public BlipColor Color { get; set; }
        public string Name { get; set; }
        public bool ShowRoute { get; set; }
        public bool IsShortRange { get; set; }

        public bool Exists() => Host.Blips.Contains(this);
        public void Remove() => Host.Blips.Remove(this);
    }

    public static class World
    {
        public static Blip CreateBlip(Vector3 position) => new Blip(position, null);
        /// <summary>
        /// The dynamic and placeOnGround flags are ignored, and these create an entity for any
        /// model, loaded or not. ScriptHookVDotNet requests the model first and returns null when
        /// that fails.
        /// </summary>
        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround) => new Prop(model, position) { Rotation = rotation };
        public static Ped CreatePed(Model model, Vector3 position, float heading) => new Ped(model, position) { Heading = heading };
        public static Vehicle CreateVehicle(Model model, Vector3 position) => new Vehicle(model, position);
        public static int AddRelationshipGroup(string groupName) => Host.HashOf(groupName);

        public static void SetRelationshipBetweenGroups(Relationship relationship, int group1, int group2)
        {
            Host.Relationships[Tuple.Create(group1, group2)] = relationship;
            Host.Relationships[Tuple.Create(group2, group1)] = relationship;
        }

        public static Relationship GetRelationshipBetweenGroups(int group1, int group2)
        {
            return Host.Relationships.TryGetValue(Tuple.Create(group1, group2), out Relationship relationship) ? relationship : Relationship.Neutral;
        }
    }

    public static class UI
    {
        public static void Notify(string message) => Host.Report("notify: " + message);
        public static void ShowHelpMessage(string helpText, int duration) => Host.ShowHelp(helpText);
    }

    public class UIText
    {
        public UIText(string caption, Point position, float scale, Color color)
        {
            Caption = caption;
            Position = position;
            Scale = scale;
            Color = color;
        }

        public string Caption { get; set; }
        public Point Position { get; set; }
        public float Scale { get; set; }
        public Color Color { get; set; }

        public void Draw() => Host.Texts.Add(this);
    }
}
