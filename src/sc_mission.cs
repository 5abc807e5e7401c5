/*
 * Runs a scripted mission as an ordered list of events. SetEvent spawns the cars, NPCs and objects
 * an event lists, then applies that event's edits to spawned objects, to the player and to a map
 * point. While an event is current, Update passes that event's next, complete and failed
 * conditions, plus the mission-wide complete and failed conditions, to UpdateNextEvent.
 * UpdateNextEvent tests deaths, distances, vehicle seating, a timer and three fixed targets, and
 * calls NextEvent when a condition is met. NextEvent either raises num_event and calls SetEvent,
 * or ends the mission through MissionComplate, which resets the index and can load another scene.
 * Spawned transforms are stored per event in ClassMission.objects, so later edits and conditions
 * find them by event index and list position.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
///  Миссии
/// </summary>
[System.Serializable]
public class sc_mission : MonoBehaviour
{
	/// <summary>
	/// Reward handed to MissionComplate when NextEvent gets type 1. The failure path always reports
	/// 0 instead.
	/// </summary>
	public int money = 0;
    /// <summary>
    /// When set, only a successful MissionComplate stores NumberLoadScene and the control choice in
    /// PlayerPrefs and loads the "Loading" scene. A failed mission never loads a scene.
    /// </summary>
    public bool LoadNewScene = false;
    public int NumberLoadScene = 0;
    /// <summary>
    /// Written to PlayerPrefs as advancedControl 1 when true and 0 when false, next to the scene
    /// number, and only on success.
    /// </summary>
    public bool OnAdvanstedControl = false;

    /// <summary>
    /// Its GameObject is what SetRacePoint gives to AI cars as their race points.
    /// </summary>
    public Transform RacePointObj;

    /// <summary>
    /// These UI objects are optional, and every use checks for null first. NextEvent switches them
    /// back on. An event object with EditActivateObject switches them to its ActivateOtherObject
    /// value.
    /// </summary>
    public GameObject MobileInputObj;
    public GameObject SimpleJoyObj;
    public GameObject MinimapObj;
    public GameObject OtherObj;
    public GameObject PlayerInput;
    public GameObject CarInput;
    /// <summary>
    /// Shown by SetEvent for an event object with EditActivateObject. Hidden again by NextEvent and
    /// SkipCutscene.
    /// </summary>
    public GameObject SkipCutsceneCanvas;

    // Список событий
    public List<ClassMission> @event = new List<ClassMission>();
    // список объектов
    List<ClassMissionObject> mission_objects = new List<ClassMissionObject>();
    // current event
    ClassMission current_event = null;
    // Редактор события
    public ClassMission editor_event = null;
    /// <summary>
    /// Mission-wide conditions. Update checks them every frame after the current event's own three,
    /// with outcome type 1 for complete and 2 for failed.
    /// </summary>
    public ClassNextEvent mission_complete = null;
    public ClassNextEvent mission_failed = null;
    // номер события
    int num_event = 0;
    // missions script
    public sc_missions script_mission = null;
    
    // time
    float timer = 0;
    /// <summary>
    /// Next whole second of a drawn timer that should play the tick sound. It starts at 1 and goes
    /// back to 1 when a timer runs out or the mission ends.
    /// </summary>
    int timer_sound = 1;

    // game
    Transform game_ob;
    /// <summary>
    /// Both game scripts are read in Start from the object named "Game", so every method that uses
    /// them needs Start to have run first.
    /// </summary>
    sc_game game_sc;
    sc_player player_sc;

    bool OnCar = false;
    /// <summary>
    /// False means NextEvent must still choose the input set that matches the player's state.
    /// NextEvent sets it after choosing. SetEvent clears it when an event object toggles both input
    /// objects.
    /// </summary>
    bool Once = false;

    /// <summary>
    /// Found by name and tag in Start. Update turns them off or on together.
    /// </summary>
    public GameObject inter;
    public GameObject[] interGUI;
    public GameObject interMinimap;

    public float distance = 0;

    /// <summary>
    ///  Игровые
    /// </summary>
    public virtual void SetRacePoint(RCCAICarController aiController)
    {
        // Assigns the whole RacePointObj GameObject rather than a single point, so RacePointObj
        // must be assigned before an AI car calls this.
        aiController.Race_points = RacePointObj.gameObject;
    }
    /// <summary>
    ///  Игровые
    /// </summary>
    public virtual void Start()
    {
      
        // The HUD references are looked up once here. Update uses them without null checks
        // whenever an object named LevelBase exists in the scene.
        inter = GameObject.Find("Canvas");
        interGUI = GameObject.FindGameObjectsWithTag("GUIinterface");
        interMinimap = GameObject.Find("MiniMap");
        // Получаем игровые скрипты
        game_ob = GameObject.Find("Game").transform;
        game_sc = (sc_game)game_ob.GetComponent(typeof(sc_game));
        player_sc = (sc_player)game_ob.GetComponent(typeof(sc_player));
        // A script_mission assigned in the inspector is kept. Otherwise the parent must carry an
        // sc_missions, because SetEvent, UpdateNextEvent and MissionComplate call into
        // script_mission throughout.
        if (!script_mission) script_mission = (sc_missions)transform.parent.GetComponent(typeof(sc_missions));
    }
    /// <summary>
    ///  Обновление события
    /// </summary>
    public virtual void Update()
    {

        // HUD visibility is only managed when an object named LevelBase exists. For the listed
        // event indices, the canvas, the minimap and every GUIinterface object are hidden. For any
        // other index they are shown again, but not on a frame with zero deltaTime, so a zero time
        // scale leaves them as they are.
        if (GameObject.Find("LevelBase"))
            if (num_event == 0 || num_event == 9 || num_event == 17 || num_event == 29 || num_event == 30 || num_event == 46 || num_event == 47 || num_event == 50 || num_event == 51
                || num_event == 54 || num_event == 55 || num_event == 59 || num_event == 60 || num_event == 72 || num_event == 73)
        {
            inter.SetActive(false);
            interMinimap.SetActive(false);
                for (int i = 0; i < interGUI.Length; i++)
                {
                    interGUI[i].SetActive(false);
                }
        }
            else if (Time.deltaTime!=0)
            {
            inter.SetActive(true);
            interMinimap.SetActive(true);
                for (int i = 0; i < interGUI.Length; i++)
                {
                    interGUI[i].SetActive(true);
                }
            }
        //Если ивент загружен
        if (current_event != null && num_event < @event.Count)
        {
            // Each check repeats the null test. A type 1 or 2 outcome ends the mission in
            // MissionComplate, which sets current_event to null partway through this sequence. A
            // type 0 outcome instead makes SetEvent replace current_event, so the later checks in
            // the same frame already see the next event.
            if (current_event != null && current_event.next_event.activate)
				UpdateNextEvent(current_event, current_event.next_event, 0);

			if (current_event != null && current_event.mission_complete.activate)
				UpdateNextEvent(current_event, current_event.mission_complete, 1);

			if (current_event != null && current_event.mission_failed.activate)
                UpdateNextEvent(current_event, current_event.mission_failed, 2);

			if (current_event != null && mission_complete.activate)
				UpdateNextEvent(current_event, mission_complete, 1);

			if (current_event != null && mission_failed.activate)
                UpdateNextEvent(current_event, mission_failed, 2);
        }
    }
	/// <summary>
	/// Вызов события, когда игрок умер
	/// 
	/// Здесь игрок переносится в начальное событие (с него нужно начинать все миссии) 
	/// </summary>
	public virtual void HotRestart()
    {
        // Type 2 takes the failure branch of NextEvent. MissionComplate(false, 0) then runs,
        // current_event becomes null and num_event returns to 0.
        NextEvent(2);
    }
    /// <summary>
    ///  Destroy player's car, if player were death in mission
    /// </summary>
    /// <param name="_pos">point for destroy</param> 
    public virtual void DestroyPlayerCar(Vector3 _pos)
    {
        // This is the vehicle recorded on the player's sc_man. It is only considered while the
        // player's current vehicle is null, so a car the player is sitting in is never removed
        // here.
        Transform car = ((sc_man)player_sc.player.GetComponent(typeof(sc_man))).my_vehicle;
        bool not_destroy = false;
        
        if (car != null && ((sc_man)player_sc.player.GetComponent(typeof(sc_man))).vehicle == null)
        {
            // A car found among script_mission.objects is protected from removal. Entries in that
            // list that are null or destroyed are skipped by the first test.
            for (int i = 0; i < script_mission.objects.Count; i++)
            {
                if (script_mission.objects[i] && car.transform == script_mission.objects[i].transform)
                    not_destroy = true;
            }
            if (!not_destroy)
            {
                // Only a car within 6 units of the spawn point is removed. With the point 4 units
                // away, the car is taken out of game_sc.vehicle and destroyed. At 7 units it
                // stays.
                if (Vector3.Distance(_pos, car.transform.position) < 6)
                {
                    // The car is taken out of the game's vehicle list before Destroy, so the list
                    // does not keep a reference to the destroyed car.
                    game_sc.vehicle.Remove(car);
                    Destroy(car.gameObject);
                }
            }
        }
    }
    /// <summary>
    ///  Skip cutscene function
    /// </summary>
    public virtual void SkipCutscene()
    {
        // Type 0 advances to the following event, so skipping behaves like a met next_event
        // condition.
        if( SkipCutsceneCanvas!=null ) SkipCutsceneCanvas.SetActive(false);
        NextEvent(0);
    }
    /// <summary>
    ///  Миссия завершена - устанавливаем новое событие
    /// </summary>
    public virtual bool NextEvent(int _type)
    {
        // Leaving any event restores the mobile input, minimap and other UI objects that an
        // EditActivateObject entry may have turned off. It also hides the skip button.
        if (MobileInputObj!=null && !MobileInputObj.activeSelf) MobileInputObj.SetActive(true);
        if (SkipCutsceneCanvas!=null && SkipCutsceneCanvas.activeSelf) SkipCutsceneCanvas.SetActive(false);
        if (MinimapObj != null && !MinimapObj.activeSelf) MinimapObj.SetActive(true);
        if (OtherObj != null && !OtherObj.activeSelf) OtherObj.SetActive(true);

        // After a cutscene, only the input set matching the player's state is re-enabled: the
        // player input on foot, the car input when sitting.
        if (!Once)
            if (player_sc.man_script.doing != "sit_vehicle")
            {
                // Once becomes true in both branches, so this choice is made once until SetEvent
                // clears Once again. Because Once starts false, the first NextEvent call also
                // makes the choice.
                if (PlayerInput != null) PlayerInput.SetActive(true);
                if (CarInput != null) CarInput.SetActive(false);
                Once = true;
            }
            else
            {
                if (PlayerInput != null) PlayerInput.SetActive(false);
                if (CarInput != null) CarInput.SetActive(true);
                Once = true;
            }

        // Type 1 completes the mission with the money reward. Type 2 fails it with zero. Any other
        // value, including the 0 used by next_event and SkipCutscene, advances. Every path returns
        // false.
        if (_type == 1)
        {
            MissionComplate(true, money);
            return false;
        }
        else if (_type == 2)
        {
            MissionComplate(false, 0);
            return false;
        }
        // The index is raised before SetEvent, so SetEvent's _index and its later read of
        // @event[num_event] refer to the same new event.
        num_event++;
        SetEvent(num_event);
        return false;
    }
    /// <summary>
    ///  Установить событие
    /// </summary>
    public virtual void SetEvent(int _index)
    {
        // Collects every transform spawned for this event. It replaces the event's objects after
        // the create step and before the edit step, so edits of this same event can address what
        // was just spawned.
        ClassMissionObject _objects = new ClassMissionObject();
        // текущее событие
        ClassMission event_set = @event[_index];

        // The event text is always handed to script_mission. When draw_text is set, it is also
        // shown through DrawHelp.
        script_mission.text_event = event_set.text;

        if (event_set.draw_text)
        {
            script_mission.DrawHelp(event_set.text);
            // Entries 0 and 1 of text are read here, so an event with draw_text needs at least two
            // text entries.
            if (event_set.text[1] != string.Empty && event_set.text[0] != string.Empty)
            {
                script_mission.text_event = event_set.text;
            }
        }
        // Создаем объекты
        // Машины
        if (event_set.create.create_car.Count > 0)
        {
            Transform car = null;
            ClassCarCreate _car = null;
            for (int i = 0; i < event_set.create.create_car.Count; i++)
            {
                _car = event_set.create.create_car[i];
                // destroy car if there is a car on this point
                DestroyPlayerCar(_car.point.position);
                // Any player car near the spawn point was removed just before this call. The
                // returned transform is appended to _objects.car, so its index there matches its
                // index in create_car. Car edits, death conditions and distance conditions refer
                // to cars by that index.
                car = script_mission.CreateObject(_car.car, _car.point.position, _car.point.eulerAngles, (int)_car.minimap_icon);
                _objects.car.Add(car);
                ((sc_vehicle)car.GetComponent(typeof(sc_vehicle))).dellete = false;

                if (_car.health_bar) ((sc_vehicle)car.GetComponent(typeof(sc_vehicle))).health_bar = _car.health_bar;
                // Если нужно - создаем гонщика
                if (_car.racer)
                {
                    // A racer car gets an sc_racer that points back at this mission. A distance
                    // condition with add_to_cars later appends points to it.
                    car.gameObject.AddComponent(typeof(sc_racer));
                    ((sc_racer)car.GetComponent(typeof(sc_racer))).script_mission = this;
                }
            }
        }
        // NPC
        if (event_set.create.create_man.Count > 0)
        {
            Transform man = null;
            ClassManCreate _man = null;
            for (int i = 0; i < event_set.create.create_man.Count; i++)
            {
                _man = event_set.create.create_man[i];
                // NPCs follow the same index rule as cars: the position in create_man becomes the
                // position in _objects.man.
                man = script_mission.CreateObject(_man.man, _man.point.position, _man.point.eulerAngles, (int)_man.minimap_icon);
                // The spawned NPC's sc_bot is switched off, so it stays idle until a later edit
                // with player_boss or go_to_target enables it again.
                _objects.man.Add(man);
                ((sc_man)man.GetComponent(typeof(sc_man))).dellete = false;
                ((sc_bot)man.GetComponent(typeof(sc_bot))).enabled = false;
                // Если NPC должен поиметь пушку
                if (_man.weapon > WeaponType.null_weapon)
                {
                    ((sc_weapon)man.GetComponent(typeof(sc_weapon))).WeaponGive(script_mission.weapon_type[(int)_man.weapon], false, 0, 0);
                    ((sc_weapon)man.GetComponent(typeof(sc_weapon))).WeaponSelectType(script_mission.weapon_type[(int)_man.weapon]);

                    // An armed NPC that is not a cop and has no sc_band joins team 4 and gets one.
                    // Cops, and NPCs whose prefab already has a band, keep their team.
                    if (!((sc_band)man.GetComponent(typeof(sc_band))) && !((sc_man)man.GetComponent(typeof(sc_man))).cop)
                    {
                        ((sc_man)man.GetComponent(typeof(sc_man))).team = 4;
                        man.gameObject.AddComponent(typeof(sc_band));
                    }
                }
                // A health of zero or less keeps the prefab's own health value.
                if (_man.health > 0) ((sc_man)man.GetComponent(typeof(sc_man))).health = _man.health;
            }
        }
        // flags, invisible things
        if (event_set.create.create_object.Count > 0)
        {
            Transform _object = null;
            ClassObjectCreate _cobject = null;

            for (int i = 0; i < event_set.create.create_object.Count; i++)
            {
                _cobject = event_set.create.create_object[i];
                // With a prefab, the object is spawned and stored. Without one, the entry's point
                // itself is used as a map marker, and nothing is added to _objects.@object.
                if (_cobject.@object)
                {
                    _object = script_mission.CreateObject(_cobject.@object, _cobject.point.position, _cobject.point.eulerAngles, (int)_cobject.minimap_icon);
                    _objects.@object.Add(_object);
                }
                else
                {
                    // The old icon on the point is deleted before the new one is created, so the
                    // point carries one icon. An icon of MinimapObject.NULL or below leaves the
                    // point untouched.
                    if (_cobject.point && _cobject.minimap_icon > MinimapObject.NULL)
                    {
                        print("try to delete icon " + _cobject.minimap_icon + " at the " + _cobject.point.name);
                        game_sc.DeleteMinimapObject(_cobject.point, null);
                        game_sc.CreateMinimapObject((int)_cobject.minimap_icon, _cobject.point, _cobject.point.position);
                    }
                }
                // The skip button is shown, and mobile input, minimap and other UI take the
                // entry's ActivateOtherObject value.
                if (_cobject.EditActivateObject)
                {
                    if (MobileInputObj != null) MobileInputObj.SetActive(_cobject.ActivateOtherObject);
                    if (SkipCutsceneCanvas != null) SkipCutsceneCanvas.SetActive(true);
                    if (MinimapObj != null) MinimapObj.SetActive(_cobject.ActivateOtherObject);
                    if (OtherObj != null) OtherObj.SetActive(_cobject.ActivateOtherObject);
                    // Both input objects get the same value here. Clearing Once makes the next
                    // NextEvent call re-enable only the set that matches whether the player sits
                    // in a vehicle.
                    if (PlayerInput != null && CarInput != null)
                    {
                        if (PlayerInput.activeSelf) OnCar = false; else OnCar = true;
                        PlayerInput.SetActive(_cobject.ActivateOtherObject);
                        CarInput.SetActive(_cobject.ActivateOtherObject);
                        Once = false;
                    }
                }
            }
        }

        // загружается текущее место события
        current_event = @event[num_event];
        // ставим список созданных объектов в активном событии
        current_event.objects = _objects;
        // Точки редактирования
        if (event_set.edit.car.Count > 0)
        {
            Transform _car = null;
            ClassCarEdit _cedit = null;
            ClassMission event_car = null;

            for (int i = 0; i < event_set.edit.car.Count; i++)
            {
                // Each car edit targets a car by index, either in this event's objects or, with
                // other_event, in another event's objects. An index past the end of the list, or a
                // car that has been destroyed, is skipped.
                _cedit = event_set.edit.car[i];
                event_car = event_set;
                if (_cedit.other_event) event_car = @event[_cedit.@event];
                // Если это событие имет машину с текущим индексом
                if (event_car.objects.car.Count > _cedit.car && event_car.objects.car[_cedit.car])
                {
                    // Damage is not applied here. It is stored on the vehicle and applied by
                    // InvokeDamage 0.1 seconds later. Health only changes when the edit's value is
                    // positive.
                    _car = event_car.objects.car[_cedit.car];
                    // записанные повреждения машине
                    if (_cedit.damage > 0)
                    {
                        ((sc_vehicle)_car.GetComponent(typeof(sc_vehicle))).invoke_damage = _cedit.damage;
                        ((sc_vehicle)_car.GetComponent(typeof(sc_vehicle))).Invoke("InvokeDamage", 0.1f);
                    }
                    // жизни
                    if (_cedit.health > 0) ((sc_vehicle)_car.GetComponent(typeof(sc_vehicle))).health = _cedit.health;
                    // перемещаем машину на точку, если точка установлена
                    if (_cedit.set_position) _car.position = _cedit.set_position.position;
                    // удаление иконки на карте
                    if (_cedit.delete_minimap_icon) game_sc.DeleteMinimapObject(_car, null);
                    // иконка на карте
                    if ( _cedit.minimap_icon > MinimapObject.NULL)
                    {
                        // The existing icon is removed before the new one is created, so the car
                        // ends up with one icon.
                        game_sc.DeleteMinimapObject(_car, null);
                        game_sc.CreateMinimapObject((int)_cedit.minimap_icon, _car, _car.position);
                    }
                    // заводим двигатель
                    if (_cedit.engine_start) ((sc_vehicle)_car.GetComponent(typeof(sc_vehicle))).Invoke("EngineStart", 0.1f);
                    // машина должна едет в заданную точку
                    if (_cedit.go_to_target)
                    {
                        // A car sent to a target gets its siren turned on, if it has one. It also
                        // gets a starting push of 10 units per second along its own forward axis,
                        // the first node of the spawner's area as its RCC target, and the edit's
                        // point as its bot target. The spawner must return at least one node.
                        if (((sc_vehicle)_car.GetComponent(typeof(sc_vehicle))).sirena) ((sc_vehicle)_car.GetComponent(typeof(sc_vehicle))).sirena.gameObject.SetActive(true);
                        _car.GetComponent<Rigidbody>().velocity = _car.transform.TransformDirection(Vector3.forward * 10);
                        ((RCCAICarController)_car.GetComponent(typeof(RCCAICarController))).target = game_sc.spawner.GetNodesInSpawnArea()[0].transform;
                        ((sc_vehicle_bot)_car.GetComponent(typeof(sc_vehicle_bot))).target_pos = _cedit.target_point.position;
                    }
                    if (_cedit.health_bar) ((sc_vehicle)_car.GetComponent(typeof(sc_vehicle))).health_bar = _cedit.health_bar;
                }
            }
        }
        // NPC
        if (event_set.edit.man.Count > 0)
        {
            Transform _man = null;
            ClassManEdit _medit = null;
            ClassMission event_man = null;

            for (int i = 0; i < event_set.edit.man.Count; i++)
            {
                // NPC edits choose their target like car edits do: this event or another, by
                // index, skipping missing or destroyed entries.
                _medit = event_set.edit.man[i];
                event_man = event_set;
                if (_medit.other_event) event_man = @event[_medit.@event];
                if (event_man.objects.man.Count > _medit.man && event_man.objects.man[_medit.man])
                {
                    // A team of -1 or lower leaves the team unchanged. Damage and health only
                    // apply when positive, and damage is delayed by 0.1 seconds through
                    // InvokeDamage.
                    _man = event_man.objects.man[_medit.man];
                    // записанные повреждения NPC
                    if (_medit.damage > 0)
                    {
                        ((sc_man)_man.GetComponent(typeof(sc_man))).invoke_damage = _medit.damage;
                        ((sc_man)_man.GetComponent(typeof(sc_man))).Invoke("InvokeDamage", 0.1f);
                    }
                    // жизни
                    if (_medit.health > 0) ((sc_man)_man.GetComponent(typeof(sc_man))).health = _medit.health;
                    // команда
                    if (_medit.team > -1)((sc_man)_man.GetComponent(typeof(sc_man))).team = _medit.team;
                    // перемещаем NPC на точку, если точка установлена
                    if (_medit.set_position) _man.position = _medit.set_position.position;
                    // удаление иконки на карте
                    if (_medit.delete_minimap_icon) game_sc.DeleteMinimapObject(_man, null);
                    // иконка на карте
                    if ( _medit.minimap_icon > MinimapObject.NULL)
                    {
                        game_sc.DeleteMinimapObject(_man, null);
                        game_sc.CreateMinimapObject((int)_medit.minimap_icon, _man, _man.position);
                    }
                    // пушка
                    if (_medit.weapon > WeaponType.null_weapon)
                    {
                        ((sc_weapon)_man.GetComponent(typeof(sc_weapon))).WeaponGive(script_mission.weapon_type[(int)_medit.weapon], false, 0, 0);
                        ((sc_weapon)_man.GetComponent(typeof(sc_weapon))).WeaponSelectType(script_mission.weapon_type[(int)_medit.weapon]);
                        // Если не создан скрипт - создаем 4 группу
                        if (!((sc_band)_man.GetComponent(typeof(sc_band))) && !((sc_man)_man.GetComponent(typeof(sc_man))).cop)
                            _man.gameObject.AddComponent(typeof(sc_band));
                    }
                    // если им нужен игрок - перемещаем игрока в коллекцию группы
                    if (_medit.player_boss)
                    {
                        ((sc_bot)_man.GetComponent(typeof(sc_bot))).enabled = true;
                        // Following the player needs both an enabled bot and an sc_band whose boss
                        // is the player. Without player_boss, an existing band loses its boss.
                        if (!((sc_band)_man.GetComponent(typeof(sc_band)))) _man.gameObject.AddComponent(typeof(sc_band));
                        ((sc_band)_man.GetComponent(typeof(sc_band))).boss = script_mission.player;
                    }
                    // обрываем связь с игроком
                    else if (((sc_band)_man.GetComponent(typeof(sc_band))))
                        ((sc_band)_man.GetComponent(typeof(sc_band))).boss = null;
                    // если NPC должен идти к точке - выключаем его скрипт и включаем через него бота со списками нодов
                    // если нужно - бежит
                    if (_medit.go_to_target && _medit.target_point)
                    {
                        // Running is only ever switched on here, never off. The bot is enabled,
                        // given the new target position, has have_point cleared and is set to run.
                        if (_medit.run) ((sc_man)_man.GetComponent(typeof(sc_man))).runing = true;
                        ((sc_bot)_man.GetComponent(typeof(sc_bot))).enabled = true;
                        ((sc_bot)_man.GetComponent(typeof(sc_bot))).target_pos = _medit.target_point.position;
                        ((sc_bot)_man.GetComponent(typeof(sc_bot))).have_point = false;
                        ((sc_bot)_man.GetComponent(typeof(sc_bot))).doing = "run";
                    }
                    // записываем оружие игрока как врага NPC
                    if (_medit.player_is_enemy) ((sc_man)_man.GetComponent(typeof(sc_man))).enemy = script_mission.player;

                    // выходим из машины
                    if (_medit.get_out_car)
                        ((sc_man)_man.GetComponent(typeof(sc_man))).GoOutVehicle();
                    // если NPC должен сесть в машину - находим его и сажаем в заданное место
                    else if (_medit.sit_car.sit_car)
                    {
                        // Leaving a car, sitting straight into a car and walking to a car exclude
                        // each other and are checked in that order. The car comes from this event
                        // or another, by index, and place picks a seat from the car's place array.
                        Transform _sit_car = null;
                        ClassMission event_sit_car = event_set;
                        if (_medit.sit_car.other_event) event_sit_car = @event[_medit.sit_car.@event];

                        if (event_sit_car.objects.car.Count > _medit.sit_car.car)
                        {
                            _sit_car = event_sit_car.objects.car[_medit.sit_car.car];
                            // Садим NPC в машину
                            if (_sit_car)
                            {
                                ((sc_man)_man.GetComponent(typeof(sc_man))).SitVehicle(_sit_car, ((sc_vehicle)_sit_car.GetComponent(typeof(sc_vehicle))).place[_medit.sit_car.place], false);

                                // заводим ему машину
                                if (_medit.sit_car.engine_start)
                                    ((RCCAICarController)_sit_car.GetComponent(typeof(RCCAICarController))).Invoke("EngineStarting", 0.1f);

                                // даем посидеть
                                if (_medit.sit_car.racer)
                                    ((RCCAICarController)_sit_car.GetComponent(typeof(RCCAICarController))).Invoke("StartRace", 0.1f);
                            }
                        }
                    }
                    // если NPC должен сесть в машину - идем к ней и сажаемся в заданное место (перед ней)
                    else if (_medit.go_to_car.sit_car)
                    {
                        // Here the NPC walks to the car through SitTheVehicle, with set_place,
                        // place and engine_start handed on. A racer car also gets SimpleRacer
                        // invoked on its sc_vehicle_bot after 0.1 seconds.
                        Transform _sit_car = null;
                        ClassMission event_sit_car = event_set;
                        if (_medit.go_to_car.other_event) event_sit_car = @event[_medit.go_to_car.@event];

                        if (event_sit_car.objects.car.Count > _medit.go_to_car.car)
                        {
                            _sit_car = event_sit_car.objects.car[_medit.go_to_car.car];
                            // Садим NPC в машину
                            if (_sit_car)
                            {
                                ((sc_man)_man.GetComponent(typeof(sc_man))).SitTheVehicle(_sit_car, _medit.go_to_car.set_place, _medit.go_to_car.place, _medit.go_to_car.engine_start);
                                if (_medit.go_to_car.racer) ((sc_vehicle_bot)_sit_car.GetComponent(typeof(sc_vehicle_bot))).Invoke("SimpleRacer", 0.1f);
                            }
                        }
                    }
                }
            }
        }
        // objects
        if (event_set.edit.@object.Count > 0)
        {
            Transform _obj = null;
            ClassObjectEdit _oedit = null;
            ClassMission event_obj = null;

            for (int i = 0; i < event_set.edit.@object.Count; i++)
            {
                // Object edits use the same index lookup as car and NPC edits, and skip entries
                // that are out of range or destroyed.
                _oedit = event_set.edit.@object[i];
                event_obj = event_set;
                if (_oedit.other_event) event_obj = @event[_oedit.@event];
                if (event_obj.objects.@object.Count > _oedit.@object && event_obj.objects.@object[_oedit.@object])
                {
                    _obj = event_obj.objects.@object[_oedit.@object];
                    // перемещаем NPC на точку, если точка установлена
                    if (_oedit.set_position) _obj.position = _oedit.set_position.position;
                    // удаление иконки на карте
                    if (_oedit.delete_minimap_icon || _obj == null) game_sc.DeleteMinimapObject(_obj, null);
                    // иконка на карте
                    if (_oedit.minimap_icon > MinimapObject.NULL)
                    {
                        game_sc.DeleteMinimapObject(_obj, null);
                        game_sc.CreateMinimapObject((int)_oedit.minimap_icon, _obj, _obj.position);
                    }
                    // destroy only deactivates the object. It keeps its slot in the objects list,
                    // so later lookups by index stay aligned.
                    if (_oedit.destroy) _obj.gameObject.SetActive(false);
                }
            }
        }
        // Игрок
        if (event_set.edit.player.team > -1) ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).team = event_set.edit.player.team;
        // Перемещаем игрока
        if (event_set.edit.player.set_position)
        {
            // Only the yaw of the target point is copied to the camera and to the player, so their
            // pitch and roll stay as they were. The position is set last.
            Vector3 camera_angles = script_mission._camera.eulerAngles;
            camera_angles.y = event_set.edit.player.set_position.eulerAngles.y;
            script_mission._camera.eulerAngles = camera_angles;
            Vector3 player_angles = script_mission.player.eulerAngles;
            player_angles.y = event_set.edit.player.set_position.eulerAngles.y;
            script_mission.player.eulerAngles = player_angles;
            script_mission.player.position = event_set.edit.player.set_position.position;
        }
        // police calls Danger on the player's sc_man.
        if (event_set.edit.player.police) ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).Danger();
        // Stars are scaled by 100, so add_star 2 adds a wanted score of 200.
        if (event_set.edit.player.add_star > 0) ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).AddWantedScore(event_set.edit.player.add_star * 100);
        if (event_set.edit.player.damage > 0)
        {
            ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).invoke_damage = event_set.edit.player.damage;
            ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).Invoke("InvokeDamage", 0.1f);
        }
        // point
        if (event_set.edit.point.point)
        {
            // перемещаем NPC на точку, если точка установлена
            if (event_set.edit.point.set_position)
            {
                // Moves the scene point itself rather than a spawned object, and logs its new
                // position to the console.
                event_set.edit.point.point.position = event_set.edit.point.set_position.position;
                Debug.Log(event_set.edit.point.point.position);
            }
            // удаление иконки на карте
            if (event_set.edit.point.delete_minimap_icon) game_sc.DeleteMinimapObject(event_set.edit.point.point, null);
            // иконка на карте
            if (event_set.edit.point.minimap_icon > MinimapObject.NULL)
            {
                game_sc.DeleteMinimapObject(event_set.edit.point.point, null);
                game_sc.CreateMinimapObject((int)event_set.edit.point.minimap_icon, event_set.edit.point.point, event_set.edit.point.point.position);
            }
        }
    }
    /// <summary>
    ///  Обновляем событие
    /// </summary>
    public virtual void UpdateEvent(ClassMission _event)
    {
    }
    /// <summary>
    ///  Обновляем события выполнения
    /// </summary>
    public virtual bool UpdateNextEvent(ClassMission _event, ClassNextEvent _next_event, int _type)
    {
        // This flag advances at once, with the given type, without testing any of the conditions
        // below.
        if (_next_event.next_event)
        {
            NextEvent(_type);
            return false;
        }
        // get other event index
        if (_next_event.other_event.activate)
            _event = @event[_next_event.other_event.@event];

        // Если нужно - смотрим условие смерти NPC
        if (_next_event.man_death.Count > 0)
        {
            // If other_event is active, _event now refers to that other event, so the indices
            // below resolve against its objects. Every listed NPC must be dead unless
            // only_one_man_condition is set, in which case one dead NPC is enough. An index past
            // the end of the list counts as not dead. With two entries, one dead and one alive,
            // the all mode waits and the any mode advances.
            bool complete = true;
            bool one_condition = false;
            ClassMission event_man_death = _event;
            ClassEventDeath man_death = null;

            for (int i = 0; i < _next_event.man_death.Count; i++)
            {
                man_death = _next_event.man_death[i];
                if (man_death.other_event) event_man_death = @event[man_death.@event];
                if (event_man_death.objects.man.Count > man_death.@object)
                {
                    if (((sc_man)event_man_death.objects.man[man_death.@object].GetComponent(typeof(sc_man))).health <= 0)
                        one_condition = true;
                    else
                        complete = false;
                }
                else complete = false;
            }
            if (complete && !_next_event.only_one_man_condition) NextEvent(_type);
            else if (one_condition && _next_event.only_one_man_condition) NextEvent(_type);
        }
        // Если нужно - смотрим условие смерти машин
        if (_next_event.car_death.Count > 0)
        {
            // Uses the same all-or-any rule as the NPC check, but reads vehicle health and
            // only_one_car_condition.
            bool complete = true;
            bool one_condition = false;
            ClassMission event_car_death = _event;
            ClassEventDeath car_death = null;

            for (int i = 0; i < _next_event.car_death.Count; i++)
            {
                car_death = _next_event.car_death[i];
                if (car_death.other_event) event_car_death = @event[car_death.@event];
                if (event_car_death.objects.car.Count > car_death.@object)
                {
                    if (((sc_vehicle)event_car_death.objects.car[car_death.@object].GetComponent(typeof(sc_vehicle))).health <= 0)
                        one_condition = true;
                    else
                        complete = false;
                }
                else complete = false;
            }
            if (complete && !_next_event.only_one_car_condition) NextEvent(_type);
            else if (one_condition && _next_event.only_one_car_condition) NextEvent(_type);
        }

        // Если нужно - смотрим условие достижения расстояния
        if (_next_event.distance.Count > 0)
        {
            // Each entry measures the distance between two ends. Each end is the player, a fixed
            // point, or a man, car or object chosen by index in this event or another. In byStep
            // mode only the entry whose index equals step is tested; every other mode tests all
            // entries.
            ClassMisDistance _dis = null;
            Vector3 _from = Vector3.zero, _to = Vector3.zero;
            Transform obj_from = null, obj_to = null;
            ClassMission eventFrom = _event, _eventTo = _event;
            bool complete = true, acomplish = false;
			for (int i = 0; i < _next_event.distance.Count; i++)
			{
                // add_to_cars appends each entry's point_to to every sc_racer car of cars_event.
                // The flag is cleared after the loop, so the points are added during one pass
                // only.
                if (_next_event.add_to_cars)
                {
                    ClassMission _cars = @event[_next_event.cars_event];
                    Transform _car = null;
                    for (int v = 0; v < _cars.objects.car.Count; v++)
                    {
                        _car = _cars.objects.car[v];
                        if (((sc_racer)_car.GetComponent(typeof(sc_racer))))
                            ((sc_racer)_car.GetComponent(typeof(sc_racer))).points.Add(_next_event.distance[i].point_to);
                    }
                }
                if (_next_event.type_distance != MisDistanceType.byStep || (_next_event.type_distance == MisDistanceType.byStep && i == _next_event.step))
                {
                    _dis = _next_event.distance[i];
                    if (_dis.other_event_from) eventFrom = @event[_dis.event_from];
                    if (_dis.other_event_to) _eventTo = @event[_dis.event_to];
                    // get point
                    if (_dis.from == MisDistance.player) obj_from = script_mission.player;
                    else if (_dis.from == MisDistance.point) obj_from = _dis.point_from;
                    else if (_dis.from == MisDistance.man && eventFrom.objects.man.Count > _dis.from_index) obj_from = eventFrom.objects.man[_dis.from_index];
                    else if (_dis.from == MisDistance.car && eventFrom.objects.car.Count > _dis.from_index) obj_from = eventFrom.objects.car[_dis.from_index];
                    else if (_dis.from == MisDistance.@object && eventFrom.objects.@object.Count > _dis.from_index) obj_from = eventFrom.objects.@object[_dis.from_index];

                    if (_dis.to == MisDistance.player) obj_to = script_mission.player;
                    else if (_dis.to == MisDistance.point) obj_to = _dis.point_to;
                    else if (_dis.to == MisDistance.man && _eventTo.objects.man.Count > _dis.to_index) obj_to = _eventTo.objects.man[_dis.to_index];
                    else if (_dis.to == MisDistance.car && _eventTo.objects.car.Count > _dis.to_index) obj_to = _eventTo.objects.car[_dis.to_index];
                    else if (_dis.to == MisDistance.@object && _eventTo.objects.@object.Count > _dis.to_index) obj_to = _eventTo.objects.@object[_dis.to_index];

                    if (obj_from) _from = obj_from.position;
                    if (obj_to) _to = obj_to.position;

                    // In byStep mode the current target gets an icon once, tracked by step_icon.
                    // The last step uses the finish icon.
                    if (_next_event.type_distance == MisDistanceType.byStep && obj_to && _next_event.step_minimap_icon > MinimapObject.NULL && !_dis.step_icon)
                    {
                        // With three entries, steps 0 and 1 show step_minimap_icon and step 2
                        // shows the finish icon. Each target except the last is turned to face the
                        // next one. step_icon stops the icon from being created again on later
                        // frames.
                        int icon = (int)_next_event.step_minimap_icon;
                        if (i >= _next_event.distance.Count - 1) icon = (int)MinimapObject.finish;
                        game_sc.CreateMinimapObject(icon, obj_to, Vector3.zero);
                        if (_next_event.distance.Count > i + 1)
                            _dis.point_to.eulerAngles = Quaternion.LookRotation(_next_event.distance[i + 1].point_to.position - _dis.point_to.position).eulerAngles;
                        _dis.step_icon = true;
                    }
                    // if greater
                    float distance = Vector3.Distance(_from, _to);

                    // A greater entry is met once the two ends are farther apart than its
                    // threshold; any other entry is met once they are closer. A collected entry
                    // counts as met even if the ends separate again.
                    if (_dis.greater)
                    {
                        if (distance > _dis.distance || _dis.collect) acomplish = true;
                        else complete = false;
                    }
                    else
                    {
                        if (distance < _dis.distance || _dis.collect)
                        {
                            // In collect and byStep modes, the first arrival marks the entry
                            // collected. It can also remove the target's icon, hide the object
                            // ends and play the clip at the target. byStep then removes the target
                            // icon and raises step, so the next entry becomes the one that is
                            // tested.
                            if (_next_event.type_distance == MisDistanceType.collect || _next_event.type_distance == MisDistanceType.byStep)
                                if (!_dis.collect)
                                {
                                    if (_next_event.collect_delete_minimap) game_sc.DeleteMinimapObject(obj_to, null);
                                    if (_next_event.collect_destroy_object)
                                    {
                                        if (_dis.from == MisDistance.@object && obj_from) obj_from.gameObject.SetActive(false);
                                        if (_dis.to == MisDistance.@object && obj_to) obj_to.gameObject.SetActive(false);
                                    }
                                    if (_next_event.collect_audio) AudioSource.PlayClipAtPoint(_next_event.collect_audio, obj_to.position);
                                    _dis.collect = true;
                                    if (_next_event.type_distance == MisDistanceType.byStep)
                                    {
                                        game_sc.DeleteMinimapObject(obj_to, null);
                                        _next_event.step++;
                                    }
                                }
                            // player_not_car clears complete while the player is walking to,
                            // sitting in or leaving a vehicle. acomplish has already been set at
                            // this point, so the any mode can still advance.
                            acomplish = true;
                            // проверка на машину
                            if (_dis.player_not_car)
                                if (_dis.from == MisDistance.player || _dis.to == MisDistance.player)
                                    if (((sc_man)script_mission.player.GetComponent(typeof(sc_man))).doing == "sit_vehicle" || ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).doing == "go_to_vehicle"
                                        || ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).doing == "go_out_vehicle")
                                        complete = false;
                        }
                        else complete = false;
                    }
                }
			}
            _next_event.add_to_cars = false;
            // The all mode needs complete to still be true after the loop. The any mode needs at
            // least one entry to have been met.
            if (!_next_event.only_one_condition_distance && complete != false) NextEvent(_type);
            else if (_next_event.only_one_condition_distance)
            {
                if (acomplish) NextEvent(_type);
            }
        }
        // Если нужно - смотрим условие посадки машину
        bool complete_sit = true, acomplish_sit = false;
        // The seating check runs on every call. If the player is not tracked and there are no NPC
        // entries, complete_sit becomes false and acomplish_sit stays false, so nothing advances
        // from this block.
        ClassMission events = _event;
        if (_next_event.sit_car.player_activate)
        {
            if (_next_event.sit_car.other_event) events = @event[_next_event.sit_car.@event];
            // player_sit_car counts as met while the player sits in the chosen car. player_out_car
            // counts as met whenever the player is not sitting in it, including while walking to
            // it or leaving it. The car index must exist in that event's objects.
            if (((sc_man)script_mission.player.GetComponent(typeof(sc_man))).doing == "sit_vehicle" && events.objects.car[_next_event.sit_car.car] != null
                && ((sc_man)script_mission.player.GetComponent(typeof(sc_man))).vehicle == events.objects.car[_next_event.sit_car.car])
            {
                if (_next_event.sit_car.player_sit_car) acomplish_sit = true;
                if (_next_event.sit_car.player_out_car) complete_sit = false;
            }
            else
            {
                if (_next_event.sit_car.player_sit_car) complete_sit = false;
                if (_next_event.sit_car.player_out_car) acomplish_sit = true;
            }
        }
        else if (_next_event.sit_car.man_sit_car.Count == 0) complete_sit = false;
        // Each NPC entry is met only while that NPC sits in the given car. The man and the car can
        // each come from a different event.
        if (_next_event.sit_car.man_sit_car.Count > 0)
        {
            ClassMission event_man_sit = _event;
            ClassMission event_car_sit = _event;
            ClassMSC man_sit_car = null;
            for (int i = 0; i < _next_event.sit_car.man_sit_car.Count; i++)
            {
                man_sit_car = _next_event.sit_car.man_sit_car[i];
                if (man_sit_car.other_event) event_man_sit = @event[man_sit_car.@event];
                if (man_sit_car.car_other_event) event_car_sit = @event[man_sit_car.car_event];
                // проверка - сидит ли NPC в заданной машине
                if (((sc_man)event_man_sit.objects.man[man_sit_car.man].GetComponent(typeof(sc_man))).doing == "sit_vehicle" &&
                        ((sc_man)event_man_sit.objects.man[man_sit_car.man].GetComponent(typeof(sc_man))).vehicle == event_car_sit.objects.car[man_sit_car.car])
                    acomplish_sit = true;
                else complete_sit = false;
            }
        }
        // In all mode, every tracked player and NPC requirement must hold. In any mode, one met
        // requirement is enough.
        if (!_next_event.sit_car.only_one_condition && complete_sit != false) NextEvent(_type);
        else if (_next_event.sit_car.only_one_condition)
        {
            if (acomplish_sit) NextEvent(_type);
        }
        // Если нужно - смотрим условие времени
        if (_next_event.timer > 0)
        {
            // temp_timer counts up in seconds across frames and is stored on the condition itself,
            // so ClearEvent is what resets it between runs.
            _next_event.temp_timer += Time.deltaTime;
            if (_next_event.draw_timer)
            {
                if (!script_mission.label_timer.enabled) script_mission.label_timer.enabled = true;
                // if > 0 - play rest song
                if (script_mission.sound_timer && timer_sound == Mathf.Ceil(_next_event.temp_timer))
                {
                    // timer_sound tracks whole elapsed seconds. At 0.3 seconds, Ceil gives 1, the
                    // sound plays and timer_sound becomes 2, so the next tick plays once more than
                    // one second has passed.
                    AudioSource.PlayClipAtPoint(script_mission.sound_timer, transform.position);
                    timer_sound++;
                }
                // Remaining whole seconds, shown as minutes and seconds. 125 gives 125 / 60 = 2 by
                // integer division and 125 - 120 = 5, displayed as "2 : 5" without zero padding.
                int _timer = Mathf.CeilToInt(_next_event.timer - _next_event.temp_timer);
                script_mission.label_timer.text = Mathf.Ceil(_timer / 60) + " : " + (_timer - Mathf.Ceil(_timer / 60) * 60);
            }
            // если время закончится - ивент провалится
            if (_next_event.temp_timer >= _next_event.timer)
            {
                // Running out hides the label and fires this condition's outcome. It then resets
                // the count and the tick counter, so the timer starts from zero if it runs again.
                if (script_mission.label_timer.enabled) script_mission.label_timer.enabled = false;
                NextEvent(_type);
                _next_event.temp_timer = 0;
                timer_sound = 1;
            }
        }
        // Если нужно - смотрим условие уничтожения объектов (квест с ворами)
        if (_next_event.drugs)
        {
            bool complete = true;

            // The three targets are checked by fixed index. A dead target has its point hidden and
            // its icon removed once, because the point's active state guards that step. The
            // condition advances only when all three targets are dead.
            if (script_mission.drugs[0].health <= 0 && script_mission.drug_points[0].gameObject.active)
            {
                script_mission.drug_points[0].gameObject.SetActive(false);
                game_sc.DeleteMinimapObject(script_mission.drug_points[0], null);
            }
            if (script_mission.drugs[0].health > 0) complete = false;
            if (script_mission.drugs[1].health <= 0 && script_mission.drug_points[1].gameObject.active)
            {
                script_mission.drug_points[1].gameObject.SetActive(false);
                game_sc.DeleteMinimapObject(script_mission.drug_points[1], null);
            }
            if (script_mission.drugs[1].health > 0) complete = false;
            if (script_mission.drugs[2].health <= 0 && script_mission.drug_points[2].gameObject.active)
            {
                script_mission.drug_points[2].gameObject.SetActive(false);
                game_sc.DeleteMinimapObject(script_mission.drug_points[2], null);
            }
            if (script_mission.drugs[2].health > 0) complete = false;

            if (complete) NextEvent(_type);
        }
        return false;
    }
    /// <summary>
    ///  Очищаем все созданные объекты
    /// </summary>
    public virtual void ClearObjects()
    {
        // Only empties this component's own list. The per-event objects are replaced separately in
        // ClearEvents.
        mission_objects.Clear();
    }
    /// <summary>
    ///  Миссия завершена - обнуляем события и выводим информации о прохождении
    /// </summary>
    public virtual void MissionComplate(bool _complete, int _money)
    {
        // With current_event set to null, Update stops checking conditions until SetEvent runs
        // again.
        current_event = null;
        num_event = 0;
        script_mission.MissionComplate(_complete, _money, false, false);
        ClearObjects();

        script_mission.label_timer.enabled = false;
        timer = 0;
        num_event = 0;
        timer_sound = 1;
        if (LoadNewScene)
        {
            if(_complete)
            {
                // PlayerPrefs keeps these values across the scene load that follows.
                PlayerPrefs.SetInt("missionZero", NumberLoadScene);
                if (OnAdvanstedControl) PlayerPrefs.SetInt("advancedControl", 1);
                else PlayerPrefs.SetInt("advancedControl", 0);
                // Loads the scene named "Loading" by name, only for a completed mission with
                // LoadNewScene set.
                UnityEngine.Application.LoadLevel("Loading");
            }
        }
    }
    /// <summary>
    ///  Очистка всех событий
    /// </summary>
    public virtual void ClearEvents()
    {
        // Resets the mission-wide conditions. For every event, it then drops the references to
        // spawned objects and resets the condition state, so the mission can run again from a
        // fresh start.
        ClearEvent(mission_complete);
        ClearEvent(mission_failed);

        ClassMission _event = null;
        for (int i = 0; i < @event.Count; i++)
        {
            _event = @event[i];
            _event.objects = new ClassMissionObject();
            ClearEvent(_event.next_event);
            ClearEvent(_event.mission_complete);
            ClearEvent(_event.mission_failed);
        }
    }
    /// <summary>
    ///  Очистка события
    /// </summary>
    public virtual void ClearEvent(ClassNextEvent _event)
    {
        // Resets the counters and flags that UpdateNextEvent advances, so byStep starts again from
        // its first entry, timers count from zero and every distance entry can be collected and
        // given its icon again.
        _event.step = 0;
        _event.temp_timer = 0;
        for (int i = 0; i < _event.distance.Count; i++)
        {
            _event.distance[i].collect = false;
            _event.distance[i].step_icon = false;
        }
    }
    /// <summary>
    ///  Добавить событие
    /// </summary>
    public virtual void AddEvent()
    {
        // Editor helper that appends a default event at the end of the list.
        @event.Add(new ClassMission());
    }
    /// <summary>
    ///  Удаляем событие
    /// </summary>
    public virtual void RemoveEvent()
    {
        // The Remove helpers drop the last entry and do nothing on an empty list, so removal
        // always works from the end.
        if (@event.Count > 0) @event.RemoveAt(@event.Count - 1);
    }
    /// <summary>
    ///  Создаем машину
    /// </summary>
    public virtual void AddCar(ClassCreate _create)
    {
        // The create and edit helpers change the lists that SetEvent walks. Indices used by edits
        // and conditions then refer to the new positions.
        _create.create_car.Add(new ClassCarCreate());
    }
    /// <summary>
    ///  Удаляем созданную машину
    /// </summary>
    public virtual void RemoveCar(ClassCreate _create)
    {
        if (_create.create_car.Count > 0) _create.create_car.RemoveAt(_create.create_car.Count - 1);
    }
    /// <summary>
    ///  Создаем NPC
    /// </summary>
    public virtual void AddMan(ClassCreate _create)
    {
        _create.create_man.Add(new ClassManCreate());
    }
    /// <summary>
    ///  Удаляем созданного NPC
    /// </summary>
    public virtual void RemoveMan(ClassCreate _create)
    {
        if (_create.create_man.Count > 0) _create.create_man.RemoveAt(_create.create_man.Count - 1);
    }
    /// <summary>
    ///  Создаем объект
    /// </summary>
    public virtual void AddObject(ClassCreate _create)
    {
        _create.create_object.Add(new ClassObjectCreate());
    }
    /// <summary>
    ///  Удаляем созданный объект
    /// </summary>
    public virtual void RemoveObject(ClassCreate _create)
    {
        if (_create.create_object.Count > 0) _create.create_object.RemoveAt(_create.create_object.Count - 1);
    }

    /// <summary>
    ///  Изменяем машину
    /// </summary>
    public virtual void AddEditCar(ClassEdit _edit)
    {
        // A new car edit starts with default values, so it targets whichever car its default index
        // points at until it is set.
        _edit.car.Add(new ClassCarEdit());
    }
    /// <summary>
    ///  Перестаем изменять машину
    /// </summary>
    public virtual void RemoveEditCar(ClassEdit _edit)
    {
        if (_edit.car.Count > 0) _edit.car.RemoveAt(_edit.car.Count - 1);
    }
    /// <summary>
    ///  Изменяем NPC
    /// </summary>
    public virtual void AddEditMan(ClassEdit _edit)
    {
        _edit.man.Add(new ClassManEdit());
    }
    /// <summary>
    ///  Перестаем изменять NPC
    /// </summary>
    public virtual void RemoveEditMan(ClassEdit _edit)
    {
        if (_edit.man.Count > 0) _edit.man.RemoveAt(_edit.man.Count - 1);
    }
    /// <summary>
    ///  Изменяем объект
    /// </summary>
    public virtual void AddEditObject(ClassEdit _edit)
    {
        _edit.@object.Add(new ClassObjectEdit());
    }
    /// <summary>
    ///  Перестаем изменять объект
    /// </summary>
    public virtual void RemoveEditObject(ClassEdit _edit)
    {
        if (_edit.@object.Count > 0) _edit.@object.RemoveAt(_edit.@object.Count - 1);
    }
    /// <summary>
    ///  Добавление условия смерти объекта
    /// </summary>
    public virtual void AddDeathObject(List<ClassEventDeath> _death)
    {
        // Death conditions are read by UpdateNextEvent in list order, and their other_event choice
        // carries over to the following entries.
        _death.Add(new ClassEventDeath());
    }
    /// <summary>
    ///  Удаляем условие смерти объекта
    /// </summary>
    public virtual void RemoveDeathObject(List<ClassEventDeath> _death)
    {
        if (_death.Count > 0) _death.RemoveAt(_death.Count - 1);
    }
    /// <summary>
    ///  Добавляем условия посадки NPC в машину для выполнения
    /// </summary>
    public virtual void AddSitCar(List<ClassMSC> _sit_car)
    {
        // Each seating entry names a man and a car, each possibly from another event, and must be
        // met for the all mode to advance.
        _sit_car.Add(new ClassMSC());
    }
    /// <summary>
    ///  Удаляем условия посадки NPC в машину
    /// </summary>
    public virtual void RemoveSitCar(List<ClassMSC> _sit_car)
    {
        if (_sit_car.Count > 0) _sit_car.RemoveAt(_sit_car.Count - 1);
    }
    /// <summary>
    ///  Добавляем условия расстояния объектов для выполнения
    /// </summary>
    public virtual void AddDistance(List<ClassMisDistance> _distance)
    {
        // Distance entries are also step positions in byStep mode, so appending one adds a final
        // step, and that step becomes the one that shows the finish icon.
        _distance.Add(new ClassMisDistance());
    }
    /// <summary>
    ///  Удаляем условия расстояния объектов
    /// </summary>
    public virtual void RemoveDistance(List<ClassMisDistance> _distance)
    {
        if (_distance.Count > 0) _distance.RemoveAt(_distance.Count - 1);
    }
}
