// Stand-in for ScriptHookVDotNet v2's GTA.Native: Function.Call hands every native to the in-memory
// world (Host), which logs it and answers the ones that read state. Only the natives the script calls.
namespace GTA.Native
{
    /// <summary>
    /// Members are numbered from 0 here, not set to the game's native hashes as in
    /// ScriptHookVDotNet's enum.
    /// </summary>
    public enum Hash : ulong
    {
        ACTIVATE_INTERIOR_ENTITY_SET,
        DEACTIVATE_INTERIOR_ENTITY_SET,
        DISABLE_INTERIOR,
        DOES_BLIP_EXIST,
        DOES_ENTITY_EXIST,
        DRAW_SPRITE,
        GET_INTERIOR_AT_COORDS,
        GET_PED_BONE_INDEX,
        GET_PED_DRAWABLE_VARIATION,
        GET_PED_GROUP_INDEX,
        GET_PED_PROP_INDEX,
        GET_PED_PROP_TEXTURE_INDEX,
        GET_PED_TEXTURE_VARIATION,
        GET_RANDOM_INT_IN_RANGE,
        GET_SOUND_ID,
        GET_WEAPON_IN_RETICLE_PARENT,
        HAS_ANIM_DICT_LOADED,
        HAS_STREAMED_TEXTURE_DICT_LOADED,
        LOAD_STREAM,
        PIN_INTERIOR_IN_MEMORY,
        PLAY_ENTITY_ANIM,
        PLAY_SOUND_FROM_ENTITY,
        REQUEST_ANIM_DICT,
        REQUEST_IPL,
        REQUEST_SCRIPT_AUDIO_BANK,
        REQUEST_STREAMED_TEXTURE_DICT,
        SET_AUDIO_FLAG,
        SET_BLOCKING_OF_NON_TEMPORARY_EVENTS,
        SET_ENTITY_COORDS,
        SET_INTERIOR_ACTIVE,
        SET_PED_AS_GROUP_MEMBER,
        SET_PED_COMPONENT_VARIATION,
        SET_PED_CONFIG_FLAG,
        SET_PED_FLEE_ATTRIBUTES,
        SET_PED_PROP_INDEX,
        SET_PED_SEEING_RANGE,
        SET_SLUMLORD_SET_ACTIVE,
        SET_SYNCHRONIZED_SCENE_RATE,
        STOP_SOUND,
        TASK_PLAY_ANIM,
        TRIGGER_MUSIC_EVENT,
        _ADD_TEXT_COMPONENT_STRING,
        _DISPLAY_HELP_TEXT_FROM_STRING_LABEL,
        _SET_TEXT_COMPONENT_FORMAT,
    }

    public class InputArgument
    {
        public InputArgument(object value) { Value = value; }
        public object Value { get; }

        public static implicit operator InputArgument(bool value) => new InputArgument(value);
        public static implicit operator InputArgument(int value) => new InputArgument(value);
        public static implicit operator InputArgument(float value) => new InputArgument(value);
        public static implicit operator InputArgument(double value) => new InputArgument(value);
        public static implicit operator InputArgument(string value) => new InputArgument(value);
        /// <summary>
        /// The Entity or Blip object itself is kept, where ScriptHookVDotNet passes its handle.
        /// </summary>
        public static implicit operator InputArgument(Entity value) => new InputArgument(value);
        public static implicit operator InputArgument(Blip value) => new InputArgument(value);
    }

    public static class Function
    {
        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            Host.Call(hash, arguments);
        }

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            return Host.Call(hash, arguments) is T result ? result : default(T);
        }
    }
}
