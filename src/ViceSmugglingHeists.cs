/*
 * Holds the mutable state of a ScriptHookVDotNet script as instance fields of a partial class, and
 * its constructor subscribes the per-tick handler onTick to the Script's Tick event. Every field
 * gets its starting value once, when the script object is constructed, either from its initializer
 * or from the C# default. Lists start out empty rather than null. Game handles such as Ped, Prop,
 * Blip, Vehicle and Camera, and strings with no initializer, start as null until something assigns
 * them. One game native is called during construction to pick a random starting value.
 */
using GTA;
using GTA.Native;
using GTA.Math;
using System.Collections.Generic;
using System.Drawing;
using System.Media;

namespace ViceSmugglingHeists
{
    public partial class ViceSmugglingHeists : Script
    {
		private WeaponHash cg;
		private Blip objblip22;
		private Blip objblip2;
		/// <summary>
		/// Created empty at construction, so callers can iterate or Add without a null check. The
		/// same holds for every List field initialized with new List in this class.
		/// </summary>
		private List<Ped> allies = new List<Ped>();
		/// <summary>
		/// Two fixed, distinct strings, set once here. Nothing in this class reassigns them, so any
		/// code that refers to them by value sees the same text for the life of the script.
		/// </summary>
		private string allyrel = "ViceSmugglingHeistsgood";
		private string badrel = "ViceSmugglingHeistsbad";
		private bool enemsexist = false;
		/// <summary>
		/// A field initializer runs before the constructor body, so this native is called once per
		/// script instance, before Tick is subscribed. The value is fixed for that instance unless
		/// it is reassigned later. With bounds 0 and 2 and the native's exclusive upper bound, it
		/// starts as 0 or 1.
		/// </summary>
		private int _cis = Function.Call<int>(Hash.GET_RANDOM_INT_IN_RANGE, 0, 2);
		private string vmodel4;
		private string vmodel3;
		private Prop vlp3;
		private Prop vlp4;
		private Blip vl3b;
		private Blip vl4b;
		private bool frr = true;
		private bool dharman = true;
		private bool fucker = true;
		/// <summary>
		/// Starts at -1 rather than the default 0 that the unassigned int fields get. A check
		/// against -1 can therefore tell "never set" apart from a real value of 0. The same applies
		/// to the other fields initialized to -1, such as helpttext, tl1i, dbai, simpleanim,
		/// deleteswitch, evt, ptrolly and lobbyai.
		/// </summary>
		private int taai2 = -1;
		private bool bruhallow = true;
		private bool afetblaahahaha = true;
		
		
		private bool depo1done = false;
		private bool slp = false;
		/// <summary>
		/// Fifteen int fields, D0 to D14, each explicitly set to 0. Adding or removing one means
		/// keeping the numbering contiguous for any code that walks them by name.
		/// </summary>
		private int D0 = 0;
		private int D1 = 0;
		private int D2 = 0;
		private int D3 = 0;
		private int D4 = 0;
		private int D5 = 0;
		private int D6 = 0;
		private int D7 = 0;
		private int D8 = 0;
		private int D9 = 0;
		private int D10 = 0;
		private int D11 = 0;
		private int D12 = 0;
		private int D13 = 0;
		private int D14 = 0;
		/// <summary>
		/// T0 to T14 have no initializer, but as int fields they still start at 0, the same value
		/// the D fields get explicitly.
		/// </summary>
		private int T0;
		private int T1;
		private int T2;
		private int T3;
		private int T4;
		private int T5;
		private int T6;
		private int T7;
		private int T8;
		private int T9;
		private int T10;
		private int T11;
		private int T12;
		private int T13;
		private int T14;
		private Prop facilitydoor;
		private bool timeranimationactive2;
		private bool oncetroll = true;
		private int demoncoren2;
		private int drillingintthings;
		private string ttype2;
		private string ttype3;
		private int gototimer = 0;
		private int rtt;
		private bool lootingdisabled = false;
		private int returnint = 0;
		private bool daw = false;
		private bool key3agg = false;
		private bool isspeaking = false;
		private int returntrollint = 0;
		private bool pridebool = false;
		private int helpttext = -1;
		private Blip vaultt1blip;
		private string vaultcontstring2;
		private int drilltimer;
		private bool gashurt = false;
		private int playerentercashtrollyp2 = 0;
		private float cashspeedfloat;
		private string ttype5;
		private string ttype4;
		private string vaultcontstring4;
		private string vaultcontstring5;
		private int dindexphasenum = 0;
		private int outfittimer2 = 0;
		private int timerindexanim2;
		private bool alreadydoe = false;
		/// <summary>
		/// The eight hack fields (hackone to hackeight, declared apart from one another) start as
		/// 1, 4, 0, 2, 3, 6, 7 and 5. Together they cover each value from 0 to 7 exactly once.
		/// Changing one without adjusting another would repeat one value and drop another from that
		/// set.
		/// </summary>
		private int hackeight = 5;
		private int allahsidc = 0;
		private int adsafsdfs = 0;
		private bool gerome;
		private Prop drillmodelprop;
		private int avicci = 0;
		private int randomcashammount = 0;
		private Ped allahd2;
		private Prop termp;
		private bool onlyonced;
		private bool camalerted = false;
		private string drillpatern;
		private int randreward = 0;
		/// <summary>
		/// Like lindexphaselist, lindexphaselist2 and dindexlist, this starts as an empty int list.
		/// Its Count is 0 until code adds entries, so indexing into it before then throws.
		/// </summary>
		private List<int> lindexlist = new List<int>();
		private bool dds = true;
		private bool dds2 = true;
		private List<int> lindexphaselist2 = new List<int>();
		private List<int> lindexphaselist = new List<int>();
		private float gr;
		private Prop lootbagprop;
		/// <summary>
		/// A read-only property with no setter that returns the _maincam2 backing field. Assigning
		/// a camera has to go through _maincam2, and this getter returns null until that field is
		/// set.
		/// </summary>
		private Camera MainCam2 { get { return _maincam2; } }
		private bool onwdri = false;
		private string vaultcontstring3;
		private Blip depoblip;
		private int hackseven = 7;
		private int hacksix = 6;
		private int hackfive = 3;
		private int hackfour = 2;
		private int hackthree = 0;
		private int outfittimer;
		private List<int> dindexlist = new List<int>();
		private Prop handcashpropasd;
		private int animationindexint = 0;
		private int grindsoundint;
		/// <summary>
		/// Paired with spriteYselect (0.358f) as two float starting values below 1. They are
		/// separate fields rather than a single Vector type, so each one must be updated on its
		/// own.
		/// </summary>
		private float spriteXselect = 0.326f;
		private Prop drillproploq;
		private float spriteYselect = 0.358f;
		private bool inc = false;
		private bool inc2 = false;
		private bool delc = false;
		private int second2;
		private bool cashtrollyanimt2active = true;
		private int mouthtimer;
		private int tlt;
		private int hacktwo = 4;
		/// <summary>
		/// A fixed Color taken from System.Drawing's named colors. Since Color is a struct, each
		/// read returns the value LawnGreen unless the field is reassigned.
		/// </summary>
		private Color cayogreen = Color.LawnGreen;
		private bool da = true;
		private bool lootcam = false;
		private int cashanimttrolly2index = -1;
		private int hackone = 1;
		private bool backingasstr1 = false;
		private int officestageremember = 0;
		/// <summary>
		/// The eight cayos strings name slices of the same texture set, and each slice number from
		/// 01 to 08 appears exactly once. The order is cayos1 = 02, cayos2 = 05, cayos3 = 01,
		/// cayos4 = 03, cayos5 = 04, cayos6 = 07, cayos7 = 08 and cayos8 = 06. Editing one without
		/// the others can duplicate a slice or leave one out.
		/// </summary>
		private string cayos1 = "fingerprint_hacking_minigame_fingerprints_01_slice_02";
		private string cayos2 = "fingerprint_hacking_minigame_fingerprints_01_slice_05";
		private List<Prop> lobaylist = new List<Prop>();
		private string cayos3 = "fingerprint_hacking_minigame_fingerprints_01_slice_01";
		private int dbai = -1;
		private string cayos4 = "fingerprint_hacking_minigame_fingerprints_01_slice_03";
		private bool isdepolist = false;
		private List<Prop> depolist = new List<Prop>();
		private string cayos5 = "fingerprint_hacking_minigame_fingerprints_01_slice_04";
		private string cayos6 = "fingerprint_hacking_minigame_fingerprints_01_slice_07";
		private bool discams = true;
		private string cayos7 = "fingerprint_hacking_minigame_fingerprints_01_slice_08";
		private bool cockactive = false;
		private string cayos8 = "fingerprint_hacking_minigame_fingerprints_01_slice_06";
		private int whib;
		private bool haskeys = false;
		private Prop key1;
		private Prop key2;
		/// <summary>
		/// A System.Media player with no initializer, so it is null until something assigns an
		/// instance. Calling Play or Load on it before then throws NullReferenceException.
		/// </summary>
		SoundPlayer soundPlayer;
		private int tl1i = -1;
		private string vmodel2;
		private string vmodel;
		int lindexnumber;
		private Ped ofped;
		int cashanimt1int = 0;
		private int heil = 0;
		private int preloadcashtrollyp2;
		private bool v4l = false;
		private bool v3l = false;
		private bool speakthatshit = false;
		private bool twostageanim = false;
		private bool use2 = false;
		private bool usped = false;
		private int simpleanim = -1;
		private Vector3 loottpos;
		private string vaultcontstring;
		private bool dualanim = true;
		private int camtime;
		private int saindex = 0;
		/// <summary>
		/// The IniFile object is built once as a field initializer, from a relative path. The path
		/// resolves against the process's working directory, not against the location of this
		/// source file.
		/// </summary>
		private IniFile ini = new IniFile("scripts\\ViceSmugglingHeists.ini");
		private Prop paep;
		private Prop vaultt1prop;
		private int istime;
		private Vector3 sapos;
		private int saindex2;
		private bool pae = false;
		private bool cleartasks;
		private Blip cam9b;
		private Blip cam8b;
		private bool depo22done = false;
		/// <summary>
		/// Two float starting values, this and bagrangefloat2 (0.4f). They are kept as separate
		/// fields, so changing one does not affect the other.
		/// </summary>
		private float tablerangefloat2 = 0.45f;
		private Vector3 sarot;
		private string animindexi;
		private string panimi;
		private string proanimi;
		private Prop temprop;
		private bool delsimpphone;
		private bool twopr = false;
		private float rotterm;
		private List<Prop> proplist = new List<Prop>();
		private Prop depobocprop22;
		private int millinttake;
		private string colorcash;
		private int totalchecker;
		private Ped sped;
		private bool trolleylooting1active = true;
		private int deleteswitch = -1;
		private Prop lapt;
		private bool backingass2 = false;
		private string panimi2;
		private int playergrabcashREALtrollyt1;
		private bool ssb = false;
		private int lindexphasenum = 0;
		private string cashorgoldanimtable22;
		private int totaltimechecker;
		private string proanimi2;
		private int gateshotcount2 = 0;
		private int gateshotcount3 = 0;
		private int playergrabcashtrollyt2 = 0;
		private bool drillingboxesactive = true;
		private Vehicle pveh;
		private List<Ped> exteriorpeds = new List<Ped>();
		private List<Prop> permlist = new List<Prop>();
		private int cashanimt1index2 = -1;
		private int displaytextcashindex = -1;
		private List<Prop> proplist2 = new List<Prop>();
		private List<Prop> attatchlist = new List<Prop>();
		private List<Blip> objblips = new List<Blip>();
		private List<Blip> objblips2 = new List<Blip>();
		private bool enems = false;
		private int wept;
		private List<Ped> pedlist = new List<Ped>();
		private bool nextnocollision = false;
		private List<Vehicle> vehlist = new List<Vehicle>();
		private List<Ped> hostagepeds = new List<Ped>();
		private List<Vehicle> vehlist2 = new List<Vehicle>();
		private bool enw = false;
		private bool deco = false;
		private bool copsin = false;
		/// <summary>
		/// Unlike mai, which starts at 0, and the -1 fields, this starts at -122. A comparison
		/// against 0 or -1 will not match it before it is first reassigned.
		/// </summary>
		private int mai2 = -122;
		private bool cam8 = false;
		private int demoncoren;
		private UIText sh;
		private UIText leave;
		private bool don = false;
		private int ccsai = -1;
		private int cashtablelooting1index2 = -1;
		private int tii = -1;
		private bool deb = false;
		private int bdai = -1;
		private List<Ped> enemlist = new List<Ped>();
		private bool alerted = false;
		private int gateshotcount = 0;
		private int atime;
		private int btime;
		private int ctime;
		private Blip termb;
		private string tmh;
		private Prop coke;
		private Blip compc;
		private Prop cash;
		private bool toattack = false;
		private Prop crate;
		private bool initb = false;
		private bool upstolen = false;
		private Blip termoutb;
		private string endistext;
		private Prop g1;
		private Prop g2;
		private Prop g3;
		private bool g1f = false;
		private bool g2f = false;
		private bool g3f = false;
		private bool vlooted = false;
		private bool b1l = false;
		private bool b2l = false;
		private string sidemodel;
		private int wnt = 0;
		private int loc = 0;
		private Vector3 outpos;
		private bool heistactive = false;
		private Vector3 bck;
		private int timepeds;
		private int hei = -1;
		private bool bof = false;
		private bool uy = false;
		private Prop rootprop;
		private Prop vdoor;
		private Blip cokeb;
		private Blip cashb;
		private bool v1l = false;
		private bool v2l = false;
		private Blip sideb;
		private Blip vl1b;
		private Blip vl2b;
		private Blip bl1b;
		private Blip bl2b;
		private bool vlspawned = false;
		private string bmodel;
		private int playergrabcashREALtrollyt2;
		private int playerexittrollycasht2;
		private string grabbers;
		private bool cowering;
		private bool tellopening = false;
		private int bhacktime;
		private Vehicle pchop;
		private int cnum;
		private string c1m;
		private string c2m;
		private string c3m;
		private WeaponHash c1g;
		private WeaponHash c2g;
		private WeaponHash c3g;
		private Ped ap;
		private Ped bp;
		private Ped cp;
		private int lobbyaitimer;
		/// <summary>
		/// c1, c2 and c3 and ct1, ct2 and ct3 are six independent empty int lists. Each starts with
		/// Count 0, so every list has to be filled before any code indexes into it.
		/// </summary>
		private List<int> c1 = new List<int>();
		private List<int> c2 = new List<int>();
		private List<int> c3 = new List<int>();
		private int member = 1;
		private bool ped1enabled;
		private bool ped2enabled;
		private bool ped3enabled;
		private List<int> ct1 = new List<int>();
		private List<int> ct2 = new List<int>();
		private List<int> ct3 = new List<int>();
		/// <summary>
		/// All three ped model names start as the same string. Until they are changed they are
		/// interchangeable, so giving one a different value changes only that member.
		/// </summary>
		private string ped1model = "cs_barry";
		private string ped2model = "cs_barry";
		private string ped3model = "cs_barry";
		/// <summary>
		/// The three role strings share one starting value. As with the model names, they must be
		/// changed one by one to tell the members apart.
		/// </summary>
		private string arole = "Crowd Control";
		private string brole = "Crowd Control";
		private string crole = "Crowd Control";
		private int nwoti = 0;
		private int evt = -1;
		private bool cowone = true;
		private int ntime = 1;
		private int ptrolly = -1;
		private int ai1 = -1;
		private bool insattack = false;
		private bool add_delay = false;
		private List<Blip> heistblips = new List<Blip>();
		private int lasthour;
		private int timer;
		private bool wlooted = false;
		private bool pedsspawned;
		private Ped copped;
		private Blip plb;
		private int vehtimer;
		private bool tlk = false;
		private bool usedlester = false;
		private int pedtrollyindex1;
		private int pedtrollyindex2;
		private Vector3 pedtrollypos;
		private float pedtrollyrot;
		private Ped looter;
		private int whichtrolley;
		private Prop pedloottrollyprop;
		private Prop bagprop2;
		private Prop handcashpropasd2;
		private string vaultcontstring22;
		private string grabbers2;
		private int pedtrollyindexc;
		private int pldt;
		private int timer3;
		private bool firsttime = false;
		private Blip wb;
		private Prop wp;
		private bool addrel = false;
		private bool atel = false;
		private bool nally = true;
		private Blip tblip1;
		private bool mcl = false;
		private Prop compoundoor;
		private Ped tped5;
		private Ped tped6;
		private Ped tped7;
		private Ped tped8;
		private Vehicle tveh3;
		private bool addenemblip = false;
		private bool tbool1 = true;
		private bool ftisw = false;
		private bool tbool2 = false;
		private bool iit = false;
		private bool ol = false;
		private bool tbool3 = false;
		private float tfloat1;
		private float tfloat2;
		private float tfloat3;
		private bool tbool4 = false;
		private int talktime;
		private Ped talkped;
		private Ped tped1;
		private Ped tped2;
		private Ped tped3;
		private bool disablesfx = false;
		private int timer2;
		private bool scl = false;
		private Blip mb1;
		private bool ml1 = false;
		private Prop mp1;
		private Prop mp2;
		private Prop mp3;
		private Prop mp4;
		private Blip mb2;
		private bool ml2 = false;
		private Blip mb3;
		private bool ml3 = false;
		private Blip mb4;
		private bool ml4 = false;
		private Prop tprop1;
		private Camera _maincam2;
		private bool boats = false;
		private int interiortimer;
		private Camera _maincam;
		private Prop bomb;
		private Vehicle plane;
		/// <summary>
		/// A getter-only view of _maincam, built the same way as MainCam2. It returns null until
		/// _maincam is assigned.
		/// </summary>
		private Camera MainCam {get { return _maincam;}}
		private bool frontunlocked = false;
		private Scaleform _sc;
		private bool carversion = false;
		private Prop cnt1;
		private Prop cnt2;
		private Prop dp1;
		private Prop dp2;
		private bool dl1 = false;
		private bool dl2 = false;
		private Blip db1;
		private Blip db2;
		private bool cnt1open = false;
		private bool cnt2open = false;
		private List<Ped> spottedlist = new List<Ped>();
		private bool keycardowned = false;
		private bool hascodes = false;
		private Prop codeprop;
		private Prop panel;
		/// <summary>
		/// Three float starting values, 100, 130 and 30. Nothing in this class changes them after
		/// construction.
		/// </summary>
		private float areaRadius = 100f;
		private float pedViewingAngle = 130f;
		private float pedRangeVision = 30f;
		private Vehicle tveh5;
		private Vehicle tveh6;
		private int mai = 0;
		private Prop handcashprop;
		private Prop keycardpanelprop;
		private Vector3 upperpanel;
		private int playergrabcasht1;
		private string cashorgoldanimtable21;
		private Blip crateb;
		private int pr2;
		private Prop laptopprop;
		private Prop depobocprop2;
		private Blip cashtable1blip2;
		private int takeint;
		private int take100int;
		private UIText testText;
		private bool animover;
		private int saindex3;
		private bool cam9;
		private string textlooting;
		private Prop bagprop;
		private bool case20ofdisplay;
		private UIText cashmenu;
		private int removestufftimer;
		private WeaponHash gun;
		private Prop cashprop2;
		private int playerentercasht1;
		private int totaltake;
		private int lootcollected;
		private Prop sideloot;
		private Prop blp1;
		private Prop blp2;
		private Prop vlp1;
		private Prop vlp2;
		private int playerexitcasht1;
		private Prop cashprop1;
		private int coptimer;
		private float trt;
		private bool shmo;
		private bool vdoorop;
		private string cmod;
		private int lobbyaitimer2;
		private int lobbyaitimer3;
		private Vehicle tveh;
		private Ped tped;
		private Prop temproprdr;
		private int lastpropindex;
		private bool isnz;
		private float outhed1;
		private float outhed2;
		private int gtimer;
		private Vehicle tveh2;
		private Blip objblip;
		private bool hadwantedonce;
		private bool firstanimationforcayodone = false;
		private float bagrangefloat2 = 0.4f;
		private bool cashnuts = false;
		private bool key1agg = false;
		private bool opd = false;
		private bool sidelooted = false;
		private bool bhacked = false;
		private bool atl = true;
		/// <summary>
		/// A fixed starting string. It stays as it is until something reassigns componenttype.
		/// </summary>
		private string componenttype = "Head";
		private int lobbyai = -1;
		/// <summary>
		/// The only constructor, and it takes no parameters. All other state has already been set
		/// by the field initializers above, including the random native call and the IniFile
		/// creation, by the time the body runs.
		/// </summary>
		public ViceSmugglingHeists(){
			// The subscription is made once per instance, so onTick runs once for each Tick the
			// script runtime raises. Subscribing a second time would make it run twice per tick.
			Tick += onTick;
		}
	}
	
}
