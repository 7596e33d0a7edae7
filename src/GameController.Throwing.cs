/*
 * Handles the card-moving side of play: discarding after the kitty is taken, putting a card from a
 * hand onto the table, laying table cards out in a display, checking what a hand can follow with,
 * and choosing a trick winner or a card to play. Shared state sits on UGC2.Instance (kitty,
 * ThrowCards, trump, isNoTrump, firstThrowCard) and on the ThrownCardsPlayer lists and
 * PlayedCards. The direction string "Uptown" or "Downtown" picks the ranking field: value or
 * value2 when there is a trump, value3 or value4 in no-trump. kartAt fills ThrowCards and the
 * per-player lists, which ShowPlayedCards, findWinningCard and trumpThrown then read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.UI.Extensions;
using System.Linq;


public partial class GameController : MonoBehaviour {

	/// <summary>
	/// Merges the kitty into the given hand, then moves six cards back into the kitty and re-sorts
	/// that hand with the sort that matches the mode and direction. If dir is neither string, the
	/// hand keeps every kitty card and nothing is discarded.
	/// </summary>
	private void DiscardCards(string dir,List<GameObject> player,int turn){
		// Emptying the kitty first means that afterwards kitty.Count counts only the cards
		// discarded by this call, which the top-up check further down relies on.
		while (UGC2.Instance.kitty.Count > 0)
		{
			player.Add(UGC2.Instance.kitty[0]);
			UGC2.Instance.kitty.RemoveAt(0);
		}
		// The ranking is sorted on a working copy, so sorting and removal do not reorder the hand
		// list itself.
		List<GameObject> allCards = new List<GameObject>();
		for (int i = 0; i < player.Count; i++)
		{
			allCards.Add(player[i]);
		}
		if (UGC2.Instance.isNoTrump) {
			if (dir == "Uptown") {
				// Grouping by value3, ordering the groups and flattening them gives the same
				// result as a stable ascending sort on value3, so the weakest cards come first.
				allCards = allCards.GroupBy(card => card.GetComponent<CardTouch>().value3).OrderBy(g => g.First().GetComponent<CardTouch>().value3).SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value3)).ToList();
				// The six lowest value3 cards are discarded, so the merged hand must hold at least
				// six cards. Each discard removes the first hand card with the same value3 and
				// suit, not necessarily the same object.
				for (int i = 0; i < 6; i++) {
					UGC2.Instance.kitty.Add (allCards [0]);
					for (int j = 0; j < player.Count; j++) {
						if (player [j].GetComponent<CardTouch> ().value3 == allCards [0].GetComponent<CardTouch> ().value3 && player [j].GetComponent<CardTouch> ().suit == allCards [0].GetComponent<CardTouch> ().suit) {
							player.RemoveAt (j);
							break;
						}
					}
					allCards.RemoveAt (0);
				}
				NoTrumpUpSort (turn);
			} else if (dir == "Downtown") {
				// Descending order on value4, so the six highest value4 cards are the ones
				// discarded.
				allCards = allCards.GroupBy(card => card.GetComponent<CardTouch>().value4).OrderByDescending(g => g.First().GetComponent<CardTouch>().value4).SelectMany(g => g.OrderByDescending(c => c.GetComponent<CardTouch>().value4)).ToList();
				for (int i = 0; i < 6; i++) {
					UGC2.Instance.kitty.Add (allCards [0]);
					for (int j = 0; j < player.Count; j++) {
						if (player [j].GetComponent<CardTouch> ().value4 == allCards [0].GetComponent<CardTouch> ().value4 && player [j].GetComponent<CardTouch> ().suit == allCards [0].GetComponent<CardTouch> ().suit) {
							player.RemoveAt (j);
							break;
						}
					}
					allCards.RemoveAt (0);
				}
				NoTrumpDownSort (turn);
			}
		}else if (dir == "Uptown") {
			// When there is a trump, each of the six passes takes the lowest-value card that is
			// neither trump nor joker. Trump and jokers are kept while other cards remain.
			allCards = allCards.GroupBy(card => card.GetComponent<CardTouch>().value).OrderBy(g => g.First().GetComponent<CardTouch>().value).SelectMany(g => g.OrderBy(c => c.GetComponent<CardTouch>().value)).ToList();
			for (int i = 0; i < 6; i++) {
				for (int j = 0; j < allCards.Count; j++) {
					if (allCards [j].GetComponent<CardTouch> ().suit != UGC2.Instance.trump && allCards [j].GetComponent<CardTouch> ().suit != "joker") {
						UGC2.Instance.kitty.Add (allCards [j]);
						player.Remove (allCards [j]);
						allCards.RemoveAt (j);
						break;
					}
				}
			}
			// Top-up example: if the hand holds only 4 plain-suit cards, the passes discard those
			// 4, missing is 2, and the two lowest remaining cards go even though they are trump or
			// joker.
			if (UGC2.Instance.kitty.Count < 6) {
				int missing = 6 - UGC2.Instance.kitty.Count;
				for (int i = 0; i < missing && allCards.Count > 0; i++) {
					UGC2.Instance.kitty.Add (allCards [0]);
					player.Remove (allCards [0]);
					allCards.RemoveAt (0);
				}
			}
			UptownSort (turn);
		}else if (dir == "Downtown") {
			// Same rule as Uptown, but ordered by value2 descending, so the highest value2
			// plain-suit cards are discarded first.
			allCards = allCards.GroupBy(card => card.GetComponent<CardTouch>().value2).OrderByDescending(g => g.First().GetComponent<CardTouch>().value2).SelectMany(g => g.OrderByDescending(c => c.GetComponent<CardTouch>().value2)).ToList();
			for (int i = 0; i < 6; i++) {
				for (int j = 0; j < allCards.Count; j++) {
					if (allCards [j].GetComponent<CardTouch> ().suit != UGC2.Instance.trump && allCards [j].GetComponent<CardTouch> ().suit != "joker") {
						UGC2.Instance.kitty.Add (allCards [j]);
						player.Remove (allCards [j]);
						allCards.RemoveAt (j);
						break;
					}
				}
			}
			if (UGC2.Instance.kitty.Count < 6) {
				int missing = 6 - UGC2.Instance.kitty.Count;
				for (int i = 0; i < missing && allCards.Count > 0; i++) {
					UGC2.Instance.kitty.Add (allCards [0]);
					player.Remove (allCards [0]);
					allCards.RemoveAt (0);
				}
			}
			DowntownSort (turn);
		}
	}

	/// <summary>
	/// Instantiates a copy of player[i] at that seat's start point at scale 10. It animates the
	/// copy over 0.5 seconds to the seat's table spot, records it in the seat's list and in
	/// ThrowCards, and removes index i from the hand. Only turns 1, 2 and 4 create a copy here; for
	/// any other turn, kart stays null when it is recorded.
	/// </summary>
	private void kartAt(int turn, List<GameObject> player, int i, string team){
		GameObject kart = null;
		switch (turn) {
		case 1:
			kart = Instantiate (player[i], new Vector3 (17, 407, 0), Quaternion.Euler (0, 0, 0));
			kart.transform.localScale = new Vector3 (10, 10, 0f);
			kart.GetComponent<LayerSorting> ().CardHasSailed ();
			iTween.MoveTo (kart, new Vector3 (17, 261,304), 0.5f);
			iTween.ScaleTo (kart, new Vector3 (42, 42, 0.2999999f), 0.5f);
			iTween.RotateTo (kart, new Vector3 (-45, 0, -187.4f), 0.5f);
			ThrownCardsPlayer1.Add (kart);
			break;
		case 2:
			kart=Instantiate(player[i], new Vector3(764,102 , 0), Quaternion.Euler (0, 0, 0));
			kart.transform.localScale = new Vector3 (10,10,0f);
			kart.GetComponent<LayerSorting> ().CardHasSailed ();
			iTween.MoveTo (kart, new Vector3 (183,164,176), 0.5f);
			iTween.ScaleTo (kart, new Vector3 (44.0f,43,0.2999999f), 0.5f);
			iTween.RotateTo (kart, new Vector3 (36.6f,0,97.2f), 0.5f);
			ThrownCardsPlayer2.Add (kart);
			break;
		case 4:
			kart = Instantiate (player [i], new Vector3(-774,102 , 0), Quaternion.Euler (0, 0, 0));
			kart.transform.localScale = new Vector3 (10,10,0f);
			kart.GetComponent<LayerSorting> ().CardHasSailed ();
			iTween.MoveTo (kart, new Vector3 (-159f, 167, -112), 0.5f);
			iTween.ScaleTo (kart, new Vector3 (44, 43, 0.2999999f), 0.5f);
			iTween.RotateTo (kart, new Vector3 (36.6f, 0, -95.34f), 0.5f);
			ThrownCardsPlayer4.Add (kart);
			break;
		}
		// Each ThrowCards entry records the table copy together with the team and seat number;
		// findWinningCard and trumpThrown scan these entries.
		UGC2.throwCard throwCard=new UGC2.throwCard();
		throwCard.card = kart;
		throwCard.team = team;
		throwCard.player = turn;
		UGC2.Instance.ThrowCards.Add (throwCard);
		// Only the list entry is removed; the original hand object is not destroyed here, and the
		// animated copy is what stays on the table.
		player.RemoveAt (i);
	}

	/// <summary>
	/// Moves every recorded table card for seats 1 to 4 into the PlayedCards display. Each card is
	/// reset to a flat 100-scale pose and its child renderers are restacked.
	/// </summary>
	private void ShowPlayedCards()
	{
		for (int i = 0; i < ThrownCardsPlayer1.Count; i++)
		{

			Debug.Log("1 kat");
			var card = ThrownCardsPlayer1[i];
			// Seat N uses child N of PlayedCards, and card i goes into slot i under it, so each
			// seat needs at least as many slots as cards it has played.
			card.transform.parent = PlayedCards.transform.GetChild(1).GetChild(i);
			card.transform.localPosition = new Vector3(0, 0, 0);
			card.transform.eulerAngles = new Vector3(0, 0, 0);
			card.transform.localScale = new Vector3(100,100, 0f);
			// Jokers have six children, with text at indices 0 and 5; other cards have eight, with
			// text at 0 and 7. The sorting orders 101 to 104 set which layer draws on top.
			if (card.GetComponent<CardTouch>().suit == "joker")
			{
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(5).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
			else
			{ 
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(5).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(6).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(7).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
			
		}
		for (int i = 0; i < ThrownCardsPlayer2.Count; i++)
		{
			Debug.Log("2 kat");
			var card = ThrownCardsPlayer2[i];
			card.transform.parent = PlayedCards.transform.GetChild(2).GetChild(i);
			card.transform.localPosition = new Vector3(0, 0, 0);
			card.transform.eulerAngles = new Vector3(0, 0, 0);
			card.transform.localScale = new Vector3(100, 100, 0f);

			if (card.GetComponent<CardTouch>().suit == "joker")
			{
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(5).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
			else
			{
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(5).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(6).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(7).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
		}
		for (int i = 0; i < ThrownCardsPlayer3.Count; i++)
		{
			Debug.Log("3 kat");
			var card = ThrownCardsPlayer3[i];
			card.transform.parent = PlayedCards.transform.GetChild(3).GetChild(i);
			card.transform.localPosition = new Vector3(0, 0, 0);
			card.transform.eulerAngles = new Vector3(0, 0, 0);
			card.transform.localScale = new Vector3(100, 100, 0f);
			if (card.GetComponent<CardTouch>().suit == "joker")
			{
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(5).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
			else
			{
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(5).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(6).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(7).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
		}
		for (int i = 0; i < ThrownCardsPlayer4.Count; i++)
		{
			Debug.Log("4 kat");
			var card = ThrownCardsPlayer4[i];
			card.transform.parent = PlayedCards.transform.GetChild(4).GetChild(i);
			Debug.Log("ehe");
			card.transform.localPosition = new Vector3(0, 0, 0);
			card.transform.eulerAngles = new Vector3(0, 0, 0);
			card.transform.localScale = new Vector3(100, 100, 0f);

			if (card.GetComponent<CardTouch>().suit == "joker")
			{
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(5).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
			else
			{
				card.transform.GetChild(0).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
				card.transform.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder = 104;
				card.transform.GetChild(2).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(3).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(4).GetComponent<SpriteRenderer>().sortingOrder = 102;
				card.transform.GetChild(5).GetComponent<SpriteRenderer>().sortingOrder = 101;
				card.transform.GetChild(6).GetComponent<SpriteRenderer>().sortingOrder = 103;
				card.transform.GetChild(7).GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 103;
			}
		}
	}

	/// <summary>
	/// True if the hand can follow the first card led. In a trump game, a joker or trump lead can
	/// be followed by any trump or joker. Otherwise only the same suit counts. It returns false
	/// while no card has been led.
	/// </summary>
	private bool ControlSuit(List<GameObject> player)
	{
		for (int i = 0; i < player.Count; i++)
		{
			// Uses Unity's implicit bool on the object, so an unset or destroyed firstThrowCard
			// makes every check fail.
			if (UGC2.Instance.firstThrowCard)
			{
				if (!UGC2.Instance.isNoTrump)
				{
					// Example: with hearts as trump and a joker led, a hand holding any heart or
					// any joker returns true at once.
					if (UGC2.Instance.firstThrowCard.GetComponent<CardTouch>().suit == "joker" || UGC2.Instance.firstThrowCard.GetComponent<CardTouch>().suit == UGC2.Instance.trump)
					{
						if (player[i].GetComponent<CardTouch>().suit == UGC2.Instance.trump || player[i].GetComponent<CardTouch>().suit == "joker")
						{
							return true;
						}
					}
				}

				if (player[i].GetComponent<CardTouch>().suit == UGC2.Instance.firstThrowCard.GetComponent<CardTouch>().suit)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Counts only cards of the trump suit; jokers do not make this true.
	/// </summary>
	private bool ControlTrump(List<GameObject> player)
	{
		for (int i = 0; i < player.Count; i++)
		{
			if (player[i].GetComponent<CardTouch>().suit == UGC2.Instance.trump)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True as soon as any card in the hand has the suit string "joker".
	/// </summary>
	private bool ControlJoker(List<GameObject> player)
	{
		for (int i = 0; i < player.Count; i++)
		{
			if (player[i].GetComponent<CardTouch>().suit == "joker")
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// ThrowCards must contain at least one card of the given suit, or candidates[0] throws.
	/// </summary>
	private GameObject findWinningCard(string dir, string suit)
	{
		// Only table cards of the given suit are compared; cards of other suits cannot win through
		// this method.
		List<GameObject> candidates = new List<GameObject>();

		for (int i = 0; i < UGC2.Instance.ThrowCards.Count; i++)
		{
			if (UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().suit == suit)
			{
				candidates.Add(UGC2.Instance.ThrowCards[i].card);
			}
		}
		// Compares the first two candidates and drops the loser until one is left. dir must be
		// Uptown or Downtown, because only those branches shrink the list. Uptown example: values
		// 5, 9, 7 drop 5, then 7, so 9 wins; on a tie, the later card is kept.
		while (candidates.Count > 1)
		{
			if (dir == "Uptown")
			{
				if(candidates[0].GetComponent<CardTouch>().value> candidates[1].GetComponent<CardTouch>().value)
				{
					candidates.RemoveAt(1);
				}
				else
				{
					candidates.RemoveAt(0);
				}
			}
			else if (dir == "Downtown")
			{
				// Downtown keeps the lower value2 card, and ties keep the earlier card, matching
				// DiscardCards, which throws away high value2 cards first.
				if (candidates[0].GetComponent<CardTouch>().value2 > candidates[1].GetComponent<CardTouch>().value2)
				{
					candidates.RemoveAt(0);
				}
				else
				{
					candidates.RemoveAt(1);
				}
			}
		}
		
		return candidates[0];
	}

	/// <summary>
	/// Returns the index of the card to play. The hand must not be empty, or candidates[0] throws.
	/// </summary>
	private int findMostSuitable(string dir, List<GameObject> player )
	{
		// Picks the weakest card in the hand as ranked for the current mode and direction, then
		// returns its index.
		List<GameObject> candidates = new List<GameObject>();
		for (int i=0;i<player.Count;i++)
		{
			candidates.Add(player[i]);
		}
		
		// Each step keeps the weaker card of the first two. Uptown keeps the minimum of value3 or
		// value, and ties keep the later card. Downtown keeps the maximum of value4 or value2, and
		// ties keep the earlier card. Example in a trump game going Uptown with values 8, 3, 3: 8
		// drops, then the first 3 drops, so the last card is picked.
		while (candidates.Count > 1)
		{

			if (UGC2.Instance.isNoTrump)
			{
				if (dir == "Uptown")
				{
					if (candidates[0].GetComponent<CardTouch>().value3 >= candidates[1].GetComponent<CardTouch>().value3)
					{
						candidates.RemoveAt(0);
					}
					else
					{
						candidates.RemoveAt(1);
					}
				}
				else if (dir == "Downtown")
				{
					if (candidates[0].GetComponent<CardTouch>().value4 >= candidates[1].GetComponent<CardTouch>().value4)
					{
						candidates.RemoveAt(1);
					}
					else
					{
						candidates.RemoveAt(0);
					}
				}
			}
			else if (dir == "Uptown")
			{
				if (candidates[0].GetComponent<CardTouch>().value >= candidates[1].GetComponent<CardTouch>().value)
				{
					candidates.RemoveAt(0);
				}
				else
				{
					candidates.RemoveAt(1);
				}
			}
			else if (dir == "Downtown")
			{
				if (candidates[0].GetComponent<CardTouch>().value2 >= candidates[1].GetComponent<CardTouch>().value2)
				{
					candidates.RemoveAt(1);
				}
				else
				{
					candidates.RemoveAt(0);
				}
			}
		}
		// The lookup matches suit and value, so it returns the picked card's own index or an
		// earlier card with the same suit and value. Because the pick came from this hand, the
		// loop finds a match when the hand is not empty.
		for (int i = 0; i < player.Count; i++)
		{
			if (player[i].GetComponent<CardTouch>().suit == candidates[0].GetComponent<CardTouch>().suit && player[i].GetComponent<CardTouch>().value == candidates[0].GetComponent<CardTouch>().value)
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// True if any recorded table card has the trump suit; a joker on the table does not count.
	/// </summary>
	private bool trumpThrown()
	{
		for (int i = 0; i < UGC2.Instance.ThrowCards.Count; i++)
		{
			if (UGC2.Instance.ThrowCards[i].card.GetComponent<CardTouch>().suit==UGC2.Instance.trump)
			{
				return true;
			}

		}
		return false;
	}

	
}
