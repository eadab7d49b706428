/*
 * Represents one planet or map object in the world scene by wrapping a pooled ObjectGroup that
 * holds the model, a Main_PP UI panel, effect anchors and trail renderers. InitObj caches the
 * anchors and registers the unit for per-frame Update. SetInfo then loads a P_WorldUnitInfo, which
 * drives model visibility, shield and damage effects, the UI, the scene position and, for some
 * types, grid replacement or a delayed completion effect. Halos and effects are borrowed from
 * WorldObjPool and returned by SetFocus(false), CleanEffect and StoreToPool, which finally hands
 * the whole unit back to the pool keyed by its info. Click handlers forward to the UI and
 * temporarily show units whose land_type is negative.
 */
using System;

using UnityEngine;


public class _WorldUnit : IUpdate
{
    public WorldVector2 WorldPos = new WorldVector2();

    ObjectGroup Obj;

    P_WorldUnitInfo _planetInfo;

    public GameObject gameObject
    {
        get { return (Obj == null) ? null : Obj.gameObject; }
    }

    public Transform transform
    {
        get { return Obj.transform; }
    }

    public string name
    {
        get { return gameObject.name; }
    }


    /// <summary>
    /// Set by SetInfo for frozen FarmRes plots. Update adds the completion effect once server time
    /// passes _completeTs and then clears the flag.
    /// </summary>
    bool _showComplete;
    long _completeTs;




    public void InitObj(ObjectGroup a, GameObject planetObj)
    {
        Obj = a;
        _root = ((Obj.Get<Transform>("Root")).gameObject);
        my_pp = new Main_PP();
        my_pp.InitUI(Obj.Get<ObjectGroup>("UIroot"), this);
        _myUI = Obj.Get<Transform>("Canvas").gameObject;


        _myPlanet = Obj.Get<Transform>("PlanetAnchor").gameObject;

        _effectRoot = Obj.Get<Transform>("EffectAnchor");
        _exUIRoot= Obj.Get<Transform>("ExUIAnchor");

        _haloRoot = Obj.Get<Transform>("HaloAnchor");

        _trails= planetObj.GetComponentsInChildren<TrailRenderer>();

        // Registration is what makes Update run each frame. InitObj must be called before SetInfo,
        // because the anchors cached here are used there.
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }
    _PirateAnimDelay _pirateAnim;
    /// <summary>
    /// Drives the first child of the planet anchor. The same _PirateAnimDelay instance is reused on
    /// later calls.
    /// </summary>
    public void InitAnimator()
    {
        if (_pirateAnim == null)
        {
            _pirateAnim = new _PirateAnimDelay();
        }
        _pirateAnim.Init(_myPlanet.transform.GetChild(0));
    }

    public void PlayAnimator()
    {
    
        if (_pirateAnim!=null)
        {
                _pirateAnim.PlayAnimator();
        }
    }

    public void PauseAnimator()
    {

        if (_pirateAnim != null)
        {
            _pirateAnim.StopAnimator();
        }
    }

    TrailRenderer[] _trails;
    /// <summary>
    /// Clears trail points so that a repositioned unit does not draw a streak from its old place.
    /// </summary>
    public void ClearTrails()
    {
        if (_trails.Length > 0)
        {
            for (int i = 0; i < _trails.Length; i++)
            {
                _trails[i].Clear();
            }
        }
    }


    GameObject _root;
    Main_PP my_pp;
    GameObject _myUI;
    GameObject _myPlanet;
    Transform _effectRoot;
    Transform _exUIRoot;
    Transform _haloRoot;
    public GameObject GetPlanetObj()
    {
        return _myPlanet;
    }
    public Main_PP GetUI()
    {
        return my_pp;
    }





    public void HideAll()
    {
        HideUI();
        HidePlanet();

    }

    public void ShowAll()
    {
        ShowUI();
        ShowPlanet();

    }

    public void HideUI()
    {
        _myUI.SetActive(false);

    }

    public void ShowUI()
    {
        _myUI.SetActive(true);

    }


    public void HidePlanet()
    {
        _root.SetActive(false);

    }

    public void ShowPlanet()
    {
        _root.SetActive(true);

    }

    public _PlanetEffect _effetManager;
    GameObject _selectedEffect;
    string _haloName;
    bool _inFocus;
    /// <summary>
    /// Focus off hands the halo back to the pool. Focus on creates a halo only on the first call,
    /// so repeated calls do not stack halos.
    /// </summary>
    public void SetFocus( bool x)
    {
        if (x == false)
        {
            _inFocus = false;

            if (!string.IsNullOrEmpty(_haloName) && _selectedEffect != null)
            {
                WorldObjPool.Inst.Store_EffectObj(_haloName, _selectedEffect);
                _selectedEffect = null;
                _haloName = null;
            }
            return ;
        }
        if (_inFocus == false)
        {
            _inFocus = true;
            // A unit covering 7 or more grid positions gets the large halo; smaller ones get the
            // mini halo.
            if (_planetInfo.GetPositionCount() >= 7)
            {
                _haloName = "world_selected_large";
            }else
            {
                _haloName = "world_selected_mini";
            }


            _selectedEffect = WorldObjPool.Inst.Get_PlanetEffect(_haloName);
            _selectedEffect.transform.SetParent(_haloRoot,false);
            _selectedEffect.transform.localPosition = Vector3.zero;
        }
    }

