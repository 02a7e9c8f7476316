/*
 * Drives the cell grid and button visuals. CacheCells stores the 7×12 cell objects, found by tags
 * of the form "row.column". markInfectCell then sets a cell's Animator state and starts a destroy
 * animation when a flag set earlier is pending. The flags are shared static state: a caller sets
 * one through DestroyAnim, BettaDestroy1–3 or GammaDestroy, and the next markInfectCell call uses
 * it and clears it. ActiveModulButton separately swaps sprites on the three module buttons and the
 * menu button. CacheCells must run before markInfectCell.
 */
using UnityEngine;


public static class Visualisator{


	private static Material _curMaterial;

	private static bool _destroy = false;
	private static bool _modulDestroy = false;
	/// <summary>
	/// These flags, along with _destroy and _gammaDestroy, are each cleared by the markInfectCell
	/// call that plays their animation, so each flag affects only one cell.
	/// </summary>
	private static bool _bettaDestroy1 = false;
	private static bool _bettaDestroy2 = false;
	private static bool _bettaDestroy3 = false;
	private static bool _gammaDestroy = false;

	/// <summary>
	/// Indexed [row 0–6, column 0–11] and filled by CacheCells; a slot is null if no active object
	/// had the matching tag.
	/// </summary>
	private static GameObject[,] _cellObjects = new GameObject [7,12];

	public static void DestroyAnim(bool _value)
	{
		_destroy = _value;
	}

	public static void ModulDestroy(bool _value)
	{
		_modulDestroy = _value;
	}

	public static void BettaDestroy1(bool _value)
	{
		_bettaDestroy1 = _value;
	}

	public static void BettaDestroy2(bool _value)
	{
		_bettaDestroy2 = _value;
	}

	public static void BettaDestroy3(bool _value)
	{
		_bettaDestroy3 = _value;
	}

	public static void GammaDestroy(bool _value)
	{
		_gammaDestroy = _value;
	}







	/// <summary>
	/// The tag for a cell is i+"."+j, so row 3 column 10 is "3.10". FindGameObjectWithTag finds
	/// only active objects and throws if the tag is not defined, so every tag from "0.0" to "6.11"
	/// must exist.
	/// </summary>
	public static void CacheCells()
	{


		for (int i = 0; i < 7 ;i++ )
		{
			for (int j = 0; j < 12; j++)
			{
				_cellObjects[i,j] = GameObject.FindGameObjectWithTag(i+"."+j);
			}
		}



	}

	
	/// <summary>
	/// Pending flags are checked in a fixed order, and each one issues its own CrossFade, with
	/// "virus destroy" issued last. BettaDestroy1 plays "betta destroy 3" and BettaDestroy3 plays
	/// "betta destroy 1". Indices outside 7×12 throw, and an uncached cell throws on GetComponent.
	/// </summary>
	public static void markInfectCell(int i, int j,int anim_state)
	{
		GameObject findObject = _cellObjects[i,j];


		if (_bettaDestroy1)
		{
			findObject.GetComponent<Animator>().CrossFade("betta destroy 3",0.2f);
			_bettaDestroy1 = false;
		}

		if (_bettaDestroy2)
		{
			findObject.GetComponent<Animator>().CrossFade("betta destroy 2",0.2f);
			_bettaDestroy2 = false;
		}

		if (_bettaDestroy3)
		{
			findObject.GetComponent<Animator>().CrossFade("betta destroy 1",0.2f);
			_bettaDestroy3 = false;
		}

		if (_gammaDestroy)
		{
			findObject.GetComponent<Animator>().CrossFade("gamma destroy",0.2f);
			_gammaDestroy = false;
		}



		if (_destroy)
		{
			findObject.GetComponent<Animator>().CrossFade("virus destroy",0.5f);
			_destroy = false;
		}
		// anim_state is set on every call, whether or not a destroy fade was started.
		findObject.GetComponent<Animator>().SetInteger("anim_state",anim_state);

	}

	/// <summary>
	/// Each argument equal to 1 applies a layout where that module button shows _sprite2 and the
	/// others _sprite1. The menu shows _sprite3 or _sprite1 depending on ExpBar's upgrade flag, or
	/// _sprite4 or _sprite2 when _menu is 1. Blocks run in the order alpha, betta, gamma, menu, so
	/// the last matching one wins: (1,0,1,0) ends with gamma highlighted. If every argument is 0,
	/// nothing changes.
	/// </summary>
	public static void ActiveModulButton(int _alpha,int _betta,int _gamma,int _menu)
	{
		GameObject alphaModul = GameObject.FindGameObjectWithTag("AlphaModul");
		GameObject bettaModul = GameObject.FindGameObjectWithTag("BettaModul");
		GameObject gammaModul = GameObject.FindGameObjectWithTag("GammaModul");
		GameObject menu = GameObject.FindGameObjectWithTag("MenuButton");

		// Read once so all four blocks use the same upgrade state.
		bool _upgrade = ExpBar.Instance.GetUpgrade();


		if (_alpha == 1)
		{
			alphaModul.GetComponent<SpriteRenderer>().sprite = alphaModul.GetComponent<AlphaButtonSprites>()._sprite2;
			bettaModul.GetComponent<SpriteRenderer>().sprite = bettaModul.GetComponent<BettaButonSprites>()._sprite1;
			gammaModul.GetComponent<SpriteRenderer>().sprite = gammaModul.GetComponent<GammaButtonSprites>()._sprite1;

			if (_upgrade)
			{
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite3;
			}
			else
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite1;
			
		}
		
		if (_betta == 1)
		{
			alphaModul.GetComponent<SpriteRenderer>().sprite = alphaModul.GetComponent<AlphaButtonSprites>()._sprite1;
			bettaModul.GetComponent<SpriteRenderer>().sprite = bettaModul.GetComponent<BettaButonSprites>()._sprite2;
			gammaModul.GetComponent<SpriteRenderer>().sprite = gammaModul.GetComponent<GammaButtonSprites>()._sprite1;

			if (_upgrade)
			{
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite3;
			}
			else
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite1;

		}
		if (_gamma == 1)
		{
			alphaModul.GetComponent<SpriteRenderer>().sprite = alphaModul.GetComponent<AlphaButtonSprites>()._sprite1;
			bettaModul.GetComponent<SpriteRenderer>().sprite = bettaModul.GetComponent<BettaButonSprites>()._sprite1;
			gammaModul.GetComponent<SpriteRenderer>().sprite = gammaModul.GetComponent<GammaButtonSprites>()._sprite2;

			if (_upgrade)
			{
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite3;
			}
			else
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite1;
			
		}

		if (_menu == 1)
		{
			alphaModul.GetComponent<SpriteRenderer>().sprite = alphaModul.GetComponent<AlphaButtonSprites>()._sprite1;
			bettaModul.GetComponent<SpriteRenderer>().sprite = bettaModul.GetComponent<BettaButonSprites>()._sprite1;
			gammaModul.GetComponent<SpriteRenderer>().sprite = gammaModul.GetComponent<GammaButtonSprites>()._sprite1;

			if (_upgrade)
			{
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite4;
			}
			else
				menu.GetComponent<SpriteRenderer>().sprite = menu.GetComponent<MenuSprites>()._sprite2;
			
		}
	}
}
