/*
 * Drives the play scene through PlayScene.Tap on the module and menu buttons and through the
 * camera controller's Click on the field, then checks sprite names, the infection and virus
 * matrices, energy, exp and the loaded level name. Before each test the constructor replaces the
 * game's singleton instances and builds a new scene; because all of that state is static, the
 * assembly attribute stops the tests from running at once. TapField is the common step: it chooses
 * a module, clicks the field and returns the one cell whose taken state flipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The game's singletons and the engine stand-in are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The play scene as the example builds it, with fresh game state for each test.
/// </summary>
public class PlaySceneTests {

	private PlayScene _scene;

	/// <summary>
	/// xUnit makes a new instance of the class for every test, so this runs before each one.
	/// </summary>
	public PlaySceneTests()
	{
		PlayerData.Instance = new PlayerData();
		GameSettings.Instance = new GameSettings();
		EnergyBar.Instance = new EnergyBar();
		ExpBar.Instance = new ExpBar();
		InfectionMatrix.Instance = new InfectionMatrix();
		VirusMatrix.Instance = new VirusMatrix();
		ProliferateMatrix.Instance = new ProliferateMatrix();
		_scene = PlayScene.Build(1024, 768);
	}

	/// <summary>
	/// The expected strings list alpha, betta, gamma, menu, which is the order in which Build adds
	/// the buttons to the dictionary.
	/// </summary>
	private string Sprites()
	{
		List<string> _names = new List<string>();
		foreach (GameObject _button in _scene._buttons.Values)
			_names.Add(_button.GetComponent<SpriteRenderer>().sprite.name);
		return string.Join(", ", _names);
	}

	/// <summary>
	/// The cells whose infection value is not 0.
	/// </summary>
	private static HashSet<(int, int)> Taken()
	{
		HashSet<(int, int)> _cells = new HashSet<(int, int)>();
		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 12; j++)
				if (InfectionMatrix.Instance.GetElement(i, j) != 0)
					_cells.Add((i, j));
		return _cells;
	}

	/// <summary>
	/// The symmetric difference of the taken sets before and after the click holds the cells that
	/// became infected, as betta's do, and the cells cleared to 0, as alpha's are. Assert.Single
	/// fails on zero or several such cells. A cell whose value changes but stays nonzero is not
	/// seen.
	/// </summary>
	private (int, int) TapField(string _module)
	{
		_scene.Tap(_module);
		HashSet<(int, int)> _before = Taken();
		_scene._controller.Click();
		HashSet<(int, int)> _changed = Taken();
		_changed.SymmetricExceptWith(_before);
		return Assert.Single(_changed);
	}

	/// <summary>
	/// Each expected rect is a centred 16:9 view. 1024x768 is narrower than 16:9, so the width
	/// stays 1, the height is 1024*9/16 = 576 of 768 = 0.75, and y is (1 - 0.75)/2 = 0.125.
	/// 2100x900 is wider, so the width is 900*16/9 = 1600 of 2100, about 0.762, and x is about
	/// 0.119.
	/// </summary>
	[Theory]
	[InlineData(1024, 768, 0f, 0.125f, 1f, 0.75f)]
	[InlineData(2100, 900, 0.119f, 0f, 0.762f, 1f)]
	public void StartFitsTheCameraTo16By9(int _width, int _height, float _x, float _y, float _rectWidth, float _rectHeight)
	{
		Rect _rect = PlayScene.Build(_width, _height)._camera.GetComponent<Camera>().rect;

		Assert.Equal(30, Application.targetFrameRate);
		Assert.Equal(2, QualitySettings.vSyncCount);
		Assert.Equal(_x, _rect.x, 0.001f);
		Assert.Equal(_y, _rect.y, 0.001f);
		Assert.Equal(_rectWidth, _rect.width, 0.001f);
		Assert.Equal(_rectHeight, _rect.height, 0.001f);
	}

	[Fact]
	public void ChoosingAModuleSelectsThatToolOnly()
	{
		// A quick touch: the first frame of this tap holds its press and its release.
		Input.buttonUp = true;
		_scene.Tap("betta");
		_scene.Tap("gamma");
		Assert.Equal("alpha, betta, gamma selected, menu", Sprites());

		(int i, int j) = TapField("gamma");
		// 200 is the value a gamma tap writes, here and at chance 0 in
		// GammaTapCostsEnergyWhenTheRollMissesItsChance.
		Assert.Equal(200, InfectionMatrix.Instance.GetElement(i, j));

		_scene.Tap("alpha");
		Assert.Equal("alpha selected, betta, gamma, menu", Sprites());
	}

	[Fact]
	public void MenuCarriesOnToTheMenuLevel()
	{
		_scene.Tap("menu");

		Assert.Equal("alpha, betta, gamma, menu pressed", Sprites());
		Assert.Equal("AMMON_local", Application.loadedLevelName);
	}

	[Fact]
	public void ExpAtTheNextLevelShowsTheUpgradeMenu()
	{
		// At a next level of 1 exp, the single exp from the alpha clear below reaches it. Alpha
		// chance 0 keeps that gain at 1.
		PlayerData.Instance.SetNextGlobalLevelExp(1);
		PlayerData.Instance.SetAlphaChance(0);
		TapField("betta");
		TapField("alpha");

		_scene.Tap("gamma");
		Assert.Equal("alpha, betta, gamma selected, menu upgrade", Sprites());
		_scene.Tap("menu");
		Assert.Equal("alpha, betta, gamma, menu upgrade pressed", Sprites());
	}

	[Fact]
	public void AlphaTapClearsAVirusCell()
	{
		PlayerData.Instance.SetAlphaChance(0);
		(int i, int j) = TapField("betta");

		// Betta made the only taken cell, so alpha must pick that same cell and clear it.
		Assert.Equal((i, j), TapField("alpha"));
		Assert.Equal(0, InfectionMatrix.Instance.GetElement(i, j));
		Assert.Equal(0, VirusMatrix.Instance.GetElement(i, j));
		Assert.Equal(0, _scene.AnimState(i, j));
		Assert.Equal("virus destroy", _scene._cells[i,j].GetComponent<Animator>().crossFadedState);
		Assert.Equal(1, PlayerData.Instance.GetCurrentExp());
		// 100 - 2 for betta - 1 for alpha.
		Assert.Equal(97, EnergyBar.Instance.GetEnergy());
		// The other cells keep virus level 1, so the level is not won, unlike in
		// ClearingTheLastVirusWinsTheLevel.
		Assert.Equal("Play", Application.loadedLevelName);
	}

	[Fact]
	public void BettaTapInfectsAFreeCell()
	{
		PlayerData.Instance.SetBettaChance(0);
		(int i, int j) = TapField("betta");

		Assert.Equal(3, InfectionMatrix.Instance.GetElement(i, j));
		Assert.Equal(7, _scene.AnimState(i, j));
		Assert.Equal(98, EnergyBar.Instance.GetEnergy());
	}

	[Fact]
	public void GammaTapCostsEnergyWhenTheRollMissesItsChance()
	{
		PlayerData.Instance.SetGammaChance(0);
		(int i, int j) = TapField("gamma");

		Assert.Equal(200, InfectionMatrix.Instance.GetElement(i, j));
		Assert.Equal(11, _scene.AnimState(i, j));
		// 100 - 3, gamma's cost.
		Assert.Equal(97, EnergyBar.Instance.GetEnergy());
	}

	[Fact]
	public void FullChancesGiveEachModuleItsBonus()
	{
		PlayerData.Instance.SetAlphaChance(100);
		PlayerData.Instance.SetBettaChance(100);
		PlayerData.Instance.SetGammaChance(100);

		(int i, int j) = TapField("betta");
		Assert.Equal(5, InfectionMatrix.Instance.GetElement(i, j));
		TapField("alpha");
		Assert.Equal(2, PlayerData.Instance.GetCurrentExp());
		TapField("gamma");
		// 97 = 100 - 2 for betta - 1 for alpha, so at chance 100 the gamma tap took no energy.
		Assert.Equal(97, EnergyBar.Instance.GetEnergy());
	}

	/// <summary>
	/// Two corners of the field are infected, so every cell that alpha can pick lies at an edge;
	/// over sixty taps each is picked, and the cells cleared must be the picked one and its
	/// infected neighbours within the field.
	/// </summary>
	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	public void AlphaPowerHitsInfectedNeighboursWithinTheField(int _power)
	{
		PlayerData.Instance.SetAlphaGlobalLevel(_power);
		// Chosen once. Sixty clicks at alpha's cost of 1 spend 60 of the 100 energy, so every
		// round can still afford its tap.
		_scene.Tap("alpha");

		for (int _round = 0; _round < 60; _round++)
		{
			InfectionMatrix.Instance = new InfectionMatrix();
			VirusMatrix.Instance = new VirusMatrix();
			foreach ((int i, int j) in new[] { (0, 0), (0, 1), (1, 0), (6, 11), (6, 10), (5, 11) })
				InfectionMatrix.Instance.SetElement(i, j, 3);
			HashSet<(int, int)> _infected = Taken();

			_scene._controller.Click();

			HashSet<(int, int)> _cleared = new HashSet<(int, int)>(_infected);
			_cleared.ExceptWith(Taken());
			// Passes when some infected cell c, taken as the pick, explains the cleared set: c
			// plus those of its hits that are infected. Off-field cells such as (0, -1) are never
			// infected, so IntersectWith drops them. At power 2 a pick of (0, 0) clears {(0, 0),
			// (0, 1)}; at power 3 it clears {(0, 0), (0, 1), (1, 0)}.
			Assert.Contains(_infected, c =>
			{
				HashSet<(int, int)> _hits = new HashSet<(int, int)> { c, (c.Item1, c.Item2 - 1), (c.Item1, c.Item2 + 1) };
				if (_power == 3)
					_hits.UnionWith(new[] { (c.Item1 - 1, c.Item2), (c.Item1 + 1, c.Item2) });
				_hits.IntersectWith(_infected);
				return _hits.SetEquals(_cleared);
			});
		}
	}

	[Fact]
	public void TooLittleEnergyOrNoSuitableCellChangesNothing()
	{
		_scene.Tap("alpha");
		// No cell is infected, so alpha has nothing to hit, and neither energy nor exp moves.
		_scene._controller.Click();
		Assert.Equal(100, EnergyBar.Instance.GetEnergy());
		Assert.Equal(0, PlayerData.Instance.GetCurrentExp());

		// This leaves 2 energy, below gamma's cost of 3.
		EnergyBar.Instance.EnergyDown(98);
		_scene.Tap("gamma");
		_scene._controller.Click();
		Assert.Empty(Taken());

		// 200 everywhere leaves no free cell for betta, even though its cost of 2 is affordable.
		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 12; j++)
				InfectionMatrix.Instance.SetElement(i, j, 200);
		_scene.Tap("betta");
		_scene._controller.Click();
		Assert.Equal(2, EnergyBar.Instance.GetEnergy());
	}

	[Fact]
	public void ClearingTheLastVirusWinsTheLevel()
	{
		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 12; j++)
				if (i != 3 || j != 4)
				{
					// Twice: a level stays at 0.
					VirusMatrix.Instance.VirusLevelDown(i, j);
					VirusMatrix.Instance.VirusLevelDown(i, j);
				}
		// Only (3, 4) still has virus level 1, and this infection gives alpha its target.
		InfectionMatrix.Instance.SetElement(3, 4, 3);

		TapField("alpha");

		Assert.Equal("New Game", Application.loadedLevelName);
		// With the current level at its default of 1, index 0 is the one marked.
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0 }, GameSettings.Instance.GetCompleteLevels());
	}

	[Fact]
	public void EachOneShotFlagPlaysOnTheNextCellOnly()
	{
		var _flags = new (Action<bool>, string)[] {
			(Visualisator.BettaDestroy1, "betta destroy 3"),
			(Visualisator.BettaDestroy2, "betta destroy 2"),
			(Visualisator.BettaDestroy3, "betta destroy 1"),
			(Visualisator.GammaDestroy, "gamma destroy"),
			(Visualisator.DestroyAnim, "virus destroy") };

		foreach ((Action<bool> _set, string _state) in _flags)
		{
			// The flag is set before the first call only. The second call, on another cell, must
			// find it spent and do no crossfade, yet still set anim_state.
			_set(true);
			Visualisator.markInfectCell(1, 1, 4);
			Visualisator.markInfectCell(6, 11, 5);

			Assert.Equal(_state, _scene._cells[1,1].GetComponent<Animator>().crossFadedState);
			Assert.Equal(4, _scene.AnimState(1, 1));
			Assert.Null(_scene._cells[6,11].GetComponent<Animator>().crossFadedState);
			Assert.Equal(5, _scene.AnimState(6, 11));
		}
	}

	/// <summary>
	/// Both components share one renderer, so each call shows whether it changed the material.
	/// </summary>
	[Fact]
	public void ModuleMaterialsChangeOnZeroAndOneOnly()
	{
		GameObject _module = new GameObject("module");
		Renderer _renderer = _module.AddComponent<Renderer>();
		AlphaModulMaterials _alpha = _module.AddComponent<AlphaModulMaterials>();
		BettaModulMaterials _betta = _module.AddComponent<BettaModulMaterials>();
		_alpha.material0 = new Material();
		_alpha.material1 = new Material();
		_betta.material0 = new Material();
		_betta.material1 = new Material();

		_alpha.SetMaterial(1);
		_betta.SetMaterial(2);
		Assert.Same(_alpha.material1, _renderer.material);
		_betta.SetMaterial(0);
		_alpha.SetMaterial(2);
		Assert.Same(_betta.material0, _renderer.material);
		_betta.SetMaterial(1);
		Assert.Same(_betta.material1, _renderer.material);
		_alpha.SetMaterial(0);
		Assert.Same(_alpha.material0, _renderer.material);
	}
}
