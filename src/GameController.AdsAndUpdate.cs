/*
 * Links the rewarded-video and interstitial ad callbacks to the card table, and refreshes several
 * buttons every frame. ShowCards plays a video, and OnVideoComplete then locks the hand and shows
 * the played cards until ShowCardsClose reverses both. Update reads shared UGC2 state each frame
 * to enable or disable the watch, game-over and bid buttons. It also pauses on Escape, applies the
 * sound setting, and starts LevelClose when the level-up backdrop is tapped. LevelUp opens that
 * panel and grants its reward.
 */
using UnityEngine;
using System.Collections;
using AMR;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public partial class GameController : MonoBehaviour {

	/// <summary>
	/// Cards become untouchable while PlayedCards is shown, and the next video is loaded right away
	/// so it can become ready again.
	/// </summary>
	public void OnVideoComplete (string message) {
		for (int a = 0; a < playerHand.Count; a++) {
			playerHand [a].GetComponent<UnityEngine.UI.Extensions.CardTouch> ().touchable = false;
		}

		PlayedCards.gameObject.SetActive(true);
		AMRSDK.loadRewardedVideo();
	}

	/// <summary>
	/// Loading again after a failure is what lets isRewardedVideoReady turn true later, which
	/// Update needs to re-enable the watch buttons.
	/// </summary>
	public void OnVideoFail (string message) {
		AMRSDK.loadRewardedVideo();
	}

	public void OnVideoReady (string networkName) {
	}

	public void ShowCards(){
		GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
			.SetEventCategory("Ads")
			.SetEventAction("Pressed Show Cards"));
		AMRSDK.showRewardedVideo();
	}

	/// <summary>
	/// Undoes OnVideoComplete: every card is touchable again and PlayedCards is hidden.
	/// </summary>
	public void ShowCardsClose(){
		for (int a = 0; a < playerHand.Count; a++) {
			playerHand [a].GetComponent<UnityEngine.UI.Extensions.CardTouch> ().touchable = true;
		}
		PlayedCards.gameObject.SetActive(false);
	}

	public void HandleOnAdOpened (object sender, System.EventArgs args) {
		GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
			.SetEventCategory("Ads")
			.SetEventAction("Interstitial Opened"));
	}

	public void HandleOnAdClosed (object sender, System.EventArgs args) {
		GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
			.SetEventCategory("Ads")
			.SetEventAction("Interstitial Closed"));
	}

	void Update() {
		// The three watch buttons are enabled only while a video is ready, turn equals 3 and play
		// is set; otherwise they are disabled on every frame.
		if (AMRSDK.isRewardedVideoReady () && UGC2.Instance.turn == 3 && UGC2.Instance.play) {
			watchAndShowCards.transform.GetChild (0).GetComponent<Button>().interactable = true;
			watchAndShowCards.transform.GetChild (1).GetComponent<Button>().interactable = true;
			watchAndShowCards.transform.GetChild (2).GetComponent<Button>().interactable = true;
		} else {
			watchAndShowCards.transform.GetChild (0).GetComponent<Button>().interactable = false;
			watchAndShowCards.transform.GetChild (1).GetComponent<Button>().interactable = false;
			watchAndShowCards.transform.GetChild (2).GetComponent<Button>().interactable = false;
		}


		// Each listed table has its own minimum coin count. For example, in "Red Room" with 900
		// coins, 900 < 1000, so the button is disabled and its label drops to alpha 77. A table
		// name not listed never disables it.
		if (((UGC2.Instance.currentTable == "Play Now") && (UGC2.Instance.coin < 100)) || ((UGC2.Instance.currentTable == "Green Room") && (UGC2.Instance.coin < 500)) || ((UGC2.Instance.currentTable == "Red Room") && (UGC2.Instance.coin < 1000)) || ((UGC2.Instance.currentTable == "Blue Room") && (UGC2.Instance.coin < 2500)) || ((UGC2.Instance.currentTable == "Turquoise Room") && (UGC2.Instance.coin < 5000))) {
			gameOver.transform.GetChild(1).GetChild(9).GetComponent<Button> ().interactable = false;
			gameOver.transform.GetChild(1).GetChild(9).GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 77);
		} else {
			gameOver.transform.GetChild(1).GetChild(9).GetComponent<Button> ().interactable = true;
			gameOver.transform.GetChild(1).GetChild(9).GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		}


		// The bid button needs both gaveDir and gaveNum; if either is false, it is disabled and
		// its label is dimmed.
		if (gaveDir && gaveNum) {
			bidSet.transform.GetChild(9).GetComponent<Button> ().interactable = true;
			bidSet.transform.GetChild(9).GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
		}else{
			bidSet.transform.GetChild(9).GetComponent<Button> ().interactable = false;
			bidSet.transform.GetChild(9).GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 77);
		}


		// GetKey is true on every frame the key is held, so this call repeats each frame until
		// pausemenuopen becomes true.
		if (Input.GetKey (KeyCode.Escape) && !pausemenuopen) {
			PauseGameFunc ();
		}


		// Only a single touch counts, once as it begins; taps land only while the level-up backdrop
		// is active, and only a hit on that backdrop's own collider starts the close.
		if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began && level.transform.GetChild(0).gameObject.activeSelf) {
			Touch myTouch = Input.touches[0];
			Vector3 screenPos= myTouch.position;
			Vector3 worldPosition = Camera.main.ScreenToWorldPoint(screenPos);
			if (level.transform.GetChild(0).GetComponent<BoxCollider2D>() ==  Physics2D.OverlapPoint(worldPosition)) {
				StartCoroutine (LevelClose ());
			}
		}


		if (!UGC2.Instance.isSound) {
			sound.mute = true;
			cardThrow.mute = true;
		} else {
			sound.mute = false;
			cardThrow.mute = false;
		}
	}


	/// <summary>
	/// The reward scales with the current level. At level 4 the panel shows "+40exp" and 200, and
	/// exp and coin rise by those same amounts; the panel then scales up to full size over 0.5
	/// seconds.
	/// </summary>
	public void LevelUp(){
		level.transform.GetChild (0).gameObject.SetActive (true);
		level.transform.GetChild (1).GetChild (1).gameObject.SetActive (true);
		level.transform.GetChild (1).GetChild (5).GetComponent<Text> ().text = "+" + (UGC2.Instance.level*10).ToString () + "exp";
		level.transform.GetChild (1).GetChild (6).GetChild (0).GetComponent<Text> ().text = (UGC2.Instance.level*50).ToString ();
		level.transform.GetChild (1).GetChild (2).GetChild (0).GetComponent<Image> ().sprite = player3.transform.GetChild(2).GetComponent<SpriteRenderer> ().sprite;
		iTween.ScaleTo (level.transform.GetChild (1).gameObject, new Vector3(1,1,1), 0.5f);
		UGC2.Instance.exp += (UGC2.Instance.level*10);
		UGC2.Instance.coin += (UGC2.Instance.level*50);
	}


	/// <summary>
	/// Waits 0.3 seconds for the close animation, then shrinks the panel to near zero so the next
	/// LevelUp scale-up starts small. Hiding the backdrop also stops Update from accepting taps for
	/// it.
	/// </summary>
	IEnumerator LevelClose() {
		canvas.GetComponent<Animator>().Play("level close");
		yield return new WaitForSeconds (0.3f);
		level.transform.GetChild (1).localScale = new Vector3 (0.0001f, 0.0001f, 1);
		level.transform.GetChild (0).gameObject.SetActive (false);
		level.transform.GetChild (1).GetChild(1).gameObject.SetActive (false);
	}
}
