/*
 * Caps the frame rate and letterboxes this camera's viewport to 16:9. Each frame it turns a tap on
 * a tagged object into either a choice of one of three modules or a return to the menu scene.
 * Click, called from elsewhere, applies the chosen module to a random grid cell and pays its cost
 * from EnergyBar. The _active flags set in Update decide which branch Click runs, and _i/_j carry
 * the cell being worked on. Alpha lowers virus levels and can end the level, while Betta and Gamma
 * write new values into free cells.
 */
using System;
using UnityEngine;

public class CameraContr_unvisible : MonoBehaviour {
    /// <summary>
    /// Update reacts to presses only while this is false; Start clears it.
    /// </summary>
    private bool _lock;
	/// <summary>
	/// Row and column of the target cell; rows run 0–6 and columns 0–11, matching the 7×12 grid
	/// scanned in Click. Start seeds them randomly, but Click overwrites them before using them.
	/// </summary>
	private int _i, _j;
    /// <summary>
    /// Module flags: all start false, and after a module tap exactly one of the three is true.
    /// </summary>
    private bool _activeAlpha;
    private bool _activeBetta;
    private bool _activeGamma;
    private bool _activeMenuButton;
    private bool _activeGameBack;
    /// <summary>
    /// Costs and power are copied from PlayerData on every Click, so changes there take effect on
    /// the next use.
    /// </summary>
    private int _alphaCoast;
    private int _alphaPower;
    private int _bettaCoast;
    private int _gammaCoast;
    private int _count;
    /// <summary>
    /// Snapshots copied into PlayerData just before leaving the scene.
    /// </summary>
    private float _currentEnergy;
    private GUIStyle _Style;
    private Color _color;
    private float _currentExp;
    /// <summary>
    /// Roll from 1 to 100, compared against a percentage chance from PlayerData.
    /// </summary>
    private int _randomChance;
    /// <summary>
    /// Two-element [row, column] arrays from InfectionMatrix; Click treats null as no suitable
    /// cell.
    /// </summary>
    private int[] _freeCells = new int[2];
    private int[] _unFreeCells = new int[2];

    void Awake()
    {
        Application.targetFrameRate = 30;
        // A vSyncCount of 2 syncs to every second refresh, so a 60 Hz display gives 30 fps.
        QualitySettings.vSyncCount = 2;
    }

    void Start ()
    {
        _activeAlpha = false;
        _activeBetta = false;
        _activeGamma = false;
        _activeMenuButton = false;
        _activeGameBack = false;
		_i = UnityEngine.Random.Range (0, 7);
		_j = UnityEngine.Random.Range (0,12);

        //изменение вида камеры под 16:9
        float _targetAspect = 16.0f / 9.0f;
        float _screenAspect = (float)Screen.width / Screen.height;
        // Screen aspect relative to 16:9. A 4:3 screen gives 1.333/1.778 = 0.75, which takes the
        // first branch: height 0.75 and y offset 0.125, leaving bars above and below.
        float _scaleHeight = _screenAspect / _targetAspect;
        Camera _camera = GetComponent<Camera>();
        if (_scaleHeight < 1)
        {
            Rect _rect = _camera.rect;

            _rect.width = 1;
            _rect.height = _scaleHeight;
            _rect.x = 0;
            _rect.y = (1 - _scaleHeight) / 2;

            _camera.rect = _rect;
        }
        else { 
            // Pillarbox case, which also covers an exact 16:9 screen with width 1 and x 0. A 21:9
            // screen gives 1/1.3125 ≈ 0.762 wide, centred at x ≈ 0.119.
            float _scaleWidth = 1 / _scaleHeight;

            Rect _rect = _camera.rect;

            _rect.width = _scaleWidth;
            _rect.height = 1;
            _rect.x = (1 - _scaleWidth) / 2;
            _rect.y = 0;
            _camera.rect = _rect;
        }
        // Visualisator caches its cells once here, before any tap can be handled in Update.
        Visualisator.CacheCells();
        _lock = false;
    }
	