    public void ActiveEffectManager()
    {
        _effetManager = _myPlanet.GetComponentInChildren<_PlanetEffect>(); 
    }
    public void RefreshUIinfo()
    {
        my_pp.SetPlanetInfo(_planetInfo);
    }

    public void SetInfo(P_WorldUnitInfo _info)
    {
        // The unit is shown first because pooled units may arrive hidden.
        ShowAll();

        _planetInfo = _info;
        WorldPos.SetValue( WorldPositionCul.PlanetId_to_WorldPos(this._planetInfo.planet_id));
        // RefreshMod reads _planetInfo, so the info must be stored before this call.
        RefreshMod();
        RefreshUIinfo();
        WorldVector2 p_vpos = WorldPosition.Inst.WorldPosToScenePos(WorldPos);

        setScenePos(p_vpos);

        // Type 13 gets a random jitter of up to ±0.3 on each axis. setScenePos therefore runs
        // twice for it, and the random height is rolled again.
        if (_info.land_type == 13)
        {
            setScenePos(WorldVector2.Plus(p_vpos, new WorldVector2(UnityEngine.Random.Range(-0.3f, 0.3f), UnityEngine.Random.Range(-0.3f, 0.3f))));
        }

        // Each grid position of a central-area NPC is replaced with a locked pirate grid that
        // carries the unit's state.
        if (WorldPositionCul.GetAreaIndex(_planetInfo.planet_id) == WorldConfig.CENTER_AREA_INDEX
            && PlanetTypeID.GetPlanetType(_planetInfo.land_type) == PlanetType.NPC)
        {
            foreach (WorldVector2 p in _planetInfo.GetPositions())
            {
                P_GridInfo newInfo = P_GridInfo.SetPirate(WorldPositionCul.WorldPosToPlanetId(p.ToFloat()));
                newInfo.cqr_state = _planetInfo.state;
                newInfo.locked = 1;
                _World_CenterAreaGridsController.Inst.ReplaceGrid(newInfo);
            }
        }


        if (PlanetTypeID.GetPlanetType(this.GetPlanetInfo().land_type) == PlanetType.FarmRes)
        {
            
            P_FarmRes p = Uinfo.Instance.FarmRes.GetResInfo(this.GetPlanetInfo().cqr_uid);

            // A frozen plot arms the completion effect for its finish time, which Update checks.
            if (p.status == (int)FarmResPlantSatus.Freeze)
            {
                _showComplete = true;
                _completeTs = p.finish_ts;
            }
        }
    }

    public P_WorldUnitInfo GetPlanetInfo()
    {
        return _planetInfo;
    }


    void CleanEffect()
    {
        // Children are copied to an array first, so the loop that hands them off works on a fixed
        // list. Each child's name is used as its pool key.
        Transform[] a = new Transform[_effectRoot.childCount];
        for (int i = 0; i < _effectRoot.childCount; i++)
        {
            a[i] = _effectRoot.GetChild(i);
        }
        for (int i = 0; i < a.Length; i++)
        {
             WorldObjPool.Inst.Store_EffectObj(a[i].gameObject.name, a[i].gameObject);
        }

        // Destroy is deferred to the end of the frame, so childCount and the indices stay stable
        // during this loop.
        for (int i = 0; i < _exUIRoot.childCount; i++)
        {
            UnityEngine.Object.Destroy(_exUIRoot.GetChild(i).gameObject);
        }

        Animator animator = GetPlanetObj().GetComponent<Animator>();
        if (animator != null)
        {
            UnityEngine.Object.Destroy(animator);
        }
    }
    void SetEffect()
    {
        // A protected unit that covers more than one position gets the high shield. Its scale is
        // 1.3 when land_lv ends in 9, for example 19 or 29.
        if (_planetInfo.protect_ts > 0)
        {
            GameObject effect;
            if (_planetInfo.GetPositionCount() > 1)
            {
                 effect = WorldObjPool.Inst.Get_PlanetEffect("world_shield_High");
                effect.transform.SetParent(_effectRoot);
                effect.transform.localPosition = Vector3.zero;
                if(_planetInfo.land_lv%10==9)
                {
                    effect.transform.localScale =  Vector3.one *1.3f;
                }else
                
                    effect.transform.localScale = Vector3.one;
            }
            else
            {
                // A single-position Player unit gets the low_2 shield, lowered by 2. Other
                // single-position units get the plain low shield.
                if (GetPlanetInfo().land_type == PlanetTypeID.GetTypeID(PlanetType.Player))
                {
                    effect = WorldObjPool.Inst.Get_PlanetEffect("world_shield_low_2");
                    effect.transform.SetParent(_effectRoot);
                    effect.transform.localPosition = new Vector3(0, -2, 0);
                }
                else
                {
                    effect = WorldObjPool.Inst.Get_PlanetEffect("world_shield_low");
                    effect.transform.SetParent(_effectRoot);
                    effect.transform.localPosition = Vector3.zero;
                }
              
            }

        }

        // The damage effect is shown only when both is_def and is_defeat are positive.
        if (_planetInfo.is_def > 0 && _planetInfo.is_defeat > 0)
        {
            GameObject deaded;
            if (_planetInfo.GetPositionCount() > 1)
            {
                deaded = WorldObjPool.Inst.Get_PlanetEffect("world_damage_high");
            }
            else
            {
                deaded = WorldObjPool.Inst.Get_PlanetEffect("world_damage_low");
            }

            deaded.transform.SetParent(_effectRoot);
            deaded.transform.localPosition = Vector3.zero;
        }
    }
    public void AddEventComplete()
    {
        // Each call adds another effect. CleanEffect removes them.
        var build = WorldObjPool.Inst.Get_PlanetEffect("PFB_Event_Complete");

        build.transform.SetParent(_effectRoot);
        build.transform.localPosition = Vector3.zero;
    
    }

