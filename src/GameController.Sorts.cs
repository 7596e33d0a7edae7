/*
 * Reorders one seat's hand of card objects by suit and rank. Cards are grouped by their CardTouch
 * suit, and the groups are ordered by the suitInt of each group's first card. Cards within a group
 * are then ordered by a rank field that depends on the method: Sort and UptownSort use value
 * ascending, DowntownSort uses value2 descending and NoTrumpDownSort uses value4 descending. Each
 * method picks a list by seat number and writes a newly built list back to the same field. For
 * seat 3 it also schedules LayerOrder half a second later.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI.Extensions;

public partial class GameController : MonoBehaviour
{
	/// <summary>
	/// Example: the cards (suit X, suitInt 1, value 5), (suit Y, suitInt 0, value 2) and (suit X,
	/// suitInt 1, value 3) come out as Y2, X3, X5. Every card must carry a CardTouch component,
	/// because the result of GetComponent is used without a null check.
	/// </summary>
	public void Sort(int player)
	{
		// Seat 3 is the local player and uses playerHand; seats 1, 2 and 4 live on
		// UGC2.Instance. Any other number leaves every hand unchanged.
		switch (player)
		{
		case 1:
			// ToList builds a new list, so any reference to the old player1 list taken before this
			// call keeps the old order. Ordering groups by the first card's suitInt assumes that
			// all cards of one suit share a suitInt. Groups with equal suitInt keep the order in
			// which their suits first appear, because OrderBy is stable.
			UGC2.Instance.player1 = (from card in UGC2.Instance.player1
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			return;
		case 2:
			UGC2.Instance.player2 = (from card in UGC2.Instance.player2
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			return;
		case 3:
			playerHand = (from card in playerHand
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			// LayerOrder is looked up by name and runs 0.5 seconds later rather than now, so it
			// sees the sorted playerHand. Renaming that method breaks this call without a compile
			// error. Calling Sort again within the delay queues a second run.
			Invoke("LayerOrder", 0.5f);
			return;
		case 4:
			UGC2.Instance.player4 = (from card in UGC2.Instance.player4
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Uses the same suit grouping as Sort, but within each suit the cards run from highest to
	/// lowest value2, so the value field plays no part here. Cards with equal value2 keep their
	/// prior relative order.
	/// </summary>
	public void DowntownSort(int player)
	{
		switch (player)
		{
		case 1:
			UGC2.Instance.player1 = (from card in UGC2.Instance.player1
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value2)
					select sortedCard).ToList<GameObject>();
			return;
		case 2:
			UGC2.Instance.player2 = (from card in UGC2.Instance.player2
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value2)
					select sortedCard).ToList<GameObject>();
			return;
		case 3:
			playerHand = (from card in playerHand
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value2)
					select sortedCard).ToList<GameObject>();
			Invoke("LayerOrder", 0.5f);
			return;
		case 4:
			UGC2.Instance.player4 = (from card in UGC2.Instance.player4
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value2)
					select sortedCard).ToList<GameObject>();
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Produces exactly the same order as Sort for every seat, including the delayed LayerOrder for
	/// seat 3.
	/// </summary>
	public void UptownSort(int player)
	{
		switch (player)
		{
		case 1:
			UGC2.Instance.player1 = (from card in UGC2.Instance.player1
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			return;
		case 2:
			UGC2.Instance.player2 = (from card in UGC2.Instance.player2
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			return;
		case 3:
			playerHand = (from card in playerHand
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			Invoke("LayerOrder", 0.5f);
			return;
		case 4:
			UGC2.Instance.player4 = (from card in UGC2.Instance.player4
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderBy((GameObject card) => card.GetComponent<CardTouch>().value)
					select sortedCard).ToList<GameObject>();
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Within each suit, cards run from highest to lowest value4; for example, value4 of 9, 4 and
	/// 12 in one suit come out as 12, 9, 4. Suits are ordered by suitInt, as in the other sorts.
	/// </summary>
	public void NoTrumpDownSort(int player)
	{
		switch (player)
		{
		case 1:
			UGC2.Instance.player1 = (from card in UGC2.Instance.player1
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value4)
					select sortedCard).ToList<GameObject>();
			return;
		case 2:
			UGC2.Instance.player2 = (from card in UGC2.Instance.player2
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value4)
					select sortedCard).ToList<GameObject>();
			return;
		case 3:
			playerHand = (from card in playerHand
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value4)
					select sortedCard).ToList<GameObject>();
			// Only seat 3 triggers LayerOrder. After the hands on UGC2.Instance are sorted, these
			// methods do not refresh any on-screen layering for those seats.
			Invoke("LayerOrder", 0.5f);
			return;
		case 4:
			UGC2.Instance.player4 = (from card in UGC2.Instance.player4
					group card by card.GetComponent<CardTouch>().suit into g
					orderby g.First<GameObject>().GetComponent<CardTouch>().suitInt
					select g into suitGroup
					from sortedCard in suitGroup.OrderByDescending((GameObject card) => card.GetComponent<CardTouch>().value4)
					select sortedCard).ToList<GameObject>();
			return;
		default:
			return;
		}
	}
}