 void Update()
 {
     if (Input.GetMouseButtonDown(0) && !_lock)
     {

         // The ray comes from the scene's main camera, not necessarily the one this component is
         // attached to.
         Ray vRay = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
         RaycastHit vHit;

         // Hits farther than 10000 units are ignored.
         if (Physics.Raycast(vRay, out vHit, 10000.0f))
         {
             if (vHit.transform.tag == "AlphaModul")
             {
                 _activeAlpha = true;
                 _activeBetta = false;
                 _activeGamma = false;

                 // The four arguments highlight, in order, the alpha, betta and gamma modules and
                 // the menu button.
                 Visualisator.ActiveModulButton(1, 0, 0, 0);

                 // The energy bar shows the cost of the module just selected.
                 EnergyBar.Instance.SetModulCoast(PlayerData.Instance.GetAlphaCoast());
             }


             if (vHit.transform.tag =="BettaModul")
             {
                 _activeAlpha = false;
                 _activeBetta = true;
                 _activeGamma = false;

                 Visualisator.ActiveModulButton(0, 1, 0, 0);

                 EnergyBar.Instance.SetModulCoast(PlayerData.Instance.GetBettaCoast());
             }

             if (vHit.transform.tag == "GammaModul")
             {
                 _activeAlpha = false;
                 _activeBetta = false;
                 _activeGamma = true;

                 Visualisator.ActiveModulButton(0, 0, 1, 0);

                 EnergyBar.Instance.SetModulCoast(PlayerData.Instance.GetGammaCoast());
             }

             // The menu tap leaves the module flags alone and carries energy and experience into
             // PlayerData before loading scene 3.
             if (vHit.transform.tag == "MenuButton")
             {
                 Visualisator.ActiveModulButton(0, 0, 0, 1);

                 _currentEnergy = EnergyBar.Instance.GetEnergy();
                 _currentExp = PlayerData.Instance.GetCurrentExp();

                 PlayerData.Instance.SetEnergy(_currentEnergy);
                 PlayerData.Instance.SetCurrentExp(_currentExp);

                 GameSettings.Instance.SetCurrentScene(3);
                 Application.LoadLevel("AMMON_local");
             }
         }
         // A release in the same frame as the press leaves the lock open, so later taps are
         // handled too.
         if (Input.GetMouseButtonUp(0))
         {
             _lock = false;
         }
     }
     
 }

