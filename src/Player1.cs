using UnityEngine;

// The component on seat 1: whether it deals this hand, and the books (tricks) it has taken.
public class Player1 : MonoBehaviour {

	public bool dealer;
	public int books;
}
