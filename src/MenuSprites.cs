using UnityEngine;

/// <summary>
/// _sprite1 plain and _sprite2 pressed; _sprite3 and _sprite4 the same while an upgrade is ready.
/// </summary>
public class MenuSprites : MonoBehaviour {

	public Sprite _sprite1;
	public Sprite _sprite2;
	public Sprite _sprite3;
	public Sprite _sprite4;
}