    //клик по полю
    public void Click()
    {
        // Click takes no position; each branch picks its own random cell. Since Update keeps the
        // flags exclusive, at most one branch runs per call.
        if (_activeAlpha)
        {
            _alphaCoast = PlayerData.Instance.GetAlphaCoast();
            _alphaPower = PlayerData.Instance.GetAlphaPower();

            // If energy is below the cost, nothing happens and nothing is spent.
            if (_alphaCoast <= EnergyBar.Instance.GetEnergy())
            {
                _unFreeCells = InfectionMatrix.Instance.GetRandomUnFreeCell();

                if (_unFreeCells != null)
                {
                    _i = _unFreeCells[0];
                    _j = _unFreeCells[1];

                    // Power sets the area: 1 hits only the cell, 2 adds left and right neighbours,
                    // and 3 adds the cells above and below. Power 3 at (0,11) hits (0,11), (0,10)
                    // and (1,11). Any other power hits nothing but still costs energy and grants
                    // experience.
                    switch (_alphaPower)
                    {
                        //1 клетка
                        case 1:
                            AlphaDestroyVirus(_i, _j);
                            break;
                        //2 клетки
                        case 2:
                            AlphaDestroyVirus(_i, _j);                        

                            if (_j + 1 <= 11)
                            {
                                AlphaDestroyVirus(_i, _j + 1);                              
                            }
                            if (_j - 1 >= 0)
                            {
                                AlphaDestroyVirus(_i, _j - 1);
                            }
                            break;
                        //3 клетки
                        case 3:
                            AlphaDestroyVirus(_i, _j);

                            if (_j + 1 <= 11)
                            {
                                AlphaDestroyVirus(_i, _j + 1);
                            }
                            if (_j - 1 >= 0)
                            {
                                AlphaDestroyVirus(_i, _j - 1);
                            }
                            if (_i + 1 <= 6)
                            {
                                AlphaDestroyVirus(_i + 1, _j);
                            }
                            if (_i - 1 >= 0)
                            {
                                AlphaDestroyVirus(_i - 1, _j);
                            }
                            break;
                    }

                    // Range(1, 101) returns 1–100, so a chance of 25 succeeds on 25 of the 100
                    // rolls and adds one bonus experience.
                    _randomChance = UnityEngine.Random.Range(1, 101);

                    if (_randomChance <= PlayerData.Instance.GetAlphaChance())
                    {
                        PlayerData.Instance.ChangeCurrentExp(1 + PlayerData.Instance.GetAlphaExp());
                        ExpBar.Instance.AddExp();
                    }
                    else 
                    {
                        PlayerData.Instance.ChangeCurrentExp(PlayerData.Instance.GetAlphaExp());
                        ExpBar.Instance.AddExp();
                    }

                    // Energy is charged once per use, however many cells were actually hit.
                    EnergyBar.Instance.EnergyDown(_alphaCoast);

                    _count = 0;
                    // The loop counters are locals that shadow the _i/_j fields. All 84 cells must
                    // read zero for victory.
                    for (int _i = 0; _i < 7; _i++)
                        for (int _j = 0; _j < 12; _j++)
                            if (VirusMatrix.Instance.GetElement(_i, _j) == 0)
                                _count++;

                    if (_count == 84)
                    {
                        // On victory the level marked complete is GetCurrentLevel() - 1; the load
                        // lock is set before "New Game" is loaded.
                        GameSettings.Instance.SetVictory(true);
                        GameSettings.Instance.LevelComplete(GameSettings.Instance.GetCurrentLevel() - 1);
                        GameSettings.Instance.SetLoadLock(true);
                        Application.LoadLevel("New Game");
                    }
                }
            }
        }
        //---------------------------------------------------------------------------------------
        if (_activeBetta)
        {
            _bettaCoast = PlayerData.Instance.GetBettaCoast();

            if (_bettaCoast <= EnergyBar.Instance.GetEnergy())
            {
                // Betta takes a random free cell; if none is left, nothing is spent.
                _freeCells = InfectionMatrix.Instance.GetRandomFreeCell();

                if (_freeCells != null)
                {
                    _i = _freeCells[0];
                    _j = _freeCells[1];

                    _randomChance = UnityEngine.Random.Range(1, 101);

                    // A successful roll gives the cell two more than the base Betta value; either
                    // way the cell is drawn with state 7.
                    if (_randomChance <= PlayerData.Instance.GetBettaChance())
                    {
                        InfectionMatrix.Instance.SetElement(_i, _j, (PlayerData.Instance.GetBettaLive() + 2));
                    }
                    else
                    {
                        InfectionMatrix.Instance.SetElement(_i, _j, PlayerData.Instance.GetBettaLive());
                    }

                    Visualisator.markInfectCell(_i, _j, 7);
                    EnergyBar.Instance.EnergyDown(_bettaCoast);
                }
            }
        }
        //---------------------------------------------------------------------------------------
        if (_activeGamma)
        {
            _gammaCoast = PlayerData.Instance.GetGammaCoast();

            if (_gammaCoast <= EnergyBar.Instance.GetEnergy())
            {
                _freeCells = InfectionMatrix.Instance.GetRandomFreeCell();

                if (_freeCells != null)
                {
                    _i = _freeCells[0];
                    _j = _freeCells[1];

                    // 200 lies outside the 1–99 band that AlphaDestroyVirus acts on, so Alpha
                    // never touches Gamma cells.
                    InfectionMatrix.Instance.SetElement(_i, _j, 200);
                    Visualisator.markInfectCell(_i, _j, 11);

                    _randomChance = UnityEngine.Random.Range(1, 101);

                    // Energy is charged only when the roll exceeds the chance, so a chance of 30
                    // makes about 30% of uses free. The Gamma count rises on every use.
                    if (_randomChance > PlayerData.Instance.GetGammaChance())
                    {
                        EnergyBar.Instance.EnergyDown(_gammaCoast);
                    }

                    
                    PlayerData.Instance.IncreaseGammaCount();
                }
            }
        }
        
    }

    private void AlphaDestroyVirus(int _ivalue, int _jvalue)
    {
        // Only infection values from 1 to 99 count as virus; 0 and values of 100 or more are
        // skipped without animation.
        if (InfectionMatrix.Instance.GetElement(_ivalue, _jvalue) > 0 
            && InfectionMatrix.Instance.GetElement(_ivalue, _jvalue) < 100)
        {
            VirusMatrix.Instance.VirusLevelDown(_ivalue, _jvalue);

            // Once the virus level reaches zero, the infection and proliferation entries for that
            // cell are cleared as well.
            if (VirusMatrix.Instance.GetElement(_ivalue, _jvalue) == 0)
            {
                InfectionMatrix.Instance.SetElement(_ivalue, _jvalue, 0);
                ProliferateMatrix.Instance.SetElement(_ivalue, _jvalue, 0);
            }

            Visualisator.DestroyAnim(true);
            // The cell is redrawn with its new virus level, which is 0 if it was cleared.
            Visualisator.markInfectCell(_ivalue, _jvalue, VirusMatrix.Instance.GetElement(_ivalue, _jvalue));
        }
    }
}
