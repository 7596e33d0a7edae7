/*
 * Sets up a four-seat card table scene. On wake it applies the speed mode, loads an interstitial,
 * assigns player avatar sprites and empties the thrown-card lists. On start it registers
 * rewarded-video callbacks and syncs the pause-menu sound and music icons. It then takes one of
 * three paths: resume a saved game, deal from a stored prepared deck, or shuffle and deal a new
 * one. Dealer and first turn stay in sync with the shared UGC2.Instance singleton, whose turnVar
 * carries the last dealer from hand to hand, and pausing the app saves the game marked as
 * resumable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using AMR;
public partial class GameController : MonoBehaviour {
	public int maca_down, maca_up;
	public int sinek_down, sinek_up;
	public int karo_down, karo_up;
	public int kupa_down, kupa_up;
	public int nt_up, nt_down;
	/// <summary>
	/// Seat that acts first: the one after the dealer, wrapping from 4 to 1.
	/// </summary>
	public int turnVar;
	/// <summary>
	/// Seat number of the current dealer, 1 to 4, chosen in Start.
	/// </summary>
	public int dealer;
	public List<GameObject> sortedList;
	public List<GameObject> playerHand;
	public List<GameObject> kittyHand;
	public List<GameObject> mainDeck;
	public List<GameObject> yer;
	public List<GameObject> players;
	public List<GameObject> ThrownCardsPlayer1, ThrownCardsPlayer2, ThrownCardsPlayer3, ThrownCardsPlayer4;
	public CardTouch atma;
	public AudioSource sound;
	public AudioSource cardThrow ;
	public GameObject[] Backs,Deck1,Deck2,Deck3,Deck4;
	public GameObject atilacak, watchAndShowCards,deck,PlayedCards,player1,player2,player3,player4,bidPop,dark, kittyDiscard,deckAnim,scoreBoard,table,canvas,canvas2,bidSet,gameOver,handOver,level,pause,playersAnim,areyousure, skip;
	public UGC2.throwCard elAlir;
	private float old_level;
	public bool pausemenuopen,dealTouch,flag,pop,bidFlag,rankRule,trump,gaveNum,gaveDir,inGame,canContinue,exitInBidding,exitInDiscard,exitInGame;
	private UGC2.tuple bid;
	public Sprite[] active,soundlist,music,ok;
	public GameInfo GameInfo;
	public string GameData;
	/// <summary>
	/// Holds the CreateHand coroutine started by either dealing path in Start.
	/// </summary>
	private IEnumerator createHandRoutine;
	/// <summary>
	/// Setting canContinue before saving marks the saved state as resumable when the app is paused;
	/// a resume saves nothing.
	/// </summary>
	void OnApplicationPause (bool pauseStatus) {
		if (!pauseStatus)
			return;
		canContinue = true;
		SaveGame ();
	}
	void Awake () {
		pausemenuopen = false;
		// Fast mode runs the scene at 1.5 times speed through Time.timeScale, so anything driven
		// by scaled time speeds up with it.
		if (UGC2.Instance.fastMode) {
			Time.timeScale = 1.5f;
		} else {
			Time.timeScale = 1f;
		}
		AMRSDK.loadInterstitial ();
		player1.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = UGC2.Instance.player_1;
		player2.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = UGC2.Instance.player_2;
		player4.transform.GetChild (2).GetComponent<SpriteRenderer> ().sprite = UGC2.Instance.player_4;
		 // The four thrown-card lists are recreated empty on every load of this scene.
		 ThrownCardsPlayer2 = new List<GameObject>();
		 ThrownCardsPlayer1 = new List<GameObject>();
		 ThrownCardsPlayer3 = new List<GameObject> ();
		 ThrownCardsPlayer4 = new List<GameObject> ();
	}

	void Start () {
		AMRSDK.loadRewardedVideo();
		AMRSDK.setOnRewardedVideoComplete(OnVideoComplete);
		AMRSDK.setOnRewardedVideoFail(OnVideoFail);
		AMRSDK.setOnRewardedVideoReady(OnVideoReady);

		player1.transform.GetChild (3).gameObject.SetActive (true);
		player2.transform.GetChild (3).gameObject.SetActive (true);
		player4.transform.GetChild (3).gameObject.SetActive (true);
		UGC2.Instance.canContinue = false;
		bid = new UGC2.tuple ();
		pop = false;
		// Seat n is players[n-1], and the dealer switch below relies on this order.
		players = new List<GameObject>{ player1,player2,player3,player4 };
		// Sound icon index 1 means muted and 0 means on, and both audio sources follow the flag;
		// the music branch below only swaps its icon.
		if (!UGC2.Instance.isSound) {
			pause.transform.GetChild (1).GetChild (3).GetComponent<Image> ().sprite = soundlist [1];
            sound.mute = true;
            cardThrow.mute = true;

      }

		else {
			pause.transform.GetChild (1).GetChild (3).GetComponent<Image> ().sprite = soundlist [0];
            sound.mute = false;
            cardThrow.mute = false;
        }

		if (!UGC2.Instance.isMusic) {
			pause.transform.GetChild (1).GetChild (4).GetComponent<Image> ().sprite = music [1];

		} else {
			pause.transform.GetChild (1).GetChild (4).GetComponent<Image> ().sprite = music[0];

		}
			
		// Prepared-deck path, taken only when firstGameOver is false, at least one stored deck
		// remains and no saved game is being resumed.
		if (!UGC2.Instance.firstGameOver && UGC2.Instance.prepDecks.Count > 0 && !UGC2.Instance.continueGame) {
			skip.gameObject.SetActive (true);
			skip.GetComponent<Animator> ().Play ("skip");
			// UGC2.Instance.turnVar holds the previous dealer. A value of 0 means there is none
			// yet, so a random seat 1 to 4 is drawn, since Random.Range excludes its upper bound,
			// and only that seat's component gets dealer set true. Otherwise the deal passes to
			// the next seat, with 4 wrapping to 1.
			dealer = UGC2.Instance.turnVar;
			if (dealer == 0) {
				dealer = Random.Range (1, 5);
				switch (dealer) {
				case 1:
					players [0].GetComponent<Player1> ().dealer = true;
					players [1].GetComponent<Player2> ().dealer = false;
					players [2].GetComponent<Player3> ().dealer = false;
					players [3].GetComponent<Player4> ().dealer = false;
					break;
				case 2:
					players [1].GetComponent<Player2> ().dealer = true;
					players [0].GetComponent<Player1> ().dealer = false;
					players [2].GetComponent<Player3> ().dealer = false;
					players [3].GetComponent<Player4> ().dealer = false;
					break;
				case 3:
					players [2].GetComponent<Player3> ().dealer = true;
					players [1].GetComponent<Player2> ().dealer = false;
					players [0].GetComponent<Player1> ().dealer = false;
					players [3].GetComponent<Player4> ().dealer = false;
					break;
				case 4:
					players [3].GetComponent<Player4> ().dealer = true;
					players [1].GetComponent<Player2> ().dealer = false;
					players [2].GetComponent<Player3> ().dealer = false;
					players [0].GetComponent<Player1> ().dealer = false;
					break;
				}

			} else {
				if (dealer < 4) {
					dealer++;
				} else {
					dealer = 1;
				}
			}
			// First turn goes to the seat after the dealer: dealer 2 gives turnVar 3, and dealer 4
			// gives 1.
			if (dealer < 4)
				turnVar = dealer + 1;
			else
				turnVar = 1;
			// Storing this dealer lets the next hand rotate from it.
			UGC2.Instance.turnVar = dealer;
			// Removing the chosen deck keeps it from being drawn again from this list.
			int index = Random.Range (0, UGC2.Instance.prepDecks.Count);
			List<int> currentPrepDeck = UGC2.Instance.prepDecks[index];
			UGC2.Instance.prepDecks.RemoveAt (index);
			List<GameObject> currentTempDeck = new List<GameObject> ();
			// Deck() must run before the lookup, because prepared entries are 1-based indices into
			// mainDeck; entry 1 selects mainDeck[0].
			Deck ();
			for (int k = 0; k < currentPrepDeck.Count; k++) {
				currentTempDeck.Add (mainDeck [currentPrepDeck [k] - 1]);
			}
			// The first 48 entries go to the seats in blocks of 12: seat i+1 gets entries i*12
			// through i*12+11, so the third seat takes 24 through 35.
			for (int i = 0; i < 4; i++) {
				for (int j = i * 12; j < (i + 1) * 12; j++) {
					if (i == 0)
						UGC2.Instance.player1.Add (currentTempDeck [j]);
					else if (i == 1)
						UGC2.Instance.player2.Add (currentTempDeck [j]);
					else if (i == 2)
						UGC2.Instance.player3.Add (currentTempDeck [j]);
					else if (i == 3)
						UGC2.Instance.player4.Add (currentTempDeck [j]);
				}
			}
			// Entries 48 through 53 form the six-card kitty, so a prepared deck needs at least 54
			// entries.
			for (int l = 48; l < 54; l++) {
				UGC2.Instance.kitty.Add (currentTempDeck [l]);
			}
			// Dealing input is switched off and the turn counter reset before CreateHand lays out
			// the hands.
			dealTouch = false;
			UGC2.Instance.turn = 0;
			createHandRoutine = CreateHand ();
			StartCoroutine (createHandRoutine);
		} else if (UGC2.Instance.continueGame) {
            Debug.Log("ehe");
            LoadGame();
		} else {
			skip.gameObject.SetActive (true);
			skip.GetComponent<Animator> ().Play ("skip");
			// Same dealer rotation as the prepared-deck path.
			dealer = UGC2.Instance.turnVar;
			if (dealer == 0) {
				dealer = Random.Range (1, 5);
				switch (dealer) {
				case 1:
					players [0].GetComponent<Player1> ().dealer = true;
					players [1].GetComponent<Player2> ().dealer = false;
					players [2].GetComponent<Player3> ().dealer = false;
					players [3].GetComponent<Player4> ().dealer = false;
					break;
				case 2:
					players [1].GetComponent<Player2> ().dealer = true;
					players [0].GetComponent<Player1> ().dealer = false;
					players [2].GetComponent<Player3> ().dealer = false;
					players [3].GetComponent<Player4> ().dealer = false;
					break;
				case 3:
					players [2].GetComponent<Player3> ().dealer = true;
					players [1].GetComponent<Player2> ().dealer = false;
					players [0].GetComponent<Player1> ().dealer = false;
					players [3].GetComponent<Player4> ().dealer = false;
					break;
				case 4:
					players [3].GetComponent<Player4> ().dealer = true;
					players [1].GetComponent<Player2> ().dealer = false;
					players [2].GetComponent<Player3> ().dealer = false;
					players [0].GetComponent<Player1> ().dealer = false;
					break;
				}

			} else {
				if (dealer < 4) {
					dealer++;
				} else {
					dealer = 1;
				}
			}
			if (dealer < 4)
				turnVar = dealer + 1;
			else
				turnVar = 1;
			UGC2.Instance.turnVar = dealer;
			// Fresh deal: the deck is built, shuffled in place, then handed out by Deal.
			Deck ();
			Shuffle (mainDeck);
			Deal ();
			dealTouch = false;
			UGC2.Instance.turn = 0;
			createHandRoutine = CreateHand ();
			StartCoroutine (createHandRoutine);
		} 
		// Turning each Animator off and on again resets it to its default state; player3's
		// Animator is not toggled.
		player1.GetComponent<Animator> ().enabled = false;
		player1.GetComponent<Animator> ().enabled = true;

		player2.GetComponent<Animator> ().enabled = false;
		player2.GetComponent<Animator> ().enabled = true;

		player4.GetComponent<Animator> ().enabled = false;
		player4.GetComponent<Animator> ().enabled = true;

	}
}
