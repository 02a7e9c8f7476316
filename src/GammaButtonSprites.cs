using UnityEngine;

/// <summary>
/// _sprite2 is shown when the gamma module is selected, _sprite1 otherwise.
/// </summary>
public class GammaButtonSprites : MonoBehaviour {

	public Sprite _sprite1;
	public Sprite _sprite2;
}
