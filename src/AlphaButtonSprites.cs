/*
 * Holds two sprites; Visualisator shows _sprite2 when its alpha argument is 1, otherwise _sprite1.
 */
using UnityEngine;

public class AlphaButtonSprites : MonoBehaviour {

	public Sprite _sprite1;
	public Sprite _sprite2;
}