    public void RefreshMod()
    {
        // A negative land_type hides the model and returns early, so effects and the extra UI are
        // skipped.
        if (_planetInfo.land_type < 0)
        {
            _myPlanet.SetActive(false);
            return;
        }
        else
        {
            _myPlanet.SetActive(true);
        }
        _myPlanet.transform.localScale = Vector3.one;


        if (_planetInfo.GetPlanetType() == PlanetType.Player || _planetInfo.GetPlanetType() == PlanetType.NPC)
        {
            // Effects are added without removing earlier ones. Repeated refreshes stack them until
            // CleanEffect runs.
            SetEffect();
        }


        if (_planetInfo.land_type == (byte)PlanetType.Portal)
        {
            _myPlanet.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
        }

        
        CheckExUI();
    }



    public WorldVector2 GetWorldPos()
    {
        return WorldPos;
    }


    public void setScenePos(WorldVector2 newPos)
    {
        Vector3 p_pos;
        p_pos = new Vector3();

        

        p_pos.x = newPos.x;
        p_pos.z = newPos.y;
        p_pos.y = 0;

        // Type 13 below level 100 gets a random integer height in [-40, 120). Integer Random.Range
        // excludes its maximum.
        if (this.GetPlanetInfo().land_type == 13
            && this.GetPlanetInfo().land_lv<100)
        {
            p_pos.y = UnityEngine.Random.Range(-40, 120);
        }
        else if (this.GetPlanetInfo().land_type == 13)
        {
            // Higher-level type 13 sinks and shrinks. For example, a depth of 30 gives y -30 and
            // scale 1 - 30/75 = 0.6.
            float p_depth = UnityEngine.Random.Range(0f, 50f);

            p_pos.y = -p_depth;
            //0~50；
            Obj.transform.localScale = Vector3.one * (1 - p_depth / 75);
        }
        Obj.transform.localPosition = p_pos;

        ClearTrails();
    }


    void selfDestruction()
    {
        UnityEngine.Object.Destroy(Obj.gameObject);
    }



    void StoreToPool()
    {
        // State is reset before pooling so a reused unit starts with no halo, no pending
        // completion effect and no effects.
        SetFocus(false);
        _showComplete = false;


        CleanEffect();

        if (_effetManager != null)
        {
            _effetManager.ClearEffects();
        }

        WorldObjPool.Inst.Store_PlanetObj(_planetInfo, this);
    }


    public void RmoveFromAnchor()
    {
        StoreToPool();
    }

    public void SetObjAnchor(Transform ach)
    {
        Obj.transform.SetParent(ach);
    }


    public void OnClickGrid()
    {
        // Units with a negative land_type are normally hidden. A click shows them, and QuitClick
        // hides them again.
        if (GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(true);
        }

        my_pp.HidePanel();
    }
    public void OnClick()
    {
        if (GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(true);
        }

        my_pp.OnClick();
    }

    public void OnClickNull()
    {
        if (GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(true);
        }
     
        my_pp.HidePanel();
    }

    public void QuitClick()
    {
        my_pp.QuitClick();

        if (GetPlanetInfo().land_type < 0)
        {
            Obj.gameObject.SetActive(false);
        }
    }



    public void  CheckExUI()
    {
        // A pirate is exposed only when it lies within 2 cells of the player's castle on both
        // axes. For example, castle (10,10) and pirate (12,9) qualify.
        if (this._planetInfo.GetPlanetType() == PlanetType.Pirate)
        {
            WorldVector2 vector = WorldPosition.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id);
            if (Mathf.Abs(vector.x - _planetInfo.getPos().x) <= 2 && Mathf.Abs(vector.y - _planetInfo.getPos().y) <= 2)
            {
                ExposedUI.Expose(new S_PirateModel(_exUIRoot, _planetInfo.land_lv));
            }
        }
    }


    public void Update()
    {
        if (_showComplete && TimeManager.ServerTimestamp > _completeTs)
        {
            _showComplete = false;
            AddEventComplete();
        }
    }
}
