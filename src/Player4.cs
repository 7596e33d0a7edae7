using UnityEngine;

// The component on seat 4: whether it deals this hand, and the books (tricks) it has taken.
public class Player4 : MonoBehaviour {

	public bool dealer;
	public int books;
}
