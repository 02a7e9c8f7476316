using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part for the play scene: builds the objects that the scripts look up, starts
/// them, and hands them the taps read from standard input, a line each.
/// </summary>
public class PlayScene {

	public GameObject _camera;
	public CameraContr_unvisible _controller;
	public Dictionary<string, GameObject> _buttons = new Dictionary<string, GameObject>();
	public GameObject[,] _cells = new GameObject[7,12];

	/// <summary>
	/// Loads the play level on a screen of that size, builds its objects and runs Awake and Start.
	/// </summary>
	public static PlayScene Build(int _width, int _height)
	{
		Screen.width = _width;
		Screen.height = _height;
		Application.LoadLevel("Play");

		PlayScene _scene = new PlayScene();

		AlphaButtonSprites _alpha = _scene.Button("alpha", "AlphaModul").AddComponent<AlphaButtonSprites>();
		_alpha._sprite1 = Blank("alpha");
		_alpha._sprite2 = Blank("alpha selected");
		BettaButonSprites _betta = _scene.Button("betta", "BettaModul").AddComponent<BettaButonSprites>();
		_betta._sprite1 = Blank("betta");
		_betta._sprite2 = Blank("betta selected");
		GammaButtonSprites _gamma = _scene.Button("gamma", "GammaModul").AddComponent<GammaButtonSprites>();
		_gamma._sprite1 = Blank("gamma");
		_gamma._sprite2 = Blank("gamma selected");
		MenuSprites _menu = _scene.Button("menu", "MenuButton").AddComponent<MenuSprites>();
		_menu._sprite1 = Blank("menu");
		_menu._sprite2 = Blank("menu pressed");
		_menu._sprite3 = Blank("menu upgrade");
		_menu._sprite4 = Blank("menu upgrade pressed");
		_alpha.GetComponent<SpriteRenderer>().sprite = _alpha._sprite1;
		_betta.GetComponent<SpriteRenderer>().sprite = _betta._sprite1;
		_gamma.GetComponent<SpriteRenderer>().sprite = _gamma._sprite1;
		_menu.GetComponent<SpriteRenderer>().sprite = _menu._sprite1;

		for (int i = 0; i < 7; i++)
			for (int j = 0; j < 12; j++)
			{
				_scene._cells[i,j] = new GameObject("cell " + i + "." + j);
				_scene._cells[i,j].tag = i + "." + j;
				_scene._cells[i,j].AddComponent<Animator>();
			}

		_scene._camera = new GameObject("Main Camera");
		_scene._camera.tag = "MainCamera";
		_scene._camera.AddComponent<Camera>();
		_scene._controller = _scene._camera.AddComponent<CameraContr_unvisible>();
		_scene._camera.SendMessage("Start");
		return _scene;
	}

	private GameObject Button(string _name, string _tag)
	{
		GameObject _button = new GameObject(_name);
		_button.tag = _tag;
		_button.AddComponent<SpriteRenderer>();
		_button.AddComponent<Collider>().rect = new Rect(_buttons.Count * 100, 0, 100, 100);
		_buttons[_name] = _button;
		return _button;
	}

	/// <summary>
	/// A blank placeholder for the sprite art.
	/// </summary>
	private static Sprite Blank(string _name)
	{
		Sprite _sprite = new Sprite();
		_sprite.name = _name;
		return _sprite;
	}

	/// <summary>
	/// Presses the mouse on the button in one frame and releases it in the next, an Update each.
	/// </summary>
	public void Tap(string _name)
	{
		Rect _rect = _buttons[_name].GetComponent<Collider>().rect;
		Input.mousePosition = new Vector3(_rect.x + _rect.width / 2, _rect.y + _rect.height / 2, 0);
		Input.buttonDown = true;
		_camera.SendMessage("Update");
		Input.buttonDown = false;
		Input.buttonUp = true;
		_camera.SendMessage("Update");
		Input.buttonUp = false;
	}

	public int AnimState(int i, int j)
	{
		return _cells[i,j].GetComponent<Animator>().GetInteger("anim_state");
	}

	private void Print()
	{
		foreach (GameObject _button in _buttons.Values)
			Console.Write(_button.GetComponent<SpriteRenderer>().sprite.name + " | ");
		Console.WriteLine("energy " + EnergyBar.Instance.GetEnergy() + " | exp " + PlayerData.Instance.GetCurrentExp()
			+ " | level " + Application.loadedLevelName);
		for (int i = 0; i < 7; i++)
		{
			for (int j = 0; j < 12; j++)
				Console.Write(AnimState(i, j).ToString().PadLeft(3));
			Console.WriteLine();
		}
	}

	/// <summary>
	/// Arguments: screen width and height (1920 1080 when left out). Lines: alpha, betta, gamma or
	/// menu tap that button; field taps the field.
	/// </summary>
	public static void Main(string[] args)
	{
		PlayScene _scene = Build(args.Length > 1 ? int.Parse(args[0]) : 1920, args.Length > 1 ? int.Parse(args[1]) : 1080);
		Rect _rect = _scene._camera.GetComponent<Camera>().rect;
		Console.WriteLine("camera rect: x " + _rect.x + " y " + _rect.y + " width " + _rect.width + " height " + _rect.height);

		string _line;
		while ((_line = Console.ReadLine()) != null)
		{
			_line = _line.Trim();
			Console.WriteLine("> " + _line);
			if (_line == "field")
				_scene._controller.Click();
			else if (_scene._buttons.ContainsKey(_line))
				_scene.Tap(_line);
			else
				Console.WriteLine("not a tap: alpha, betta, gamma, menu or field");
			_scene.Print();
		}
	}
}
