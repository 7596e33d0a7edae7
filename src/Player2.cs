using UnityEngine;

// The component on seat 2: whether it deals this hand, and the books (tricks) it has taken.
public class Player2 : MonoBehaviour {

	public bool dealer;
	public int books;
}
