using UnityEngine;

// The component on seat 3: whether it deals this hand, and the books (tricks) it has taken.
public class Player3 : MonoBehaviour {

	public bool dealer;
	public int books;
}
