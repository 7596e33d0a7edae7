/*
 * A single persistent MonoBehaviour that holds a card game's shared state, player settings and
 * fixed layout tables for cards on screen. Awake first sets default settings, then lets Load
 * overwrite them from up to two binary save files, then builds position and rotation lists indexed
 * by card count. Start runs later and resets per-match fields such as bids, scores and flags, and
 * records the first-launch date. Save writes the player settings back and is called from the pause
 * message, while the two nested binders limit which types each save file may deserialize into.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;
using System.Globalization;
using DG.Tweening;

/// <summary>
/// Other code reaches this component through the static Instance; fields are public so they can be
/// read and changed from outside and set in the Inspector.
/// </summary>
public class UGC2 : MonoBehaviour {

	public bool gameStart, chooseTrump, play, kartAt,isNoTrump,discard, kittyPop, rewarded, watchAndEarn,daily_Reward,showRateUs;
	public bool lastGameWon = false;
	/// <summary>
	/// Set by the first instance to run Awake and never cleared here, so Instance is null only
	/// before that.
	/// </summary>
	private static UGC2 _instance;

	public int redScore = 0,blueScore = 0, layer, layerOut, upCount, turn, lastBidNum, gameBidNum,timeLeft, gameWon = 0, gameLost = 0;

	public double bet;
	public int lastBidTurn;
	public bool continueGame, inGame;
	public bool canContinue;

	public List<GameObject> player1, player2, player3, player4, kitty,thrownCards;
	public List<int> prepDeck1, prepDeck2, prepDeck3, prepDeck4, prepDeck5;
	/// <summary>
	/// Filled at the end of Awake with the five list references themselves, so later changes to a
	/// list's contents show through here, but reassigning a prepDeck field does not.
	/// </summary>
	public List<List<int>> prepDecks;
	public List<Sprite> avatars,otherAvatars;

	public List<throwCard> ThrowCards;

	public int turnVar = 0;

	public static UGC2 Instance
	{
		get { return _instance; }
	}

	/// <summary>
	/// Order matters: defaults, then Load over them, then the layout tables, which do not depend on
	/// the save.
	/// </summary>
	void Awake()
	{
		turnVar = 0;
		rateUs = true;
		showRateUs = false;

		// Set to zero on each Awake and absent from PlayerData, so these counts last only for one
		// run of the app.
		gameWon = 0;
		gameLost = 0;

		// The Unity object test is true when no instance exists or the stored one was destroyed;
		// only that first instance survives scene loads and sets the frame settings.
		if (!_instance){
			_instance = this;
			DontDestroyOnLoad(gameObject);
			Application.targetFrameRate = 60;
			QualitySettings.vSyncCount = 1;
		}else if (_instance != this){
			Destroy(gameObject);
		}
			
		selectedProfile = 1;
		fastMode = false;

		// Default experience per lost and won game; Load replaces both when a player file exists.
		givenExpLost = 20;
		givenExpWon = 25;

		isSound = true;
		isMusic = true;
		isNotif = true;
		coin = 1000;
		exp = 0;
		level = 1;
		userName = "Username";
		noAds = false;
		dailyRewardAmount = 50;
		// Chained assignment gives all three selections the value 1.
		selectedBack = selectedDeck = selectedTable = 1;
		canContinue = false;

		firstGameOver = false;
		// Load runs after the defaults above, so a saved file overrides them and a first launch
		// keeps them, as does a save file cut short or corrupt. It runs even on a duplicate that
		// is about to be destroyed, because Destroy only takes effect at the end of the frame.
		try {
			Load ();
		} catch (SerializationException) {
		}

		// Six empty discard slots on one row at y 295, spaced 200 apart from x -500 to 500; card
		// and origin start empty.
		discardPos = new List<discardCard> {
			new discardCard (null, true, new Vector3 (-500, 295, 0), string.Empty),
			new discardCard (null, true, new Vector3 (-300, 295, 0), string.Empty),
			new discardCard (null, true, new Vector3 (-100, 295, 0), string.Empty),
			new discardCard (null, true, new Vector3 (100, 295, 0), string.Empty),
			new discardCard (null, true, new Vector3 (300, 295, 0), string.Empty),
			new discardCard (null, true, new Vector3 (500, 295, 0), string.Empty)
		};

		// Kitty fan positions for six cards; the z value falls by one from left to right, so later
		// cards sit at a lower z.
		Kit6 = new List<Vector3> {
			new Vector3 (-355, -174, 18),
			new Vector3 (-202, -155, 17),
			new Vector3 (-50.4f, -147, 16),
			new Vector3 (98, -150, 15),
			new Vector3 (246, -163, 14),
			new Vector3 (395, -185.5f, 13)
		};
		Kit5 = new List<Vector3> {
			new Vector3 (-287, -166.5f, 17),
			new Vector3 (-139, -150.5f, 16),
			new Vector3 (13, -146.5f, 15),
			new Vector3 (165, -152.5f, 14),
			new Vector3 (311, -169.5f, 13)
		};
		Kit4 = new List<Vector3> {
			new Vector3 (-253, -166.5f, 16),
			new Vector3 (-90, -150.5f, 15),
			new Vector3 (70, -150.5f, 14),
			new Vector3 (229, -163.5f, 13)
		};
		Kit3 = new List<Vector3> {
			new Vector3 (-168, -157, 15),
			new Vector3 (0, -151, 14),
			new Vector3 (171, -158, 13)
		};
		Kit2 = new List<Vector3> {
			new Vector3 (-76, -150, 14),
			new Vector3 (114, -151, 13)
		};
		Kit1 = new List<Vector3> {
			new Vector3 (0, -151, 13)
		};

		// Matching z-axis tilts for the kitty fan, positive on the left and mirrored negative on
		// the right.
		KitRot6 = new List<Vector3> {
			new Vector3 (0, 0, 10.34f),
			new Vector3 (0, 0, 6.7f),
			new Vector3 (0, 0, 2.4f),
			new Vector3 (0, 0, -2.4f),
			new Vector3 (0, 0, -6.7f),
			new Vector3 (0, 0, -10.34f)
		};
		KitRot5 = new List<Vector3> {
			new Vector3 (0, 0, 8),
			new Vector3 (0, 0, 4),
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, -4),
			new Vector3 (0, 0, -8)
		};
		KitRot4 = new List<Vector3> {
			new Vector3 (0, 0, 6),
			new Vector3 (0, 0, 2),
			new Vector3 (0, 0, -2),
			new Vector3 (0, 0, -6)
		};
		KitRot3 = new List<Vector3> {
			new Vector3 (0, 0, 3.5f),
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, -3.5f)
		};
		KitRot2 = new List<Vector3> {
			new Vector3 (0, 0, 2),
			new Vector3 (0, 0, -2)
		};
		KitRot1 = new List<Vector3> {
			new Vector3 (0, 0, 0)
		};

		// Indexed by card count minus one: kittyPos[2] is Kit3, giving three positions, and counts
		// above six are out of range.
		kittyPos = new List<List<Vector3>> { Kit1, Kit2, Kit3, Kit4, Kit5, Kit6 };
		kittyRot = new List<List<Vector3>> { KitRot1, KitRot2, KitRot3, KitRot4, KitRot5, KitRot6 };

		// Hand layout for twelve cards, spread along a curve with y lowest at the two ends; z runs
		// from 12 on the left down to 1.
		Pos12 = new List<Vector3> {
			new Vector3 (-679, -436, 12),
			new Vector3 (-561, -391, 11),
			new Vector3 (-431, -354, 10),
			new Vector3 (-301, -324, 9),
			new Vector3 (-169, -310, 8),
			new Vector3 (-40, -302, 7),
			new Vector3 (86, -298, 6),
			new Vector3 (211, -307, 5),
			new Vector3 (334, -326, 4),
			new Vector3 (459, -349, 3),
			new Vector3 (582, -381, 2),
			new Vector3 (686, -428, 1)
		};
		Pos11 = new List<Vector3> {
			new Vector3 (-653, -411, 11),
			new Vector3 (-522, -364, 10),
			new Vector3 (-396, -336, 9),
			new Vector3 (-259, -317, 8),
			new Vector3 (-122.99f, -301, 7),
			new Vector3 (12, -298, 6),
			new Vector3 (146, -302, 5),
			new Vector3 (273, -315, 4),
			new Vector3 (406, -336, 3),
			new Vector3 (532, -366, 2),
			new Vector3 (665, -410, 1)
		};
		Pos10 = new List<Vector3> {
			new Vector3 (-603, -390, 10),
			new Vector3 (-470, -351, 9),
			new Vector3 (-334, -324, 8),
			new Vector3 (-198, -305, 7),
			new Vector3 (-61, -295, 6),
			new Vector3 (78, -295, 5),
			new Vector3 (214, -308, 4),
			new Vector3 (347, -326, 3),
			new Vector3 (473, -354, 2),
			new Vector3 (612, -392, 1)
		};
		Pos9 = new List<Vector3> {
			new Vector3 (-570, -380, 9),
			new Vector3 (-433, -343, 8),
			new Vector3 (-288, -316, 7),
			new Vector3 (-147, -301, 6),
			new Vector3 (-3, -295, 5),
			new Vector3 (144, -302, 4),
			new Vector3 (287, -316, 3),
			new Vector3 (430, -340, 2),
			new Vector3 (573, -375, 1)
		};
		Pos8 = new List<Vector3> {
			new Vector3 (-499, -357, 8),
			new Vector3 (-359, -327, 7),
			new Vector3 (-218, -306, 6),
			new Vector3 (-72, -298, 5),
			new Vector3 (75, -298, 4),
			new Vector3 (220, -307, 3),
			new Vector3 (368, -330, 2),
			new Vector3 (519, -362, 1)
		};
		Pos7 = new List<Vector3> {
			new Vector3 (-454, -344, 7),
			new Vector3 (-303, -317, 6),
			new Vector3 (-150, -298, 5),
			new Vector3 (1, -292, 4),
			new Vector3 (147, -300, 3),
			new Vector3 (297, -317, 2),
			new Vector3 (444, -345, 0)
		};
		Pos6 = new List<Vector3> {
			new Vector3 (-344, -326, 6),
			new Vector3 (-190, -307, 5),
			new Vector3 (-40, -300, 4),
			new Vector3 (110, -302, 3),
			new Vector3 (257, -315, 2),
			new Vector3 (405, -337, 1)
		};
		Pos5 = new List<Vector3> {
			new Vector3 (-287, -313, 5),
			new Vector3 (-139, -297, 4),
			new Vector3 (13, -293, 3),
			new Vector3 (165, -300, 2),
			new Vector3 (311, -316, 1)
		};
		Pos4 = new List<Vector3> {
			new Vector3 (-253, -306, 4),
			new Vector3 (-90, -290, 3),
			new Vector3 (70, -290, 2),
			new Vector3 (229, -303, 1)
		};
		Pos3 = new List<Vector3> {
			new Vector3 (-168, -293, 3),
			new Vector3 (0, -287, 2),
			new Vector3 (171, -294, 0)
		};
		Pos2 = new List<Vector3> {
			new Vector3 (-76, -293, 2),
			new Vector3 (114, -294, 0)
		};
		Pos1 = new List<Vector3> {
			new Vector3 (0, -294, 0)
		};

		// Hand tilts for twelve cards, stepping from 23.2 degrees on the left to -23.2 on the
		// right so the cards fan out.
		Rot12 = new List<Vector3> {
			new Vector3 (0, 0, 23.2f),
			new Vector3 (0, 0, 19.34f),
			new Vector3 (0, 0, 15.48f),
			new Vector3 (0, 0, 11.62f),
			new Vector3 (0, 0, 7.76f),
			new Vector3 (0, 0, 3.9f),
			new Vector3 (0, 0, 0.04f),
			new Vector3 (0, 0, -3.82f),
			new Vector3 (0, 0, -7.68f),
			new Vector3 (0, 0, -11.54f),
			new Vector3 (0, 0, -15.4f),
			new Vector3 (0, 0, -23.2f)
		};
		Rot11 = new List<Vector3> {
			new Vector3 (0, 0, 23.2f),
			new Vector3 (0, 0, 18.99f),
			new Vector3 (0, 0, 14.78f),
			new Vector3 (0, 0, 10.57f),
			new Vector3 (0, 0, 6.36f),
			new Vector3 (0, 0, 2.15f),
			new Vector3 (0, 0, -2.06f),
			new Vector3 (0, 0, -6.27f),
			new Vector3 (0, 0, -10.48f),
			new Vector3 (0, 0, -14.69f),
			new Vector3 (0, 0, -18.9f)
		};
		Rot10 = new List<Vector3> {
			new Vector3 (0, 0, 20),
			new Vector3 (0, 0, 14.78f),
			new Vector3 (0, 0, 10.57f),
			new Vector3 (0, 0, 6.36f),
			new Vector3 (0, 0, 2.15f),
			new Vector3 (0, 0, -2.06f),
			new Vector3 (0, 0, -6.27f),
			new Vector3 (0, 0, -10.48f),
			new Vector3 (0, 0, -14.69f),
			new Vector3 (0, 0, -18.9f)
		};
		Rot9 = new List<Vector3> {
			new Vector3 (0, 0, 18.66f),
			new Vector3 (0, 0, 12.3f),
			new Vector3 (0, 0, 8.26f),
			new Vector3 (0, 0, 4.5f),
			new Vector3 (0, 0, 0.6f),
			new Vector3 (0, 0, -4.65f),
			new Vector3 (0, 0, -7.24f),
			new Vector3 (0, 0, -10.25f),
			new Vector3 (0, 0, -14.3f)
		};
		Rot8 = new List<Vector3> {
			new Vector3 (0, 0, 14.3f),
			new Vector3 (0, 0, 10.25f),
			new Vector3 (0, 0, 5.86f),
			new Vector3 (0, 0, 2.84f),
			new Vector3 (0, 0, -1.1f),
			new Vector3 (0, 0, -6.59f),
			new Vector3 (0, 0, -10.25f),
			new Vector3 (0, 0, -14.3f)
		};
		Rot7 = new List<Vector3> {
			new Vector3 (0, 0, 11.65f),
			new Vector3 (0, 0, 8.3f),
			new Vector3 (0, 0, 3.8f),
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, -4.5f),
			new Vector3 (0, 0, -8),
			new Vector3 (0, 0, -11.56f)
		};
		Rot6 = new List<Vector3> {
			new Vector3 (0, 0, 10.34f),
			new Vector3 (0, 0, 6.7f),
			new Vector3 (0, 0, 2.4f),
			new Vector3 (0, 0, -2.4f),
			new Vector3 (0, 0, -6.7f),
			new Vector3 (0, 0, -10.34f)
		};
		Rot5 = new List<Vector3> {
			new Vector3 (0, 0, 8),
			new Vector3 (0, 0, 4),
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, -4),
			new Vector3 (0, 0, -8)
		};
		Rot4 = new List<Vector3> {
			new Vector3 (0, 0, 6),
			new Vector3 (0, 0, 2.2f),
			new Vector3 (0, 0, -2.2f),
			new Vector3 (0, 0, -6)
		};
		Rot3 = new List<Vector3> {
			new Vector3 (0, 0, 3.5f),
			new Vector3 (0, 0, 0),
			new Vector3 (0, 0, -3.5f)
		};
		Rot2 = new List<Vector3> {
			new Vector3 (0, 0, 1.8f),
			new Vector3 (0, 0, -2.6f)
		};
		Rot1 = new List<Vector3> {
			new Vector3 (0, 0, 0)
		};

		// Same indexing as the kitty lists: a hand of n cards uses handPos[n - 1] and handRot[n -
		// 1], valid for 1 to 12 cards.
		handPos = new List<List<Vector3>> { Pos1, Pos2, Pos3, Pos4, Pos5, Pos6, Pos7, Pos8, Pos9, Pos10, Pos11, Pos12 };
		handRot = new List<List<Vector3>> { Rot1, Rot2, Rot3, Rot4, Rot5, Rot6, Rot7, Rot8, Rot9, Rot10, Rot11, Rot12 };

		prepDecks = new List<List<int>> { prepDeck1, prepDeck2, prepDeck3, prepDeck4, prepDeck5 };
	}

	/// <summary>
	/// Runs after every object's Awake, so the values set here replace anything left from an
	/// earlier match.
	/// </summary>
	void Start(){
		SetStartDate ();

		lastGameWon = false;
		redScore = 0;
		blueScore = 0;
		rewarded = false;
		watchAndEarn = false;
		chooseTrump = false;
		kittyPop = false;
		discard = false;
		isNoTrump = false;
		kartAt = false;

		lastBidNum = 0;

		play = false;
		lastBidDir = "Start";
		gameStart = false;
		// The four bid choices, in the order later code will index them.
		bidDir = new List<string> { "Uptown", "Downtown", "No Trump", "Pass" };
		bid = new List<tuple> ();

		ThrowCards = new List<throwCard> ();

		// Fixed starting values for layer and layerOut, reset on every Start.
		layer = 39;
		layerOut = 3;
		upCount = 0;
	}

	void Update(){
	}



	/// <summary>
	/// The serialized form of the player settings; each field mirrors a UGC2 field of the same
	/// name. BinaryFormatter by default throws on a stream that lacks a field the class has, so
	/// adding a field makes older files fail to load, and Awake then keeps every default.
	/// </summary>
	[Serializable]
	private class PlayerData
	{
		public bool isSound;
		public bool isMusic;
		public bool isNotif;
		public bool dailyRewarded;
		public bool fastMode;
		public bool rateUs;
		public bool noAds;
		public bool showRateUs;
		public bool canContinue;
		public bool firstGameOver;
		public int selectedDeck;
		public int selectedBack;
		public int selectedTable;
		public int selectedProfile;
		public int currTable;
		public double coin;
		public double dailyRewardAmount;
		public string userName;
		public string gameData;
		public float exp;
		public float level;
		public float givenExpLost;
		public float givenExpWon;
		public DateTime time;
	}

	/// <summary>
	/// Accepts exactly one type name, the full name of PlayerData, and ignores the assembly name;
	/// anything else in the stream stops deserialization with an exception.
	/// </summary>
	private sealed class PlayerDataBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(PlayerData).FullName)
				return typeof(PlayerData);
			throw new SerializationException ("Unexpected type in player data: " + typeName);
		}
	}

	/// <summary>
	/// Resolves each type named in the game file and accepts it only if IsAllowed approves it. For
	/// example, List&lt;int&gt; passes, but List&lt;object&gt; fails because object is neither
	/// primitive nor from GameInfo's assembly.
	/// </summary>
	private sealed class GameInfoBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// An unresolvable name gives null, which is rejected the same way as a disallowed
			// type.
			Type type = Type.GetType (typeName + ", " + assemblyName);
			if (type != null && IsAllowed (type))
				return type;
			throw new SerializationException ("Unexpected type in game data: " + typeName);
		}

		private static bool IsAllowed(Type type)
		{
			// Arrays are judged by their element type, recursively, so int[][] reduces to int.
			if (type.IsArray)
				return IsAllowed (type.GetElementType ());
			if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan))
				return true;
			if (type.IsGenericType) {
				Type def = type.GetGenericTypeDefinition ();
				// Only List, Dictionary and KeyValuePair are allowed as generic containers, plus
				// the generic comparer types from System.Collections.Generic whose names end in
				// EqualityComparer`1.
				if (def != typeof(List<>) && def != typeof(Dictionary<,>) && def != typeof(KeyValuePair<,>)
					&& !(def.Namespace == "System.Collections.Generic" && def.Name.EndsWith ("EqualityComparer`1")))
					return false;
				// Every type argument must pass too, so Dictionary<string, List<int>> is checked
				// down to string and int.
				foreach (Type arg in type.GetGenericArguments ()) {
					if (!IsAllowed (arg))
						return false;
				}
				return true;
			}
			// Any other type must come from the same assembly as GameInfo.
			return type.Assembly == typeof(GameInfo).Assembly;
		}
	}

	/// <summary>
	/// Overwrites the whole player file on each call, because File.Create truncates an existing
	/// file, then sends an analytics event.
	/// </summary>
	public void Save()
	{
		BinaryFormatter bf = new BinaryFormatter ();
		FileStream file = File.Create (Application.persistentDataPath + "/playerInfo.dat"); //you can call it anything you want

		// dailyRewarded and currTable are skipped here and in Load, so PlayerData keeps their
		// default values.
		PlayerData data = new PlayerData ();
		data.rateUs = rateUs;
		data.showRateUs = showRateUs;
		data.gameData = gameData;
		data.canContinue = canContinue;
		data.dailyRewardAmount = dailyRewardAmount;
		data.givenExpLost = givenExpLost;
		data.givenExpWon = givenExpWon;
		data.fastMode = fastMode;
		// dailyRewarded and currTable exist in PlayerData but are neither written nor read back,
		// so they always restart from the values set in Awake or their defaults.
		data.time = time;
		data.noAds = noAds;
		data.coin = coin;
		data.exp = exp;
		data.isMusic = isMusic;
		data.isNotif = isNotif;
		data.isSound = isSound;
		data.level = level;
		data.selectedBack = selectedBack;
		data.selectedDeck = selectedDeck;
		data.selectedProfile = selectedProfile;
		data.selectedTable = selectedTable;
		data.userName = userName;
		data.firstGameOver = firstGameOver;

		bf.Serialize (file, data);
		file.Close ();

		// Sends an event in the Coins category with the current coin total as its action text.
		GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder().SetEventCategory("Coins").SetEventAction(
			coin.ToString()));
	}

	/// <summary>
	/// Reads two independent files. A SerializationException from either one ends Load early and is
	/// caught in Awake, so a failed player file also skips the game file. Other exceptions, such as
	/// I/O errors, are not caught there.
	/// </summary>
	public void Load(){
		//Block to load user data
		if (File.Exists (Application.persistentDataPath + "/playerInfo.dat")) 
		{
			Debug.Log (Application.persistentDataPath + "/playerInfo.dat");
			BinaryFormatter bf = new BinaryFormatter ();
			// Limits what the player file may contain to PlayerData alone.
			bf.Binder = new PlayerDataBinder ();
			// A file naming some other type, or cut short, throws from Deserialize; the stream is
			// closed either way.
			PlayerData data;
			using (FileStream file = File.Open (Application.persistentDataPath + "/playerInfo.dat", FileMode.Open))
				data = (PlayerData)bf.Deserialize (file);

			rateUs = data.rateUs;
			showRateUs = data.showRateUs;
			gameData = data.gameData;
			canContinue = data.canContinue;
			dailyRewardAmount = data.dailyRewardAmount;
			givenExpLost = data.givenExpLost;
			givenExpWon = data.givenExpWon;
			time = data.time;
			fastMode = data.fastMode;
			noAds = data.noAds;
			coin = data.coin;
			exp = data.exp;
			isMusic = data.isMusic;
			isNotif = data.isNotif;
			isSound = data.isSound;
			level = data.level;
			selectedBack = data.selectedBack;
			selectedDeck = data.selectedDeck;
			selectedProfile = data.selectedProfile;
			selectedTable = data.selectedTable;
			userName = data.userName;
			firstGameOver = data.firstGameOver;
			// The first instance sets _instance before Load, so this is not null. On a duplicate
			// it logs the surviving instance's value, not the one just loaded.
			Debug.Log(
				Instance.canContinue
			);
		}
		//Block to load game data
		if (File.Exists (Application.persistentDataPath + "/gameInfo.dat"))
		{
			BinaryFormatter bf = new BinaryFormatter ();
			// Only the types that GameInfoBinder allows may be deserialized from the game file.
			bf.Binder = new GameInfoBinder ();
			GameInfo game;
			using (FileStream file = File.Open (Application.persistentDataPath + "/gameInfo.dat", FileMode.Open))
				game = (GameInfo)bf.Deserialize (file);
			// When the game file exists, its flag overrides the canContinue value just read from
			// the player file.
			canContinue = game.canContinue;
		}
	}

	/// <summary>
	/// One bid entry; all fields start empty or zero, and Start replaces the bid list with an empty
	/// one.
	/// </summary>
	[Serializable]
	public class tuple
	{
		public string dir;
		public string team;
		public string koz;
		public int num;
		public int turn;

		public tuple(){
			dir = string.Empty;
			team = string.Empty;
			koz = string.Empty;
			num = 0;
			turn = 0;
		}
	}

	[Serializable]
	public class throwCard
	{
		public GameObject card;
		public int player;
		public string team;

		public throwCard(){
			team = string.Empty;
		}
	}

	/// <summary>
	/// A discard slot. Neither constructor sets startPos, so it stays at the zero vector until it
	/// is assigned.
	/// </summary>
	[Serializable]
	public class discardCard
	{
		public GameObject card;
		public bool isEmpty;
		public Vector3 pos, startPos;
		public string origin;

		public discardCard(){
			card = null;
			isEmpty = true;
			origin = string.Empty; 
		}

		public discardCard(GameObject card,bool isEmpty, Vector3 pos, string origin){
			this.card = card;
			this.isEmpty = isEmpty;
			this.pos = pos;
			this.origin = origin;
		}
	}



	private List<Vector3> Pos12 ,Pos11, Pos10, Pos9, Pos8, Pos7, Pos6, Pos5, Pos4, Pos3, Pos2, Pos1;

	private List<Vector3> Kit6,Kit5,Kit4,Kit3,Kit2,Kit1;

	private List<Vector3> Rot12, Rot11, Rot10, Rot9, Rot8, Rot7, Rot6, Rot5, Rot4, Rot3, Rot2, Rot1;

	private List<Vector3> KitRot6,KitRot5,KitRot4,KitRot3,KitRot2,KitRot1;

	/// <summary>
	/// Lists of lists built in Awake; see the indexing there.
	/// </summary>
	public List<List<Vector3>> handPos, handRot, kittyPos, kittyRot;

	public List<discardCard> discardPos;

	public int selectedDeck, selectedBack, selectedTable, selectedProfile, currTable, day, oldDay,dayCount;

	public double coin, dailyRewardAmount;

	public float exp, level, givenExpLost, givenExpWon;

	public string userName, gameData;

	/// <summary>
	/// Static and shared by all instances; set by SetStartDate in Start and read by GetDaysPassed.
	/// </summary>
	public static DateTime startDate;
	public DateTime time;
	public static DateTime today;
	public bool noAds,firstGameOver,rateUs;

	/// <summary>
	/// The header only groups these fields in the Inspector; it has no effect on saving.
	/// </summary>
	[Header("Save and Load")]
	public bool isSound, isMusic, isNotif, dailyRewarded, fastMode;

	public string lastBidDir,biddingTeam, trumpOrNoTrump, currentTable;

	public List<tuple> bid;
	public List<string> bidDir;

	public string gameDir, trump;

	public GameObject firstThrowCard;

	public Sprite player_1, player_2, player_4;

	/// <summary>
	/// The first launch stores the current time once. Later launches read that value back, so the
	/// start date stays fixed until the key is removed from PlayerPrefs.
	/// </summary>
	void SetStartDate(){
		if (PlayerPrefs.HasKey ("DateInitialized")) {
			// The date is written in the sortable format, which reads back the same local clock
			// time under any device locale; a date written before in the culture's own format is
			// read as before.
			string saved = PlayerPrefs.GetString ("DateInitialized");
			if (!DateTime.TryParseExact (saved, "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out startDate))
				startDate = Convert.ToDateTime (saved);
		} else {
			startDate = DateTime.Now;
			PlayerPrefs.SetString ("DateInitialized", startDate.ToString ("s", CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// Convert.ToInt32 rounds to the nearest whole day, with ties going to the even number: 1.4
	/// days gives 1, 1.6 gives 2 and 2.5 gives 2.
	/// </summary>
	public static int GetDaysPassed(){
		today = DateTime.Now;
		TimeSpan difference = today.Subtract (startDate);
		double days = difference.TotalDays;
		return Convert.ToInt32 (days);
	}

	/// <summary>
	/// Does not save. After half a second it sets canContinue through an Invoke that finds
	/// AllowContinue by name, so renaming that method breaks the call without a compile error.
	/// </summary>
	public void SaveIt(){
		Invoke ("AllowContinue", .5f);
	}

	void AllowContinue(){
		canContinue = true;
	}

	/// <summary>
	/// Writes the player file through Save each time Unity delivers the pause message to this
	/// method; there is no check here for pausing versus resuming.
	/// </summary>
	void OnApplicationPause(){
		Save ();
	}

}
