/*
 * Builds and furnishes the heist hideout interior, and wraps a Windows INI file that holds the
 * script's saved settings. hideout requests animation dictionaries and calls newarcade. It can
 * also move the player in, then activates the interior and spawns a fixed layout of props into
 * proplist through spawnproptolistrdr. Two shutters and a number of crates depend on values read
 * through ini. The other partial-class methods are thin native wrappers for ped outfits, seeing
 * range, IPL loading and interior pinning. IniFile reads and writes keys through the kernel32
 * profile-string functions, using the executing assembly's name as the default section and file
 * name.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Reflection;

namespace ViceSmugglingHeists
{
    public partial class ViceSmugglingHeists : Script
    {

        /// <summary>
        /// When moveplayer is false, only the ally flag, the D9 assignment, the teleport and the
        /// one-second wait are skipped. Interior activation and all prop spawning still run.
        /// </summary>
        void hideout(bool moveplayer = true)
        {
            Function.Call(Hash.REQUEST_ANIM_DICT, "switch@michael@parkbench_smoke_ranger");
            Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel@hacking");
            newarcade();

            Wait(500);
            mai = 2;
            if (moveplayer)
            {
                nextally(true);

                D9 = Function.Call<int>(Hash.GET_WEAPON_IN_RETICLE_PARENT);
                // Places the player at fixed interior coordinates facing heading 180, then waits a
                // second before the interior is activated and props are spawned.
                Game.Player.Character.Position = new Vector3(2712.53f, -351.92f, -55.19f);
                Game.Player.Character.Heading = 180;
                Wait(1000);
            }

        

            Function.Call(Hash.SET_INTERIOR_ACTIVE, 2, 2, 2);
            Function.Call(Hash.SET_SLUMLORD_SET_ACTIVE, true);




            // Crate grid state: tfloat1 and tfloat2 are the x and y of the next crate, and D11
            // tracks the position within the current row. D10 is overwritten below with the crate
            // count.
            D10 = 0;
            tfloat1 = 2714.8445f;
            tfloat2 = -383.3871f;
            D11 = 1;




            spawnproptolistrdr("ch_prop_ch_service_door_01a", new Vector3(2711.3022f, -351.374f, -56.2365f), new Vector3(0f, 0f, 0f), true, true, proplist);
            spawnproptolistrdr("ch_prop_ch_service_door_01a", new Vector3(2713.8948f, -351.374f, -56.2365f), new Vector3(0f, 0f, 180f), true, true, proplist);
            spawnproptolistrdr("ch_prop_ch_casino_shutter01x", new Vector3(2708.4773f, -360.8542f, -56.1867f), new Vector3(0f, 0f, 90f), true, true, proplist);
            spawnproptolistrdr("ch_prop_ch_casino_shutter01x", new Vector3(2708.4573f, -360.8542f, -55.2867f), new Vector3(0f, 0f, 90f), true, true, proplist);
            spawnproptolistrdr("ch_prop_ch_casino_shutter01x", new Vector3(2715.9778f, -360.8542f, -56.1867f), new Vector3(0f, 0f, 90f), true, true, proplist);
            spawnproptolistrdr("ch_prop_ch_casino_shutter01x", new Vector3(2716.0078f, -360.8542f, -55.1867f), new Vector3(0f, 0f, 90f), true, true, proplist);
            spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(2708.264f, -364.9488f, -56.1867f), new Vector3(0f, 0f, 90f), true, true, proplist);
            spawnproptolistrdr("ch_prop_ch_lobay_pillar", new Vector3(2715.9814f, -364.5984f, -56.1867f), new Vector3(0f, 0f, 0f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2716.7603f, -368.8913f, -55.7788f), new Vector3(0f, 0f, 0f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2716.7202f, -368.8913f, -53.6188f), new Vector3(0f, 0f, 0f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2716.7603f, -368.8913f, -53.5788f), new Vector3(0f, 0f, 0f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2708.5522f, -372.6915f, -55.7788f), new Vector3(0f, 0f, -90f), true, true, proplist);

            // Only the exact string "False" spawns these two shutters. A missing key reads as an
            // empty string, so the shutters are left out.
            if (ini.Read("Heist Completed Once", "Settings") == "False")
            {
                spawnproptolistrdr("prop_shuttering03", new Vector3(2715.8594f, -372.6915f, -55.7788f), new Vector3(0f, 0f, -90f), true, true, proplist);
                spawnproptolistrdr("prop_shuttering03", new Vector3(2715.8594f, -372.6915f, -53.6188f), new Vector3(0f, 0f, -90f), true, true, proplist);
            }
            spawnproptolistrdr("prop_shuttering03", new Vector3(2708.5522f, -372.6915f, -53.6188f), new Vector3(0f, 0f, -90f), true, true, proplist);

            // The crate count comes from Times Completed and is capped at 15. The stored value
            // must parse as an integer for int.Parse to succeed.
            D10 = int.Parse(ini.Read("Times Completed", "Settings"));
            if (D10 > 15) { D10 = 15; }
            // Each crate moves 1.3 left in x. Once D11 has reached 5, x resets to 2714.8445 and y
            // advances 1.6 to start a new row. Because D11 starts at 1, the first row holds 5
            // crates (x 2714.8445 down to 2709.6445). Later rows start at 0 and hold 6. So 15
            // crates fill rows of 5, 6 and 4.
            while (D10 > 0)
            {
                spawnproptolistrdr("prop_drop_crate_01_set2", new Vector3(tfloat1, tfloat2, -56.2681f), new Vector3(0f, 0f, -180f), true, true, proplist);
                D10--;
                tfloat1 -= 1.3f;
                
                if (D11 < 5) { D11++; }
                else { D11 = 0; tfloat2 += 1.6f; tfloat1 = 2714.8445f; }
            }
            spawnproptolistrdr("prop_shuttering03", new Vector3(2708.352f, -368.9913f, -55.7788f), new Vector3(0f, 0f, 180f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2708.352f, -368.9913f, -53.6188f), new Vector3(0f, 0f, 180f), true, true, proplist);
            spawnproptolistrdr("apa_mp_h_lit_lightpendant_05b", new Vector3(2712.5417f, -361.2221f, -52.576f), new Vector3(0f, 0f, -37.1785f), true, true, proplist);
            spawnproptolistrdr("apa_mp_h_lit_lightpendant_05b", new Vector3(2712.5417f, -369.4221f, -52.576f), new Vector3(0f, 0f, -37.1785f), true, true, proplist);

            spawnproptolistrdr("v_ind_dc_desk02", new Vector3(2710.2039f, -371.8923f, -55.783997f), new Vector3(0f, 0f, -180f), true, true, proplist);
            spawnproptolistrdr("h4_prop_h4_board_01a", new Vector3(2712.7773f, -372.0195f, -55.7809f), new Vector3(0f, 0f, 179.8575f), true, true, proplist);

            spawnproptolistrdr("prop_shuttering03", new Vector3(2708.7856f, -381.5505f, -56.3027f), new Vector3(0f, 0f, -180f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2708.7856f, -381.5505f, -54.1428f), new Vector3(0f, 0f, -180f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2708.7856f, -381.5505f, -51.9828f), new Vector3(0f, 0f, -180f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2710.5874f, -385.3508f, -56.3027f), new Vector3(0f, 0f, -90f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2710.5874f, -385.3508f, -54.1428f), new Vector3(0f, 0f, -90f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2710.5874f, -385.3508f, -51.9828f), new Vector3(0f, 0f, -90f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2717.9067f, -385.3508f, -56.3027f), new Vector3(0f, 0f, -90f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2717.9067f, -385.3508f, -54.1428f), new Vector3(0f, 0f, -90f), true, true, proplist);
            spawnproptolistrdr("prop_shuttering03", new Vector3(2717.9067f, -385.3508f, -51.9828f), new Vector3(0f, 0f, -90f), true, true, proplist);


            spawnproptolistrdr("apa_mp_h_lit_lightpendant_05b", new Vector3(2712.562f, -381.7315f, -53.194f), new Vector3(0f, 0f, -43.9343f), true, true, proplist);
        }

        /// <summary>
        /// Sets whether the next peds that spawnpedtolist makes join the ally relationship group.
        /// </summary>
        void nextally(bool ally)
        {
            nally = ally;
        }

        /// <summary>
        /// Applies one fixed drawable and texture to each component slot 0 through 11 of tped8,
        /// with palette 1. tped8 must already hold the target ped when this is called.
        /// </summary>
        void setagentoutfit()
        {
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 0, 0, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 1, 52, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 2, 17, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 3, 16, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 4, 63, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 5, 0, 2, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 6, 10, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 7, 19, 0, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 8, 10, 11, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 9, 0, 2, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 10, 0, 1, 1);
            Function.Call(Hash.SET_PED_COMPONENT_VARIATION, tped8, 11, 20, 3, 1);
        }


        /// <summary>
        /// Sets how far the ped can see, defaulting to 56 when no range is passed.
        /// </summary>
        void setseeingrange(Ped p, float number = 56.0f)
        {
            Function.Call(Hash.SET_PED_SEEING_RANGE, p, number);
        }


        void RequestIpl(string a)
        {

            Function.Call(Hash.REQUEST_IPL, a);
        }
        /// <summary>
        /// Same native call as RequestIpl; the two wrappers behave identically.
        /// </summary>
        void LOADIPL(string a)
        {
            Function.Call(Hash.REQUEST_IPL, a);
        }
        /// <summary>
        /// Requests the full set of xm_x17dlc interior IPLs, including the hi@ variants and
        /// placement entries, and also requests the hacking animation dictionary. Requesting does
        /// not wait for anything to load.
        /// </summary>
        void loadfac()
        {

            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_tun_straight");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_tun_flat_slope");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_tun_slope_flat");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_tun_30d_r");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_tun_entry");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_bse_tun");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_tun_30d_l");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_base_ent");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_base_loop");
            Function.Call(Hash.REQUEST_IPL, "hi@xm_x17dlc_int_bse_tun");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_base");
            Function.Call(Hash.REQUEST_IPL, "hi@xm_x17dlc_int_base");
            Function.Call(Hash.REQUEST_IPL, "hi@xm_x17dlc_int_base_loop");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_lab");
            Function.Call(Hash.REQUEST_IPL, "hi@xm_x17dlc_int_lab");
            Function.Call(Hash.REQUEST_ANIM_DICT, "missheist_jewel@hacking");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_0_x17dlc_int_base_ent_milo_");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_1_x17dlc_int_base_loop_milo_");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_2_x17dlc_int_bse_tun_milo_");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_3_x17dlc_int_base_milo_");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_6_x17dlc_int_silo_01_milo_");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_7_x17dlc_int_silo_02_milo_");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_34_x17dlc_int_lab_milo_");
            Function.Call(Hash.REQUEST_IPL, "xm_x17dlc_int_placement_interior_35_x17dlc_int_tun_entry_milo_");
            Function.Call(Hash.REQUEST_IPL, "x17DLC_int_lab_hall03_rm");

        }
        /// <summary>
        /// Looks up the interior id at the given coordinates and pins that interior in memory. The
        /// method is static, so it can be called without a script instance.
        /// </summary>
        public static void PinInterior(Vector3 Interior)
        {
            var CurrentInterior = Function.Call<int>(Hash.GET_INTERIOR_AT_COORDS, Interior.X, Interior.Y, Interior.Z);
            Function.Call<int>(Hash.PIN_INTERIOR_IN_MEMORY, CurrentInterior);
        }




    }

    /// <summary>
    /// Wraps one INI file. Every method goes through GetPrivateProfileString or
    /// WritePrivateProfileString on the resolved Path.
    /// </summary>
    class IniFile
    {
        string Path;

        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);
        /// <summary>
        /// initimer, done and dd are set only by wait; nothing in this class reads them.
        /// </summary>
        public int initimer;
        public bool done = true;
        public bool dd = false;
        string EXE = Assembly.GetExecutingAssembly().GetName().Name;

        /// <summary>
        /// With no path given, uses the assembly name plus ".ini". FileInfo resolves a relative
        /// path against the current directory once, at construction.
        /// </summary>
        public IniFile(string IniPath = null)
        {
            Path = new FileInfo(IniPath ?? EXE + ".ini").FullName;
        }

        /// <summary>
        /// Reads through a 255-character buffer, so longer values come back truncated. A missing
        /// key or section yields an empty string rather than null.
        /// </summary>
        public string Read(string Key, string Section = null)
        {
            var RetVal = new StringBuilder(255);
            GetPrivateProfileString(Section ?? EXE, Key, "", RetVal, 255, Path);
            return RetVal.ToString();
        }

        public void Write(string Key, string Value, string Section = null)
        {
            WritePrivateProfileString(Section ?? EXE, Key, Value, Path);
        }

        /// <summary>
        /// Writing a null value makes WritePrivateProfileString delete the key.
        /// </summary>
        public void DeleteKey(string Key, string Section = null)
        {
            Write(Key, null, Section ?? EXE);
        }

        /// <summary>
        /// Writing with a null key makes WritePrivateProfileString delete the whole section.
        /// </summary>
        public void DeleteSection(string Section = null)
        {
            Write(null, null, Section ?? EXE);
        }
        /// <summary>
        /// Does not block. It records a deadline a milliseconds past the current game time and
        /// flips done and dd.
        /// </summary>
        public void wait(int a)
        {
            done = false;
            dd = true;

            initimer = Game.GameTime + a;

        }

        /// <summary>
        /// A key that exists but holds an empty value also reports false, because only the length
        /// of the read value is checked.
        /// </summary>
        public bool KeyExists(string Key, string Section = null)
        {
            return Read(Key, Section).Length > 0;
        }
    }
}
