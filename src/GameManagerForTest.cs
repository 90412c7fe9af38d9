using UnityEngine;

public class GameManagerForTest : MonoBehaviour {

	// Index into FlickShootForTest.shootObject.
	public int balltype;
}
